namespace DXModInstall
{
    partial class frmMain
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblGamePath;
        private System.Windows.Forms.Label lblModPath;
        private System.Windows.Forms.TextBox txtGamePath;
        private System.Windows.Forms.TextBox txtModPath;
        private System.Windows.Forms.Button btnSelGamePath;
        private System.Windows.Forms.Button btnSelMod;
        private System.Windows.Forms.Button btnInstall;
        private System.Windows.Forms.ProgressBar pbProgress;
        private System.Windows.Forms.Label lblProgress;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.ContextMenuStrip cmsNullMenu;
        private System.ComponentModel.BackgroundWorker bwInstall;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.lblGamePath = new System.Windows.Forms.Label();
            this.lblModPath = new System.Windows.Forms.Label();
            this.txtGamePath = new System.Windows.Forms.TextBox();
            this.cmsNullMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.txtModPath = new System.Windows.Forms.TextBox();
            this.btnSelGamePath = new System.Windows.Forms.Button();
            this.btnSelMod = new System.Windows.Forms.Button();
            this.btnInstall = new System.Windows.Forms.Button();
            this.pbProgress = new System.Windows.Forms.ProgressBar();
            this.lblProgress = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.bwInstall = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // lblGamePath
            // 
            this.lblGamePath.AutoSize = true;
            this.lblGamePath.Location = new System.Drawing.Point(12, 15);
            this.lblGamePath.Name = "lblGamePath";
            this.lblGamePath.Size = new System.Drawing.Size(65, 12);
            this.lblGamePath.TabIndex = 0;
            this.lblGamePath.Text = "Game Path:";
            // 
            // lblModPath
            // 
            this.lblModPath.AutoSize = true;
            this.lblModPath.Location = new System.Drawing.Point(12, 42);
            this.lblModPath.Name = "lblModPath";
            this.lblModPath.Size = new System.Drawing.Size(65, 12);
            this.lblModPath.TabIndex = 0;
            this.lblModPath.Text = "Mod(*.7z):";
            // 
            // txtGamePath
            // 
            this.txtGamePath.BackColor = System.Drawing.Color.White;
            this.txtGamePath.ContextMenuStrip = this.cmsNullMenu;
            this.txtGamePath.Location = new System.Drawing.Point(83, 12);
            this.txtGamePath.Name = "txtGamePath";
            this.txtGamePath.ReadOnly = true;
            this.txtGamePath.Size = new System.Drawing.Size(358, 21);
            this.txtGamePath.TabIndex = 1;
            // 
            // cmsNullMenu
            // 
            this.cmsNullMenu.Name = "cmsNullMenu";
            this.cmsNullMenu.Size = new System.Drawing.Size(61, 4);
            // 
            // txtModPath
            // 
            this.txtModPath.BackColor = System.Drawing.Color.White;
            this.txtModPath.ContextMenuStrip = this.cmsNullMenu;
            this.txtModPath.Location = new System.Drawing.Point(83, 39);
            this.txtModPath.Name = "txtModPath";
            this.txtModPath.ReadOnly = true;
            this.txtModPath.Size = new System.Drawing.Size(358, 21);
            this.txtModPath.TabIndex = 3;
            // 
            // btnSelGamePath
            // 
            this.btnSelGamePath.Location = new System.Drawing.Point(447, 11);
            this.btnSelGamePath.Name = "btnSelGamePath";
            this.btnSelGamePath.Size = new System.Drawing.Size(75, 23);
            this.btnSelGamePath.TabIndex = 2;
            this.btnSelGamePath.Text = "Browse";
            this.btnSelGamePath.UseVisualStyleBackColor = true;
            this.btnSelGamePath.Click += new System.EventHandler(this.btnSelGamePath_Click);
            // 
            // btnSelMod
            // 
            this.btnSelMod.Location = new System.Drawing.Point(447, 38);
            this.btnSelMod.Name = "btnSelMod";
            this.btnSelMod.Size = new System.Drawing.Size(75, 23);
            this.btnSelMod.TabIndex = 4;
            this.btnSelMod.Text = "Browse";
            this.btnSelMod.UseVisualStyleBackColor = true;
            this.btnSelMod.Click += new System.EventHandler(this.btnSelMod_Click);
            // 
            // btnInstall
            // 
            this.btnInstall.Location = new System.Drawing.Point(447, 66);
            this.btnInstall.Name = "btnInstall";
            this.btnInstall.Size = new System.Drawing.Size(75, 23);
            this.btnInstall.TabIndex = 5;
            this.btnInstall.Text = "Install";
            this.btnInstall.UseVisualStyleBackColor = true;
            this.btnInstall.Click += new System.EventHandler(this.btnInstall_Click);
            // 
            // pbProgress
            // 
            this.pbProgress.Location = new System.Drawing.Point(14, 66);
            this.pbProgress.MarqueeAnimationSpeed = 20;
            this.pbProgress.Name = "pbProgress";
            this.pbProgress.Size = new System.Drawing.Size(427, 23);
            this.pbProgress.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.pbProgress.TabIndex = 0;
            this.pbProgress.Visible = false;
            // 
            // lblProgress
            // 
            this.lblProgress.AutoSize = true;
            this.lblProgress.BackColor = System.Drawing.Color.Transparent;
            this.lblProgress.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblProgress.ForeColor = System.Drawing.Color.Red;
            this.lblProgress.Location = new System.Drawing.Point(12, 94);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(229, 12);
            this.lblProgress.TabIndex = 0;
            this.lblProgress.Text = "Install underway, please wait...";
            this.lblProgress.Visible = false;
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.ForeColor = System.Drawing.Color.Blue;
            this.lblVersion.Location = new System.Drawing.Point(331, 96);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(191, 12);
            this.lblVersion.TabIndex = 0;
            this.lblVersion.Text = "DX Mod Install Help Version 0.1";
            this.lblVersion.Click += new System.EventHandler(this.lblVersion_Click);
            // 
            // bwInstall
            // 
            this.bwInstall.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwInstall_DoWork);
            this.bwInstall.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwInstall_RunWorkerCompleted);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(534, 117);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblProgress);
            this.Controls.Add(this.btnInstall);
            this.Controls.Add(this.pbProgress);
            this.Controls.Add(this.btnSelMod);
            this.Controls.Add(this.btnSelGamePath);
            this.Controls.Add(this.txtModPath);
            this.Controls.Add(this.txtGamePath);
            this.Controls.Add(this.lblModPath);
            this.Controls.Add(this.lblGamePath);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Dragonball Xenoverse Mod Install v0.1 by Ralnevio";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
