namespace BriveDor
{
	partial class MessageBoxForm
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageBoxForm));
			this.lblBriveDorWin = new System.Windows.Forms.Label();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.pict_MessageIcon = new System.Windows.Forms.PictureBox();
			this.pnl_Buttons = new System.Windows.Forms.Panel();
			this.lblMessageText = new System.Windows.Forms.Label();
			this.pic_Close = new System.Windows.Forms.PictureBox();
			this.lblBkpSummary = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pict_MessageIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pic_Close)).BeginInit();
			this.SuspendLayout();
			// 
			// lblBriveDorWin
			// 
			this.lblBriveDorWin.AutoSize = true;
			this.lblBriveDorWin.BackColor = System.Drawing.Color.Transparent;
			this.lblBriveDorWin.Font = new System.Drawing.Font(Program.strFontName, 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblBriveDorWin.ForeColor = System.Drawing.Color.FromArgb(0, 113, 188);
			this.lblBriveDorWin.Location = new System.Drawing.Point(12, 12);
			this.lblBriveDorWin.Name = "lblBriveDorWin";
			this.lblBriveDorWin.Size = new System.Drawing.Size(53, 19);
			this.lblBriveDorWin.TabIndex = 77;
			this.lblBriveDorWin.Text = "BriveDor";
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "Error");
			this.imageList1.Images.SetKeyName(1, "Information");
			this.imageList1.Images.SetKeyName(2, "Question");
			this.imageList1.Images.SetKeyName(3, "Warning");
			// 
			// pict_MessageIcon
			// 
			this.pict_MessageIcon.BackColor = System.Drawing.Color.Transparent;
			this.pict_MessageIcon.Location = new System.Drawing.Point(285, 12);
			this.pict_MessageIcon.Name = "pict_MessageIcon";
			this.pict_MessageIcon.Size = new System.Drawing.Size(28, 28);
			this.pict_MessageIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pict_MessageIcon.TabIndex = 76;
			this.pict_MessageIcon.TabStop = false;
			this.pict_MessageIcon.Visible = false;
			// 
			// pnl_Buttons
			// 
			this.pnl_Buttons.BackColor = System.Drawing.Color.Transparent;
			this.pnl_Buttons.Location = new System.Drawing.Point(22, 159);
			this.pnl_Buttons.Name = "pnl_Buttons";
			this.pnl_Buttons.Size = new System.Drawing.Size(326, 39);
			this.pnl_Buttons.TabIndex = 75;
			// 
			// lblMessageText
			// 
			this.lblMessageText.BackColor = System.Drawing.Color.Transparent;
			this.lblMessageText.ForeColor = System.Drawing.Color.Black;
			this.lblMessageText.Location = new System.Drawing.Point(16, 67);
			this.lblMessageText.Name = "lblMessageText";
			this.lblMessageText.Size = new System.Drawing.Size(329, 44);
			this.lblMessageText.TabIndex = 74;
			this.lblMessageText.Text = "Message";
			// 
			// pic_Close
			// 
			this.pic_Close.BackColor = System.Drawing.Color.Transparent;
			this.pic_Close.Image = ((System.Drawing.Image)(resources.GetObject("pic_Close.Image")));
			this.pic_Close.Location = new System.Drawing.Point(348, 12);
			this.pic_Close.Name = "pic_Close";
			this.pic_Close.Size = new System.Drawing.Size(9, 10);
			this.pic_Close.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pic_Close.TabIndex = 73;
			this.pic_Close.TabStop = false;
			this.pic_Close.Visible = false;
			this.pic_Close.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pic_Close_MouseUp);
			// 
			// lblBkpSummary
			// 
			this.lblBkpSummary.AutoSize = true;
			this.lblBkpSummary.BackColor = System.Drawing.Color.Transparent;
			this.lblBkpSummary.Font = new System.Drawing.Font(Program.strFontName, 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblBkpSummary.ForeColor = System.Drawing.Color.Black;
			this.lblBkpSummary.Location = new System.Drawing.Point(20, 40);
			this.lblBkpSummary.Name = "lblBkpSummary";
			this.lblBkpSummary.Size = new System.Drawing.Size(169, 15);
			this.lblBkpSummary.TabIndex = 79;
			this.lblBkpSummary.Text = "Interactive backup summary";
			this.lblBkpSummary.Visible = false;
			// 
			// MessageBoxForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = System.Drawing.Color.FromArgb(239, 243, 250);
			this.ClientSize = new System.Drawing.Size(369, 218);
			this.ControlBox = false;
			this.Controls.Add(this.lblBkpSummary);
			this.Controls.Add(this.lblBriveDorWin);
			this.Controls.Add(this.pict_MessageIcon);
			this.Controls.Add(this.pnl_Buttons);
			this.Controls.Add(this.lblMessageText);
			this.Controls.Add(this.pic_Close);
			this.Font = new System.Drawing.Font(Program.strFontName, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MessageBoxForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "MessageBoxForm";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.MessageBoxForm_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.MessageBoxForm_Paint);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MessageBoxForm_MouseDown);
			this.Move += new System.EventHandler(this.MessageBoxForm_Move);
			((System.ComponentModel.ISupportInitialize)(this.pict_MessageIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pic_Close)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private System.Windows.Forms.Label lblBriveDorWin;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.PictureBox pict_MessageIcon;
		private System.Windows.Forms.Panel pnl_Buttons;
		private System.Windows.Forms.Label lblMessageText;
		private System.Windows.Forms.PictureBox pic_Close;
		private System.Windows.Forms.Label lblBkpSummary;
	}
}
