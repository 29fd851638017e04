namespace LorsaRel
{
    partial class ManageScheduler
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManageScheduler));
            this.lblPreferences = new System.Windows.Forms.Label();
            this.pic_Close = new System.Windows.Forms.PictureBox();
            this.ManageSch = new SchedulerControl.SchControl();
            this.timer_SchProgress = new System.Windows.Forms.Timer(this.components);
            this.lblExclInfo = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Close)).BeginInit();
            this.SuspendLayout();
            // 
            // lblPreferences
            // 
            this.lblPreferences.AutoSize = true;
            this.lblPreferences.BackColor = System.Drawing.Color.Transparent;
            this.lblPreferences.Font = new System.Drawing.Font(Program.strFontName, 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPreferences.ForeColor = System.Drawing.Color.FromArgb(0, 113, 188);
            this.lblPreferences.Location = new System.Drawing.Point(12, 16);
            this.lblPreferences.Name = "lblPreferences";
            this.lblPreferences.Size = new System.Drawing.Size(203, 18);
            this.lblPreferences.TabIndex = 25;
            this.lblPreferences.Text = "Manage All Scheduled Jobs";
            // 
            // pic_Close
            // 
            this.pic_Close.BackColor = System.Drawing.Color.Transparent;
            this.pic_Close.Image = global::LorsaRel.Properties.Resources.ide_pic_Close;
            this.pic_Close.Location = new System.Drawing.Point(673, 21);
            this.pic_Close.Name = "pic_Close";
            this.pic_Close.Size = new System.Drawing.Size(9, 10);
            this.pic_Close.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic_Close.TabIndex = 27;
            this.pic_Close.TabStop = false;
            this.pic_Close.Click += new System.EventHandler(this.pic_Close_Click);
            // 
            // ManageSch
            // 
            this.ManageSch.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ManageSch.BackColor = System.Drawing.Color.FromArgb(251, 251, 251);
            this.ManageSch.BlockUpdateSch = false;
            this.ManageSch.CutoffTime = new System.DateTime(2012, 7, 19, 20, 0, 0, 0);
            this.ManageSch.DesktopNotify = true;
            this.ManageSch.EmailNotification = "Example: test@myworld.com;test@sample.com";
            this.ManageSch.Font = new System.Drawing.Font(Program.strFontName, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ManageSch.Location = new System.Drawing.Point(16, 66);
            this.ManageSch.MissedBackup = false;
            this.ManageSch.Name = "ManageSch";
            this.ManageSch.SchDateTime = new System.DateTime(2012, 7, 19, 23, 45, 0, 0);
            this.ManageSch.ShowSchListview = true;
            this.ManageSch.Size = new System.Drawing.Size(666, 376);
            this.ManageSch.TabIndex = 26;
            // 
            // timer_SchProgress
            // 
            this.timer_SchProgress.Interval = 10000;
            this.timer_SchProgress.Tick += new System.EventHandler(this.timer_SchProgress_Tick);
            // 
            // lblExclInfo
            // 
            this.lblExclInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblExclInfo.AutoSize = true;
            this.lblExclInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblExclInfo.ForeColor = System.Drawing.Color.FromArgb(137, 137, 137);
            this.lblExclInfo.Location = new System.Drawing.Point(470, 189);
            this.lblExclInfo.Name = "lblExclInfo";
            this.lblExclInfo.Size = new System.Drawing.Size(205, 13);
            this.lblExclInfo.TabIndex = 44;
            this.lblExclInfo.Text = "*Right click to stop / delete scheduled job";
            // 
            // ManageScheduler
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(705, 461);
            this.Controls.Add(this.lblExclInfo);
            this.Controls.Add(this.pic_Close);
            this.Controls.Add(this.ManageSch);
            this.Controls.Add(this.lblPreferences);
            this.Font = new System.Drawing.Font(Program.strFontName, 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ManageScheduler";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Schedule Manager";
            this.Activated += new System.EventHandler(this.ManageScheduler_Activated);
            this.VisibleChanged += new System.EventHandler(this.ManageScheduler_VisibleChanged);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ManageScheduler_MouseDown);
            ((System.ComponentModel.ISupportInitialize)(this.pic_Close)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblPreferences;
        private System.Windows.Forms.PictureBox pic_Close;
        public SchedulerControl.SchControl ManageSch;
        private System.Windows.Forms.Timer timer_SchProgress;
        private System.Windows.Forms.Label lblExclInfo;
    }
}
