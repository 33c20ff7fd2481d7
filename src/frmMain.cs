/*
 * Installs a mod packed as a 7z archive into the game's data2.cpk. The user picks the game folder,
 * through its executable, and the archive. The install handler checks that both files exist,
 * writes the bundled 7z and packing tools into a temp work folder, locks the buttons and starts
 * the background worker. The worker backs up data2.cpk, unpacks it into a DXModInstall folder
 * inside the game folder, extracts the archive over it, repacks it in place and deletes both
 * temporary folders. workfolder and BakPath are set in the Load handler, so they must be set
 * before any install runs.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace DXModInstall
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Temp folder that holds the bundled tools; the worker deletes it at the end of a
        /// successful run.
        /// </summary>
        private string workfolder;  //工作目录
        /// <summary>
        /// Backup folder under the current directory; it is never deleted here, so each run adds
        /// one more backup.
        /// </summary>
        private string BakPath;

        public frmMain()
        {
            InitializeComponent();
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            workfolder = Path.GetTempPath() + @"PRIRONO";
            // Example: a current directory of C:\ gives C:\BackFile, and C:\Games gives
            // C:\Games\BackFile, so there is never a doubled or missing backslash.
            if (Environment.CurrentDirectory.EndsWith(@"\"))
                BakPath = Environment.CurrentDirectory + "BackFile";
            else
                BakPath = Environment.CurrentDirectory + @"\BackFile";
        }

        private void btnSelGamePath_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofdPath = new OpenFileDialog();
            ofdPath.Title = "Please choose game path";
            ofdPath.Filter = "DBXV.exe|DBXV.exe";
            if (ofdPath.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Only the folder is kept; later steps append \data2.cpk and \DXModInstall to it.
                this.txtGamePath.Text = Path.GetDirectoryName(ofdPath.FileName);
            }
            ofdPath.Dispose();

        }

        private void btnSelMod_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofdMod = new OpenFileDialog();
            ofdMod.Title = "Please choose a game mod file";
            ofdMod.Filter = "7z File (*.7z)|*.7z";
            if (ofdMod.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The full archive path, passed unchanged to 7z.exe as the archive to extract.
                this.txtModPath.Text = ofdMod.FileName;
            }
            ofdMod.Dispose();
        }

        private void btnInstall_Click(object sender, EventArgs e)
        {
            // Both boxes are read-only and filled only by the dialogs, so an empty box means
            // nothing was chosen.
            if (txtGamePath.Text != "" & txtModPath.Text != "")
            {
                // Collects both check failures so a single message can report them, joined by a
                // line break.
                string CheckMsg = "";

                if (!File.Exists(txtGamePath.Text + @"\data2.cpk"))
                {
                    CheckMsg = "Can not be found file data2.cpk!";
                }

                if (!File.Exists(txtModPath.Text))
                {
                    if (CheckMsg != "")
                        CheckMsg = CheckMsg + "\r\nMod File Not Exist!";
                    else
                        CheckMsg = "Mod File Not Exist!";
                }

                if (CheckMsg == "")
                {
                    // Clears an unpack folder left by an earlier failed run, so old files cannot
                    // be packed again.
                    if (Directory.Exists(txtGamePath.Text + @"\DXModInstall"))
                        Directory.Delete(txtGamePath.Text + @"\DXModInstall", true);
                    //释放文件
                    if (!Directory.Exists(workfolder))
                        Directory.CreateDirectory(workfolder);
                    // The tools are written again on every install and overwrite earlier copies;
                    // the worker runs them from this folder.
                    File.WriteAllBytes(workfolder + @"\CPKPack.exe", DXModInstall.Properties.Resources.CPKPack);
                    File.WriteAllBytes(workfolder + @"\7-zip.dll", DXModInstall.Properties.Resources.dll_7z);
                    File.WriteAllBytes(workfolder + @"\7z.dll", DXModInstall.Properties.Resources.dll_7z);
                    File.WriteAllBytes(workfolder + @"\7z.exe", DXModInstall.Properties.Resources.exe_7z);

                    // Disabled before the worker starts, so a second install cannot begin while
                    // one runs; RunWorkerCompleted enables them again.
                    btnSelGamePath.Enabled = false;
                    btnSelMod.Enabled = false;
                    btnInstall.Enabled = false;
                    lblProgress.Visible = true;
                    pbProgress.Visible = true;
                    bwInstall.RunWorkerAsync();
                    
                }
                else
                {
                    MessageBox.Show(CheckMsg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                MessageBox.Show("Please Choose Game Folder & Mod File!", "Tips", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Blocks until 7z.exe exits, so callers can rely on the files being in place when it
        /// returns; throws when 7z.exe fails.
        /// </summary>
        public void Unpack7Zip(string filename, string unpackpath)
        {
            if (!Directory.Exists(unpackpath))
                Directory.CreateDirectory(unpackpath);
            Process process = new Process();
            process.StartInfo.FileName = workfolder + @"\7z.exe";
            // x extracts with folder paths kept, -o takes the output folder with no space after
            // it, and -y answers yes to every prompt, so the mod's files overwrite the unpacked
            // files with the same path.
            process.StartInfo.Arguments = "x \"" + filename + "\" -o\"" + unpackpath + "\" -y";
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.UseShellExecute = false;
            process.Start();
            process.WaitForExit();
            // When this is called from DoWork, the throw ends the worker and reaches
            // RunWorkerCompleted as e.Error; Close is skipped.
            if (process.ExitCode != 0) throw new Exception("Unpack Mod File Failed!");
            process.Close();
        }

        /// <summary>
        /// Runs on the worker thread. The steps must stay in order: back up, unpack, extract the
        /// mod over the unpacked files, repack, clean up. Each tool run reads the tool's output and
        /// blocks until the process exits; a failed run throws, which stops the steps after it.
        /// </summary>
        private void bwInstall_DoWork(object sender, DoWorkEventArgs e)
        {
            ProcessStartInfo procinfo2;
            Process proc2;
            //备份data2.cpk
            if (!Directory.Exists(BakPath)) Directory.CreateDirectory(BakPath);
            // The timestamp keeps each backup apart; overwrite only matters when two runs fall in
            // the same second.
            File.Copy(txtGamePath.Text + @"\data2.cpk", BakPath + @"\" + DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss") + @"_data2.bak", true);
            //解包data2.cpk
            procinfo2 = new ProcessStartInfo();
            procinfo2.FileName = workfolder + @"\CPKPack.exe";
            procinfo2.WorkingDirectory = workfolder;
            // The output folder is the same DXModInstall folder that the mod is extracted over and
            // then repacked from.
            procinfo2.Arguments = "-x \"" + txtGamePath.Text + @"\data2.cpk"" -d -o """ + txtGamePath.Text + @"\DXModInstall""";
            procinfo2.UseShellExecute = false;
            procinfo2.RedirectStandardInput = true;
            procinfo2.RedirectStandardOutput = true;
            procinfo2.CreateNoWindow = true;
            procinfo2.WindowStyle = ProcessWindowStyle.Hidden;
            proc2 = new Process();
            proc2.StartInfo = procinfo2;
            proc2.Start();
            // Output is read to the end before WaitForExit, so the tool cannot block on a full
            // output pipe.
            proc2.StandardOutput.ReadToEnd();
            proc2.WaitForExit();
            if (proc2.ExitCode != 0) throw new Exception("Unpack data2.cpk Failed!");
            proc2.Close();
            //解压模组
            Unpack7Zip(txtModPath.Text, txtGamePath.Text + @"\DXModInstall");
            //打包data2.cpk
            procinfo2 = new ProcessStartInfo();
            procinfo2.FileName = workfolder + @"\CPKPack.exe";
            procinfo2.WorkingDirectory = workfolder;
            // Writes over the original data2.cpk; the backup made above is the only earlier copy
            // left.
            procinfo2.Arguments = "-r \"" + txtGamePath.Text + @"\DXModInstall"" """ + txtGamePath.Text + @"\data2.cpk""";
            procinfo2.UseShellExecute = false;
            procinfo2.RedirectStandardInput = true;
            procinfo2.RedirectStandardOutput = true;
            procinfo2.CreateNoWindow = true;
            procinfo2.WindowStyle = ProcessWindowStyle.Hidden;
            proc2 = new Process();
            proc2.StartInfo = procinfo2;
            proc2.Start();
            proc2.StandardOutput.ReadToEnd();
            proc2.WaitForExit();
            if (proc2.ExitCode != 0) throw new Exception("Repack data2.cpk Failed!");
            proc2.Close();
            //清理临时文件
            if (Directory.Exists(workfolder)) Directory.Delete(workfolder, true);
            if (Directory.Exists(txtGamePath.Text + @"\DXModInstall")) Directory.Delete(txtGamePath.Text + @"\DXModInstall", true);
        }

        /// <summary>
        /// Runs after DoWork ends, including when it throws: then e.Error holds what it threw.
        /// </summary>
        private void bwInstall_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            btnSelGamePath.Enabled = true;
            btnSelMod.Enabled = true;
            btnInstall.Enabled = true;
            lblProgress.Visible = false;
            pbProgress.Visible = false;
            // The message is the text thrown in DoWork, for example "Repack data2.cpk Failed!".
            if (e.Error != null)
                MessageBox.Show(e.Error.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else
                MessageBox.Show("Completed!", "Tips", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void lblVersion_Click(object sender, EventArgs e)
        {
            // Shows a fixed about box and changes no state.
            MessageBox.Show("Dragonball Xenoverse Mod Install Produced by Ralnevio © 2015\r\nThis program to support installed the use 7-Zip packaged data2.cpk file directory structure mod.\r\n\r\nThanks to\r\nAlex Doe: http://code.example/LibXenoverse\r\n7-Zip: http://www.7-zip.org/", "DX Mod Install Help", MessageBoxButtons.OK, MessageBoxIcon.None);
        }
    }
}
