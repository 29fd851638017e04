using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices.ComTypes;
using System.ServiceProcess;
using obrovex;
using LogViewerControl;

namespace LorsaRel
{
		partial class ViewLogs
	{

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewLogs));
			this.pictResize = new System.Windows.Forms.PictureBox();
			this.btnClose = new System.Windows.Forms.Button();
			this.lblMessageTitle = new System.Windows.Forms.Label();
			this.lbl_LogFilter = new System.Windows.Forms.Label();
			this.FilterLogFiles = new System.Windows.Forms.ComboBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.logViewer = new LogViewerControl.LogViewer();
			((System.ComponentModel.ISupportInitialize)(this.pictResize)).BeginInit();
			this.SuspendLayout();
			// 
			// pictResize
			// 
			this.pictResize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.pictResize.BackColor = System.Drawing.Color.Transparent;
			this.pictResize.Image = global::LorsaRel.Properties.Resources.ide_main_dragresize;
			this.pictResize.Location = new System.Drawing.Point(609, 445);
			this.pictResize.Name = "pictResize";
			this.pictResize.Size = new System.Drawing.Size(14, 13);
			this.pictResize.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictResize.TabIndex = 47;
			this.pictResize.TabStop = false;
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.AutoSize = true;
			this.btnClose.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.btnClose.BackColor = System.Drawing.Color.Transparent;
			this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnClose.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(228)))), ((int)(((byte)(239)))));
			this.btnClose.FlatAppearance.BorderSize = 0;
			this.btnClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnClose.Font = new System.Drawing.Font(Program.strFontName, 13F, FontStyle.Bold, GraphicsUnit.Pixel);
			this.btnClose.ForeColor = System.Drawing.SystemColors.Window;
			this.btnClose.Image = Properties.Resources.ide_btn_small_nor;
			this.btnClose.Location = new System.Drawing.Point(514, 416);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(93, 33);
			this.btnClose.TabIndex = 2;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = false;
			this.btnClose.MouseLeave += new System.EventHandler(this.btnClose_MouseLeave);
			this.btnClose.Click += new System.EventHandler(this.pic_Close_Click);
			this.btnClose.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnClose_MouseDown);
			this.btnClose.MouseHover += new System.EventHandler(this.btnClose_MouseHover);
			this.btnClose.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnClose_MouseUp);
			// 
			// lblMessageTitle
			// 
			this.lblMessageTitle.AutoSize = true;
			this.lblMessageTitle.BackColor = System.Drawing.Color.Transparent;
			this.lblMessageTitle.Font = new System.Drawing.Font(Program.strFontName, 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblMessageTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(113)))), ((int)(((byte)(188)))));
			this.lblMessageTitle.Location = new System.Drawing.Point(10, 9);
			this.lblMessageTitle.Name = "lblMessageTitle";
			this.lblMessageTitle.Size = new System.Drawing.Size(93, 19);
			this.lblMessageTitle.TabIndex = 66;
			this.lblMessageTitle.Text = "Activity log";
			// 
			// lbl_LogFilter
			// 
			this.lbl_LogFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lbl_LogFilter.AutoSize = true;
			this.lbl_LogFilter.BackColor = System.Drawing.Color.Transparent;
			this.lbl_LogFilter.Font = new System.Drawing.Font(Program.strFontName, 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lbl_LogFilter.ForeColor = System.Drawing.Color.Black;
			this.lbl_LogFilter.Location = new System.Drawing.Point(332, 15);
			this.lbl_LogFilter.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lbl_LogFilter.Name = "lbl_LogFilter";
			this.lbl_LogFilter.Size = new System.Drawing.Size(93, 16);
			this.lbl_LogFilter.TabIndex = 69;
			this.lbl_LogFilter.Text = "View logs from";
			// 
			// FilterLogFiles
			// 
			this.FilterLogFiles.AllowDrop = true;
			this.FilterLogFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.FilterLogFiles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.FilterLogFiles.Font = new System.Drawing.Font(Program.strFontName, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.FilterLogFiles.FormattingEnabled = true;
			this.FilterLogFiles.Items.AddRange(new object[] {
            "the past 1 week",
            "the past 2 weeks",
            "the past 1 month",
            "the beginning of time"});
			this.FilterLogFiles.Location = new System.Drawing.Point(433, 12);
			this.FilterLogFiles.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.FilterLogFiles.Name = "FilterLogFiles";
			this.FilterLogFiles.Size = new System.Drawing.Size(180, 23);
			this.FilterLogFiles.TabIndex = 68;
			this.FilterLogFiles.MouseHover += new System.EventHandler(this.FilterLogFiles_MouseHover);
			this.FilterLogFiles.SelectedIndexChanged += new System.EventHandler(this.FilterLogFiles_SelectedIndexChanged);
			// 
			// logViewer
			// 
			this.logViewer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.logViewer.AppPath = null;
			this.logViewer.ExePath = null;
			this.logViewer.Location = new System.Drawing.Point(10, 61);
			this.logViewer.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
			this.logViewer.Name = "logViewer";
			this.logViewer.Size = new System.Drawing.Size(603, 344);
			this.logViewer.TabIndex = 70;
			this.logViewer.UserName = null;
			// 
			// ViewLogs
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(243)))), ((int)(((byte)(249)))));
			this.ClientSize = new System.Drawing.Size(625, 460);
			this.ControlBox = false;
			this.Controls.Add(this.logViewer);
			this.Controls.Add(this.lbl_LogFilter);
			this.Controls.Add(this.FilterLogFiles);
			this.Controls.Add(this.lblMessageTitle);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.pictResize);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font(Program.strFontName, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(625, 440);
			this.Name = "ViewLogs";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ViewLogs";
			this.Load += new System.EventHandler(this.ViewLogs_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.ViewLogs_Paint);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ViewLogs_MouseDown);
			((System.ComponentModel.ISupportInitialize)(this.pictResize)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

	}
}
