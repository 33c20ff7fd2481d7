/*
 * NUnit tests that drive frmMain through its private fields and click handlers. Each test gets a
 * fresh temporary folder as current directory and a new shown form. Helpers read private fields by
 * reflection, invoke handlers directly and answer modal dialogs from a timer while messages are
 * pumped. MakeGameAndMod builds a zip-format data2.cpk and a 7z mod, so the tests can check the
 * patched archive, the timed backup, cleanup and the message boxes shown on success or failure.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

namespace DXModInstall.Tests
{
    [TestFixture]
    public class frmMainTests
    {
        private string dir;  // each test's own folder, also the current directory
        private frmMain form;

        [SetUp]
        public void SetUp()
        {
            dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            // The form is built after this, since the test at the end of this class expects
            // BakPath under the current directory.
            Environment.CurrentDirectory = dir;
            form = new frmMain();
            form.Show();
        }

        [TearDown]
        public void TearDown()
        {
            form.Dispose();
            // Leaves the test folder first, so it is no longer the working directory when it is
            // deleted.
            Environment.CurrentDirectory = Path.GetTempPath();
            Directory.Delete(dir, true);
        }

        private static object Field(Type type, object owner, string name)
        {
            // GetField with these flags finds only fields declared on the given type, which is why
            // callers pass the declaring type, such as FileDialog for its private controls.
            return type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        private T Member<T>(string name)
        {
            return (T)Field(typeof(frmMain), form, name);
        }

        private void Click(string handler)
        {
            // Calls the private handler with the form as sender and empty event arguments, as a
            // real click would.
            typeof(frmMain).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });
        }

        // Runs act, then hands the first dialog of the given form type that it or the worker
        // opens to answer, which closes it.
        private static void Answer(string dialogType, Action<Form> answer, Action act)
        {
            bool answered = false;
            // A forms timer ticks on the UI thread, so it still fires inside the modal loop of a
            // dialog that act opens and blocks on.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms)
                    if (!answered && open.GetType().Name == dialogType)
                    {
                        // Set before answering, so a later tick or another open dialog of the same
                        // type is left alone.
                        answered = true;
                        answer(open);
                        break;
                    }
            };
            timer.Start();
            act();
            // Pumps messages after act returns, for dialogs that the background worker opens
            // later; it gives up after one minute, and the assert below then fails.
            for (DateTime end = DateTime.Now.AddMinutes(1); !answered && DateTime.Now < end; Thread.Sleep(10))
                Application.DoEvents();
            timer.Dispose();
            Assert.IsTrue(answered, dialogType + " was not shown");
        }

        // The caption and text of the message box that act opens.
        private static string[] MessageBoxOf(Action act)
        {
            string[] box = null;
            Answer("MessageBoxForm", delegate(Form f)
            {
                // The caption is the form's Text, while the body comes from the message box form's
                // private msgbox_text field.
                box = new string[] { f.Text, (string)Field(f.GetType(), f, "msgbox_text") };
                f.Close();
            }, act);
            return box;
        }

        private void ChooseInDialog(string handler, string path)
        {
            Answer("DialogForm", delegate(Form f)
            {
                // The dialog form's owner field holds the FileDialog; typing the path into its
                // file name box and pressing its open button accepts that path as a user would.
                object dialog = Field(f.GetType(), f, "owner");
                ((ComboBox)Field(typeof(FileDialog), dialog, "fileNameComboBox")).Text = path;
                ((Button)Field(typeof(FileDialog), dialog, "openSaveButton")).PerformClick();
            }, delegate { Click(handler); });
        }

        // A game folder whose data2.cpk holds a/one.txt and two.txt, and a mod that replaces
        // a/one.txt and adds sub/three.txt.
        private void MakeGameAndMod()
        {
            Directory.CreateDirectory(dir + "/cpk/a");
            File.WriteAllText(dir + "/cpk/a/one.txt", "one");
            File.WriteAllText(dir + "/cpk/two.txt", "two");
            Directory.CreateDirectory(dir + "/game");
            // data2.cpk is a zip container holding a/one.txt and two.txt.
            ZipFile.CreateFromDirectory(dir + "/cpk", dir + "/game/data2.cpk");
            Directory.CreateDirectory(dir + "/mod/a");
            Directory.CreateDirectory(dir + "/mod/sub");
            File.WriteAllText(dir + "/mod/a/one.txt", "mod one");
            File.WriteAllText(dir + "/mod/sub/three.txt", "mod three");
            // Run from inside the mod folder, so the archive paths are a/one.txt and
            // sub/three.txt, matching the layout of data2.cpk; -bso0 silences 7-Zip's standard
            // output.
            ProcessStartInfo sevenZip = new ProcessStartInfo("7zz", "a -bso0 ../mod.7z a sub");
            sevenZip.WorkingDirectory = dir + "/mod";
            sevenZip.UseShellExecute = false;
            // Waits so that mod.7z exists before the install reads it.
            Process.Start(sevenZip).WaitForExit();
            Member<TextBox>("txtGamePath").Text = dir + "/game";
            Member<TextBox>("txtModPath").Text = dir + "/mod.7z";
        }

        private void AssertButtonsEnabled()
        {
            // All three buttons must be enabled again once an install has ended, whether it
            // succeeded or failed.
            Assert.IsTrue(Member<Button>("btnSelGamePath").Enabled && Member<Button>("btnSelMod").Enabled && Member<Button>("btnInstall").Enabled);
        }

        [Test]
        public void StartShowsWindowAndSetsFolders()
        {
            Assert.IsTrue(form.Visible);
            Assert.AreEqual(Path.GetTempPath() + "PRIRONO", Member<string>("workfolder"));
            // Built by plain concatenation with a backslash, so the expected text keeps the
            // backslash on every platform.
            Assert.AreEqual(dir + @"\BackFile", Member<string>("BakPath"));
        }

        [Test]
        public void BrowseFillsBothPathBoxes()
        {
            Directory.CreateDirectory(dir + "/game");
            File.WriteAllText(dir + "/game/DBXV.exe", "");
            File.WriteAllText(dir + "/mod.7z", "");
            ChooseInDialog("btnSelGamePath_Click", dir + "/game/DBXV.exe");
            ChooseInDialog("btnSelMod_Click", dir + "/mod.7z");
            // Choosing the game's exe fills in the folder that holds it, while the mod box gets
            // the chosen file itself.
            Assert.AreEqual(dir + "/game", Member<TextBox>("txtGamePath").Text);
            Assert.AreEqual(dir + "/mod.7z", Member<TextBox>("txtModPath").Text);
        }

        [Test]
        public void InstallPutsModIntoDataAndKeepsTimedBackup()
        {
            // An afternoon clock, where a 12-hour backup name would differ from the time.
            int offset = ((18 - DateTime.UtcNow.Hour) % 24 + 24) % 24;
            // Hours to add to UTC to reach 18:xx local time, kept within -9 to 14. At UTC hour 3
            // this gives 15, which becomes -9.
            if (offset > 14) offset -= 24;
            // Etc zone names invert the sign, so an offset of -9 gives Etc/GMT+9, which is UTC-9,
            // and 03:xx UTC becomes 18:xx.
            Environment.SetEnvironmentVariable("TZ", "Etc/GMT" + (offset > 0 ? "-" : "+") + Math.Abs(offset));
            // Drops the cached local zone, so DateTime.Now follows the new TZ.
            TimeZoneInfo.ClearCachedData();
            MakeGameAndMod();
            // Kept to compare with the backup, which must hold the archive as it was before the
            // install.
            byte[] original = File.ReadAllBytes(dir + "/game/data2.cpk");

            CollectionAssert.AreEqual(new[] { "Tips", "Completed!" }, MessageBoxOf(delegate { Click("btnInstall_Click"); }));

            Dictionary<string, string> files = new Dictionary<string, string>();
            using (ZipArchive data = ZipFile.OpenRead(dir + "/game/data2.cpk"))
                foreach (ZipArchiveEntry entry in data.Entries)
                    using (StreamReader reader = new StreamReader(entry.Open()))
                        files[entry.FullName] = reader.ReadToEnd();
            // The mod replaced a/one.txt and added sub/three.txt, while two.txt was kept.
            CollectionAssert.AreEquivalent(new Dictionary<string, string> { { "a/one.txt", "mod one" }, { "two.txt", "two" }, { "sub/three.txt", "mod three" } }, files);
            string[] backups = Directory.GetFiles(dir + "/BackFile");
            Assert.AreEqual(1, backups.Length);
            string name = Path.GetFileName(backups[0]);
            StringAssert.EndsWith("_data2.bak", name);
            // The first 19 characters use a 24-hour clock, so at 18:xx a 12-hour name would read
            // 06 and fail the one-minute check below.
            DateTime made = DateTime.ParseExact(name.Substring(0, 19), "yyyy-MM-dd-HH.mm.ss", CultureInfo.InvariantCulture);
            Assert.Less(Math.Abs((DateTime.Now - made).TotalMinutes), 1);
            CollectionAssert.AreEqual(original, File.ReadAllBytes(backups[0]));
            // Both working folders must be gone once the install has finished.
            Assert.IsFalse(Directory.Exists(Path.GetTempPath() + "PRIRONO"));
            Assert.IsFalse(Directory.Exists(dir + "/game/DXModInstall"));
            AssertButtonsEnabled();
        }

        [Test]
        public void InstallOfManyFilesEndsThoughTheToolPrintsMoreThanAPipeHolds()
        {
            Directory.CreateDirectory(dir + "/cpk/many");
            // Every long name is printed as the archive is unpacked and again as it is repacked,
            // giving more output than a pipe buffer holds; the install must still end.
            for (int i = 0; i < 1000; i++)
                File.WriteAllText(dir + "/cpk/many/" + i + new string('x', 60) + ".txt", "");
            MakeGameAndMod();

            CollectionAssert.AreEqual(new[] { "Tips", "Completed!" }, MessageBoxOf(delegate { Click("btnInstall_Click"); }));

            // 1000 added files plus two.txt, a/one.txt and sub/three.txt.
            using (ZipArchive data = ZipFile.OpenRead(dir + "/game/data2.cpk"))
                Assert.AreEqual(1003, data.Entries.Count);
        }

        [Test]
        public void FailedInstallShowsErrorNotCompleted()
        {
            MakeGameAndMod();
            // A file with this name sits where the backup folder must be created, so the install
            // fails.
            File.WriteAllText(dir + "/BackFile", "a file where the backup folder belongs");

            string[] box = MessageBoxOf(delegate { Click("btnInstall_Click"); });

            Assert.AreEqual("Error", box[0]);
            StringAssert.Contains("BackFile", box[1]);
            AssertButtonsEnabled();
        }

        [Test]
        public void InstallChecksItsInputFirst()
        {
            // With both path boxes empty, the install stops at the check and the worker is not
            // started.
            CollectionAssert.AreEqual(new[] { "Tips", "Please Choose Game Folder & Mod File!" }, MessageBoxOf(delegate { Click("btnInstall_Click"); }));
            Assert.IsFalse(Member<BackgroundWorker>("bwInstall").IsBusy);

            File.WriteAllText(dir + "/mod.7z", "");
            // A folder without data2.cpk is refused before the worker starts.
            Member<TextBox>("txtGamePath").Text = dir;
            Member<TextBox>("txtModPath").Text = dir + "/mod.7z";
            CollectionAssert.AreEqual(new[] { "Error", "Can not be found file data2.cpk!" }, MessageBoxOf(delegate { Click("btnInstall_Click"); }));
            Assert.IsFalse(Member<BackgroundWorker>("bwInstall").IsBusy);
        }

        [Test]
        public void HelpLabelShowsAboutBox()
        {
            Assert.AreEqual("DX Mod Install Help", MessageBoxOf(delegate { Click("lblVersion_Click"); })[0]);
        }
    }
}
