namespace BriveDor
{
    partial class LocalBrowse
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LocalBrowse));
            this.btnSelect = new System.Windows.Forms.Button();
            this.pic_Close = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lbl_Permission = new System.Windows.Forms.Label();
            this.Menu_LocalBrowse = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnu_LocalRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_CreateDir = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_txtBoxCreateDir = new System.Windows.Forms.ToolStripTextBox();
            this.TreeView_Local = new TreeControl();
            this.chkRestoreDest = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Close)).BeginInit();
            this.Menu_LocalBrowse.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSelect
            // 
            this.btnSelect.AutoSize = true;
            this.btnSelect.BackColor = System.Drawing.Color.Transparent;
            this.btnSelect.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSelect.FlatAppearance.BorderSize = 0;
            this.btnSelect.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSelect.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSelect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelect.Font = new System.Drawing.Font(Program.strFontName, 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.btnSelect.ForeColor = System.Drawing.SystemColors.Window;
            this.btnSelect.Image = global::BriveDor.Properties.Resources.ide_btn_small_nor;
            this.btnSelect.Location = new System.Drawing.Point(438, 383);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(93, 33);
            this.btnSelect.TabIndex = 40;
            this.btnSelect.Text = "Select";
            this.btnSelect.UseVisualStyleBackColor = false;
            this.btnSelect.MouseLeave += new System.EventHandler(this.btnClose_MouseLeave);
            this.btnSelect.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnClose_MouseDown);
            this.btnSelect.MouseHover += new System.EventHandler(this.btnClose_MouseHover);
            this.btnSelect.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnClose_MouseUp);
            // 
            // pic_Close
            // 
            this.pic_Close.BackColor = System.Drawing.Color.Transparent;
            this.pic_Close.Image = ((System.Drawing.Image)(resources.GetObject("pic_Close.Image")));
            this.pic_Close.Location = new System.Drawing.Point(553, 11);
            this.pic_Close.Name = "pic_Close";
            this.pic_Close.Size = new System.Drawing.Size(9, 10);
            this.pic_Close.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic_Close.TabIndex = 42;
            this.pic_Close.TabStop = false;
            this.pic_Close.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pic_Close_MouseUp);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font(Program.strFontName, 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(0, 113, 188);
            this.label1.Location = new System.Drawing.Point(42, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(151, 19);
            this.label1.TabIndex = 43;
            this.label1.Text = "Where to Restore?";
            // 
            // lbl_Permission
            // 
            this.lbl_Permission.AutoSize = true;
            this.lbl_Permission.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Permission.Font = new System.Drawing.Font(Program.strFontName, 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Permission.ForeColor = System.Drawing.Color.FromArgb(0, 113, 188);
            this.lbl_Permission.Location = new System.Drawing.Point(43, 392);
            this.lbl_Permission.Name = "lbl_Permission";
            this.lbl_Permission.Size = new System.Drawing.Size(286, 15);
            this.lbl_Permission.TabIndex = 45;
            this.lbl_Permission.Text = "Write Permission Is Denied in the Selected Folder";
            this.lbl_Permission.Visible = false;
            // 
            // Menu_LocalBrowse
            // 
            this.Menu_LocalBrowse.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_LocalRefresh,
            this.mnu_CreateDir});
            this.Menu_LocalBrowse.Name = "Menu_LocalBrowse";
            this.Menu_LocalBrowse.Size = new System.Drawing.Size(153, 70);
            this.Menu_LocalBrowse.Opening += new System.ComponentModel.CancelEventHandler(this.Menu_LocalBrowse_Opening);
            // 
            // mnu_LocalRefresh
            // 
            this.mnu_LocalRefresh.Image = ((System.Drawing.Image)(resources.GetObject("mnu_LocalRefresh.Image")));
            this.mnu_LocalRefresh.Name = "mnu_LocalRefresh";
            this.mnu_LocalRefresh.Size = new System.Drawing.Size(152, 22);
            this.mnu_LocalRefresh.Text = "Refresh";
            this.mnu_LocalRefresh.Click += new System.EventHandler(this.mnu_LocalRefresh_Click);
            // 
            // mnu_CreateDir
            // 
            this.mnu_CreateDir.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_txtBoxCreateDir});
            this.mnu_CreateDir.Image = global::BriveDor.Properties.Resources.createfolder;
            this.mnu_CreateDir.Name = "mnu_CreateDir";
            this.mnu_CreateDir.Size = new System.Drawing.Size(152, 22);
            this.mnu_CreateDir.Text = "Create Folder";
            this.mnu_CreateDir.MouseHover += new System.EventHandler(this.mnu_CreateDir_MouseHover);
            // 
            // mnu_txtBoxCreateDir
            // 
            this.mnu_txtBoxCreateDir.AutoSize = false;
            this.mnu_txtBoxCreateDir.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mnu_txtBoxCreateDir.MaxLength = 255;
            this.mnu_txtBoxCreateDir.Name = "mnu_txtBoxCreateDir";
            this.mnu_txtBoxCreateDir.Size = new System.Drawing.Size(250, 21);
            this.mnu_txtBoxCreateDir.ToolTipText = "Enter folder name";
            this.mnu_txtBoxCreateDir.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.mnu_txtBoxCreateDir_KeyPress);
            // 
            // TreeView_Local
            // 
            this.TreeView_Local.ContextMenuStrip = this.Menu_LocalBrowse;
            this.TreeView_Local.Font = new System.Drawing.Font(Program.strFontName, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.TreeView_Local.Location = new System.Drawing.Point(44, 95);
            this.TreeView_Local.Name = "TreeView_Local";
            this.TreeView_Local.Size = new System.Drawing.Size(485, 282);
            this.TreeView_Local.TabIndex = 41;
            // 
            // chkRestoreDest
            // 
            this.chkRestoreDest.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkRestoreDest.AutoSize = true;
            this.chkRestoreDest.BackColor = System.Drawing.Color.Transparent;
            this.chkRestoreDest.Font = new System.Drawing.Font(Program.strFontName, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.chkRestoreDest.Location = new System.Drawing.Point(43, 410);
            this.chkRestoreDest.Name = "chkRestoreDest";
            this.chkRestoreDest.Size = new System.Drawing.Size(164, 19);
            this.chkRestoreDest.TabIndex = 46;
            this.chkRestoreDest.Text = "Do not prompt this again.";
            this.chkRestoreDest.UseVisualStyleBackColor = false;
            this.chkRestoreDest.Visible = false;
            this.chkRestoreDest.Click += new System.EventHandler(this.chkRestoreDest_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AutoSize = true;
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font(Program.strFontName, 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.btnCancel.ForeColor = System.Drawing.SystemColors.Window;
            this.btnCancel.Image = global::BriveDor.Properties.Resources.ide_btn_small_nor;
            this.btnCancel.Location = new System.Drawing.Point(340, 383);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(93, 33);
            this.btnCancel.TabIndex = 47;
            this.btnCancel.Text = "Close";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.MouseLeave += new System.EventHandler(this.btnCancel_MouseLeave);
            this.btnCancel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCancel_MouseDown);
            this.btnCancel.MouseHover += new System.EventHandler(this.btnCancel_MouseHover);
            this.btnCancel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnCancel_MouseUp);
            // 
            // LocalBrowse
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(573, 428);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.chkRestoreDest);
            this.Controls.Add(this.lbl_Permission);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pic_Close);
            this.Controls.Add(this.TreeView_Local);
            this.Controls.Add(this.btnSelect);
            this.Font = new System.Drawing.Font(Program.strFontName, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "LocalBrowse";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Local Browse";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LocalBrowse_MouseDown);
            ((System.ComponentModel.ISupportInitialize)(this.pic_Close)).EndInit();
            this.Menu_LocalBrowse.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnSelect;
        private TreeControl TreeView_Local;
        private System.Windows.Forms.PictureBox pic_Close;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbl_Permission;
        private System.Windows.Forms.ContextMenuStrip Menu_LocalBrowse;
        private System.Windows.Forms.ToolStripMenuItem mnu_LocalRefresh;
        private System.Windows.Forms.CheckBox chkRestoreDest;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ToolStripMenuItem mnu_CreateDir;
        private System.Windows.Forms.ToolStripTextBox mnu_txtBoxCreateDir;
    }
}
