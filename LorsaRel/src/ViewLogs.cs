/*
 * A borderless window that shows the activity log through a LogViewer control and lets the user
 * pick how far back to look. The constructor resolves the local and executable paths, and Load
 * hands these to the viewer together with UserName before loading a week of logs. Choosing another
 * range in the drop-down reloads the viewer with a day count. Because the form has no system
 * frame, it paints its own outline, can be dragged by its background, and answers WM_NCHITTEST so
 * its edges and corners resize it.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using obrovex;
using ListViewControl;
using LogViewerControl;

namespace LorsaRel
{
	public	partial class ViewLogs : System.Windows.Forms.Form
	{
		#region "variable declaration"
		private obrovex.Util objUtil;
		/// <summary>
		/// Passed to the log viewer during Load, so it has to be set before the form is shown.
		/// </summary>
		public string UserName { get; set; }
		private string LOCALPATH = "", FILEPATHNAME = "", IBCOMMON = "IBCOMMON";
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox pictResize;
		private System.Windows.Forms.Button btnClose;
		private Label lblMessageTitle;
		private Label lbl_LogFilter;
		private ComboBox FilterLogFiles;
		private ToolTip toolTip1;
		/// <summary>
		/// Filter text of the range last loaded; it starts empty, so the first selection always
		/// loads.
		/// </summary>
		private string sPrvItem = "";
      
        #endregion
		//**********************************************
		// variable declaration endss
		//**********************************************
		//**********************************************
		//** events will come here
		//**********************************************

		#region "Events"
		
		[DllImport("user32.dll")]
		public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
		/// <summary>
		/// Sending WM_NCLBUTTONDOWN with HT_CAPTION makes Windows treat a press as a press on a
		/// title bar, which starts a window drag.
		/// </summary>
		public const int WM_NCLBUTTONDOWN = 0xA1;
		public const int HT_CAPTION = 0x2;
        private const int cGrip = 8;      // Grip size
       
		[DllImportAttribute("user32.dll")]
		public static extern bool ReleaseCapture();
		
		private LogViewerControl.LogViewer logViewer;
		#endregion
		//********************************************
		// events are come to an end
		//********************************************

		//********************************************
		//user defined functions will come here
		//********************************************
		#region "User defined functions"

		public ViewLogs()
		{
			InitializeComponent();
			FileReadWrite objFile = new FileReadWrite();
			objFile.GetLocalandAppDataPath(ref LOCALPATH, ref FILEPATHNAME);
			// When no local path is found, the directory of the running executable is used, with a
			// trailing backslash so file names can be appended directly.
			if (LOCALPATH == "")
			{
				LOCALPATH = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\";
			}
			objUtil = new obrovex.Util(LOCALPATH, FILEPATHNAME);
            
			// ResizeRedraw makes every resize repaint the whole form, so the border drawn in
			// ViewLogs_Paint follows the new size.
			SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint, true);
        }

		private void DrawRoundedRectangle(Graphics gfx, Rectangle Bounds, int CornerRadius, Pen DrawPen, Color FillColor)
        {
            try
            {
				// Shrinks the rectangle on every side by the pen width, rounded up, so the stroke
				// stays inside it; with a 1-pixel pen, (-1, -1, W+1, H+1) becomes (0, 0, W-1,
				// H-1).
				int strokeOffset = Convert.ToInt32(Math.Ceiling(DrawPen.Width));
				Bounds = Rectangle.Inflate(Bounds, -strokeOffset, -strokeOffset);
				DrawPen.EndCap = DrawPen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
				GraphicsPath gfxPath = new GraphicsPath();
				// Four 90-degree arcs, at the top-left, top-right, bottom-right and bottom-left,
				// are joined into one closed outline; CornerRadius is the side of the square each
				// arc is drawn in, so it acts as the corner diameter.
				gfxPath.AddArc(Bounds.X, Bounds.Y, CornerRadius, CornerRadius, 180, 90);
				gfxPath.AddArc(Bounds.X + Bounds.Width - CornerRadius, Bounds.Y, CornerRadius, CornerRadius, 270, 90);
				gfxPath.AddArc(Bounds.X + Bounds.Width - CornerRadius, Bounds.Y + Bounds.Height - CornerRadius, CornerRadius, CornerRadius, 0, 90);
				gfxPath.AddArc(Bounds.X, Bounds.Y + Bounds.Height - CornerRadius, CornerRadius, CornerRadius, 90, 90);
				gfxPath.CloseAllFigures();

				gfx.FillPath(new SolidBrush(FillColor), gfxPath);
				gfx.DrawPath(DrawPen, gfxPath);
			}
            catch (Exception exc) { objUtil.Write_Trace("Error in ViewLogs.DrawRoundedRectangle: " + exc.Message); }
		}
		
        //This event draws the main UI design
		private void ViewLogs_Paint(object sender, PaintEventArgs e)
        {
            try
            {
				Graphics gfx = e.Graphics;
				// The first call draws only the outer outline, since its fill is transparent; the
				// second draws a filled band 4 pixels high at y 40, under the title, which after
				// the pen inset covers rows 41 and 42.
				Rectangle Bounds = new Rectangle(-1, -1, this.Width + 1, this.Height + 1);
				Pen MyPen = new Pen(Color.FromArgb(120, 150, 166));
				Graphics formGraphics = this.CreateGraphics();
				DrawRoundedRectangle(gfx, Bounds, 1, MyPen, Color.Transparent);
				Bounds = new Rectangle(-1, 40, this.Width + 1, 4);
				MyPen = new Pen(Color.FromArgb(146, 192, 222));
				DrawRoundedRectangle(gfx, Bounds, 1, MyPen, Color.FromArgb(146, 192, 222));
				MyPen.Dispose();
				formGraphics.Dispose();
			}
            catch (Exception exc) { objUtil.Write_Trace("Error in ViewLogs.ViewLogs_Paint: " + exc.Message); }
        }
		
        protected override void WndProc(ref Message m)
        {
            try
            {
                // 0x84 is WM_NCHITTEST. LParam holds the screen point, with X in the low word and
                // Y in the high word; casting each to short keeps negative coordinates on monitors
                // left of or above the primary one.
                if (m.Msg == 0x84)
                {
                    // Trap WM_NCHITTEST
                    Point pos = new Point((short)(m.LParam.ToInt64() & 0xffff), (short)((m.LParam.ToInt64() >> 16) & 0xffff));
                    pos = PointToClient(pos);
                    // Corners are tested before edges, so a point within cGrip of two edges
                    // resizes diagonally. With a 625 by 460 client area, the point (620, 455)
                    // passes X >= 617 and Y >= 452 and gets HTBOTTOMRIGHT.
                    if (pos.X >= ClientSize.Width - cGrip && pos.Y >= ClientSize.Height - cGrip)
                    {
                        m.Result = (IntPtr)17; // HTBOTTOMRIGHT
                        return;
                    }
                    if (pos.X >= ClientSize.Width - cGrip && pos.Y <= cGrip)
                    {
                        m.Result = (IntPtr)14;
                        return;
                    } // HTTOPRIGHT
                    if (pos.X <= cGrip && pos.Y <= cGrip)
                    {
                        m.Result = (IntPtr)13;
                        return;
                    } // HTTOPLEFT
                    if (pos.X <= cGrip && pos.Y >= ClientSize.Height - cGrip)
                    {
                        m.Result = (IntPtr)16;
                        return;
                    } // HTBOTTOMLEFT
                    if (pos.X >= ClientSize.Width - cGrip)
                    {
                        m.Result = (IntPtr)11;
                        return;
                    }  // HTRIGHT
                    if (pos.X <= cGrip)
                    {
                        m.Result = (IntPtr)10;
                        return;
                    }  // HTLEFT
                    if (pos.Y <= cGrip)
                    {
                        m.Result = (IntPtr)12;
                        return;
                    }  // HTTOP
                    if (pos.Y >= ClientSize.Height - cGrip)
                    {
                        m.Result = (IntPtr)15;
                        return;
                    }  // HTBOTTOM
                }
                // Any other message, and any hit-test point away from the borders, gets the
                // default handling.
                base.WndProc(ref m);
            }
            catch (Exception exc) { objUtil.Write_Trace("Error in ViewLogs.WndProc: " + exc.Message); }
        }
        
        // This event is used to control the UI movement
		private void ViewLogs_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
				// Releasing the mouse capture first lets the caption message start a move; the
				// form's MouseDown fires only on its background, so clicks on child controls do
				// not drag it.
				ReleaseCapture();
				SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
			}
			catch (Exception exc) { objUtil.Write_Trace("Error in ViewLogs.ViewLogs_MouseDown: " + exc.Message); }
        }

        //This is used to close the UI
		private void pic_Close_Click(object sender, System.EventArgs e)
        {
            try
            {
				Close();
			}
            catch (Exception exc) { objUtil.Write_Trace("Error in ViewLogs.pic_Close_Click: " + exc.Message); }
        }
        
		private void ViewLogs_Load(object sender, EventArgs e)
		{
			try
			{
				// Selecting the first entry and calling the filter handler records that entry in
				// sPrvItem before the viewer's paths and UserName are set; LoadLogs(7) below then
				// loads the one-week range with them in place.
				FilterLogFiles.Text = "the past 1 week";
				FilterLogFiles_SelectedIndexChanged(null, null);
				// Places the form 10 pixels in from the right and bottom edges of the primary
				// screen's working area; for a working area ending at x 1920, the 625-pixel-wide
				// form gets Left 1285.
				this.Left = Screen.PrimaryScreen.WorkingArea.Right - this.Width - 10;
				this.Top = Screen.PrimaryScreen.WorkingArea.Bottom - this.Height - 10;
				logViewer.AppPath = LOCALPATH;
				logViewer.ExePath = FILEPATHNAME;
				logViewer.UserName = UserName;
				logViewer.LoadLogs(7);
			}
			catch (Exception exc) { objUtil.Write_Trace("Error in ViewLogs.ViewLogs_Load: " + exc.Message); }
		}
		
		private void FilterLogFiles_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				int days;
				// Entries 0 to 3 map to 7, 14, 31 and 90 days; no selection (-1) or any other
				// index falls back to 7.
				switch (FilterLogFiles.SelectedIndex)
				{
					case 0:
						days = 7;
						break;
					case 1:
						days = 14;
						break;
					case 2:
						days = 31;
						break;
					case 3:
						days = 90;
						break;
					default:
						days = 7;
						break;
				}
				// Reloads only when the chosen text differs from the range last loaded, so
				// repeated calls for the same entry do not reload the viewer.
				if (FilterLogFiles.Text != sPrvItem)
				{
					logViewer.LoadLogs(days);
					sPrvItem = FilterLogFiles.Text;
				}
			}
			catch (Exception exc) { objUtil.Write_Trace("Error in ViewLogs.FilterLogFiles_SelectedIndexChanged: " + exc.Message); }
		}

		private void treeview_Log_Load(object sender, EventArgs e)
		{
			try
			{
				// Applies the current filter by the same rule, so it reloads only if the selection
				// changed.
				FilterLogFiles_SelectedIndexChanged(sender, e);
			}
			catch (Exception exc) { objUtil.Write_Trace("Error in ViewLogs.treeview_Log_Load: " + exc.Message); }
		}

		private void btnClose_MouseHover(object sender, EventArgs e)
		{
			try
			{
				// Hover shows the hover image, MouseDown shows the pressed image, and MouseUp or
				// MouseLeave restores the normal one.
				this.toolTip1.SetToolTip(this.btnClose, "Close the screen");
				this.btnClose.Image = Properties.Resources.ide_btn_small_ovr;
			}
			catch (Exception exc) { objUtil.Write_Trace("Error in ViewLogs.btnClose_MouseHover: " + exc.Message); }
		}

		private void FilterLogFiles_MouseHover(object sender, EventArgs e)
		{
			try
			{
				this.toolTip1.SetToolTip(this.FilterLogFiles, "Select the options");
			}
			catch (Exception exc) { objUtil.Write_Trace("Error in ViewLogs.FilterLogFiles_MouseHover: " + exc.Message); }
		}

		private void btnClose_MouseLeave(object sender, EventArgs e)
		{
			try
			{
				btnClose.Image = Properties.Resources.ide_btn_small_nor;
			}
			catch (Exception exc) { objUtil.Write_Trace("Error in ViewLogs.btnClose_MouseLeave: " + exc.Message); }
		}

		private void btnClose_MouseDown(object sender, MouseEventArgs e)
		{
			try
			{
				btnClose.Image = Properties.Resources.ide_btn_small_clk;
			}
			catch (Exception exc) { objUtil.Write_Trace("Error in ViewLogs.btnClose_MouseDown: " + exc.Message); }
		}

		private void btnClose_MouseUp(object sender, MouseEventArgs e)
		{
			try
			{
				btnClose.Image = Properties.Resources.ide_btn_small_nor;
			}
			catch (Exception exc) { objUtil.Write_Trace("Error in ViewLogs.btnClose_MouseUp: " + exc.Message); }
		}

		#endregion
		//*********************************************
		//User defined functions ends
		//*********************************************
	}
}
