/*
 * Shows the progress of a scheduled backup in a small borderless window placed near the
 * bottom-right of the primary screen. Callers push updates through UpdateProgressBar with an
 * AttributeDetails record. Until the first update arrives, a one-second timer enabled through
 * EnableDesableTimer sweeps a placeholder value across the bar. The pause button writes a
 * PAUSEBACKUP flag to the INI profile, and the stop button rewrites the first value of
 * scheduleData.txt. The bandwidth slider is reloaded from the profile whenever visibility changes
 * and is written back only when the user drags it, into a section chosen by the auto-pause flag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using LorsaRel.Properties;
using obrovex;

namespace LorsaRel
{
	/// <summary>
	/// Borderless tray window that reports scheduled backup progress. The pause and bandwidth
	/// settings it offers are saved in the INI profile under LOCALPATH + IBCOMMON.
	/// </summary>
	public class frmbkpProgress : Form
	{
		/// <summary>
		/// Non-client left-button-down message that frmbkpProgress_MouseDown sends to start a
		/// window drag.
		/// </summary>
		public const int WM_NCLBUTTONDOWN = 161;

		/// <summary>
		/// Hit-test code passed as wParam with WM_NCLBUTTONDOWN, so the press is handled as if it
		/// landed on a caption.
		/// </summary>
		public const int HT_CAPTION = 2;

		/// <summary>
		/// Static, so every instance shares the placeholder position.
		/// </summary>
		private static double BACKUP_DUMMY_PROGRESS;

		/// <summary>
		/// True while the backup is shown as paused. The click handler flips it, and the hover and
		/// leave handlers read it to choose between pause and resume icons.
		/// </summary>
		public bool bPauseBkp;

		/// <summary>
		/// Created in the constructor from the resolved paths. Tracing, INI reads and writes, and
		/// scheduleData.txt access all go through it.
		/// </summary>
		private Util objUtil;

		/// <summary>
		/// Set by GetLocalandAppDataPath. LOCALPATH + IBCOMMON + "\\" is the folder that holds both
		/// the INI profile and scheduleData.txt.
		/// </summary>
		private string LOCALPATH = "";

		private string FILEPATHNAME = "";

		private string IBCOMMON = "";

		private string IBWINSERVERINI = "";

		/// <summary>
		/// INI file name passed to every profile read and write in this form.
		/// </summary>
		private string IBWINIDRIVEINI = "";

		/// <summary>
		/// Default INI section for PAUSEBACKUP, AUTOPAUSECHECK and BANDWIDTH. Bandwidth goes to the
		/// AUTOPAUSE section instead when auto-pause is on.
		/// </summary>
		private string ELMERAIDRIVE = "";

		private IContainer components;

		private Panel panelBackupProg;

		private Label lblTimeLeft;

		private Label lblTimeElapsed;

		private Label lblProgPerc;

		private Label lblFilePath;

		private Label lblBkpRestProg;

		private Label lblProgressText;

		private BufferedPanel bufPanel_PauseStop;

		private PictureBox pictBkpPauseRes;

		private PictureBox pictBkpstop;

		private ProgressBarControl.ProgressBar progressBarBkp;

		private PictureBox pictBkpHide;

		private System.Windows.Forms.Timer timer_BkpProgress;

		private System.Windows.Forms.ToolTip toolTips;

		private BufferedPanel bufferedPanel1;

		private TrackBar sliderBandwidth;

		private Label lbl_BWPercentage;

		private Label label22;

		private PictureBox pic_AutoPauseHelp;

		private PictureBox pic_BWHelp;

		/// <summary>
		/// Win32 SendMessage, used only to post the caption-drag message for the borderless window.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

		[DllImport("user32.dll")]
		public static extern bool ReleaseCapture();

		public frmbkpProgress()
		{
			InitializeComponent();
			// The resource names are resolved before any handler can run, because each handler
			// builds its profile paths from them.
			IBWINSERVERINI = ResourceDictionary.Resources.GetResource("IBWINSERVERINI");
			IBWINIDRIVEINI = ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI");
			ELMERAIDRIVE = ResourceDictionary.Resources.GetResource("ELMERAIDRIVE");
			IBCOMMON = ResourceDictionary.Resources.GetResource("IBCOMMON");
			// Fills LOCALPATH and FILEPATHNAME by ref. This must run before Util is built from
			// them.
			new FileReadWrite().GetLocalandAppDataPath(ref LOCALPATH, ref FILEPATHNAME);
			objUtil = new Util(LOCALPATH, FILEPATHNAME);
			// Borderless and user-painted. Double buffering avoids flicker, and ResizeRedraw
			// repaints the whole gradient on resize.
			base.FormBorderStyle = FormBorderStyle.None;
			DoubleBuffered = true;
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint, true);
		}

		/// <summary>
		/// Builds one closed path from four corner arcs, fills it, then strokes it with DrawPen.
		/// Errors are traced and swallowed, so a failed paint leaves the background as already
		/// drawn. With the CornerRadius of 1 used by OnPaintBackground, each arc fits a 1x1 box and
		/// the corners look square.
		/// </summary>
		private void DrawRoundedRectangle(Graphics gfx, Rectangle Bounds, int CornerRadius, Pen DrawPen, Color FillColor)
		{
			try
			{
				int nInset = Convert.ToInt32(Math.Ceiling(DrawPen.Width));
				// Shrink by the pen width, rounded up, so the stroke stays inside the given box. A
				// 1.5 px pen insets each side by 2.
				Bounds = Rectangle.Inflate(Bounds, -nInset, -nInset);
				DrawPen.EndCap = (DrawPen.StartCap = LineCap.Round);
				GraphicsPath graphicsPath = new GraphicsPath();
				// The arc's bounding square is CornerRadius wide, so the visible corner radius is
				// half that value. The arcs run clockwise from the top-left corner.
				graphicsPath.AddArc(Bounds.X, Bounds.Y, CornerRadius, CornerRadius, 180f, 90f);
				graphicsPath.AddArc(Bounds.X + Bounds.Width - CornerRadius, Bounds.Y, CornerRadius, CornerRadius, 270f, 90f);
				graphicsPath.AddArc(Bounds.X + Bounds.Width - CornerRadius, Bounds.Y + Bounds.Height - CornerRadius, CornerRadius, CornerRadius, 0f, 90f);
				graphicsPath.AddArc(Bounds.X, Bounds.Y + Bounds.Height - CornerRadius, CornerRadius, CornerRadius, 90f, 90f);
				// Within one figure, GraphicsPath links each arc to the next with a straight
				// segment. Closing the figure adds the last edge from the bottom-left arc back to
				// the first arc.
				graphicsPath.CloseAllFigures();
				// Fill comes before the stroke so the outline is drawn on top of the fill.
				gfx.FillPath(new SolidBrush(FillColor), graphicsPath);
				gfx.DrawPath(DrawPen, graphicsPath);
			}
			catch (Exception ex)
			{
				objUtil.Write_Trace("Error in frmbkpProgress.DrawRoundedRectangle: " + ex.Message);
			}
		}

		/// <summary>
		/// Replaces the default background erase with a top-to-bottom gradient from near-white to
		/// light blue, then draws a one-pixel border. Exceptions are traced and swallowed.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			try
			{
				Rectangle rect = new Rectangle(0, 0, ClientRectangle.Width, ClientRectangle.Height);
				new Rectangle(0, base.Height - 1, base.Width, 1);
				new Rectangle(0, 0, 1, base.Height);
				new Rectangle(0, 0, base.Width, 1);
				new Rectangle(base.Width - 1, 0, 1, base.Height);
				// A zero-size client area (e.g. minimized) cannot back a LinearGradientBrush, so
				// the fill is skipped.
				if (rect.Width > 0 && rect.Height > 0)
				{
					LinearGradientBrush brush = new LinearGradientBrush(rect, Color.FromArgb(byte.MaxValue, 251, 253, 254), Color.FromArgb(byte.MaxValue, 210, 226, 238), LinearGradientMode.Vertical);
					e.Graphics.FillRectangle(brush, rect);
				}
				Graphics graphics = e.Graphics;
				// The box starts at -1 and is one pixel larger. After the 1 px inset in
				// DrawRoundedRectangle it becomes (0, 0, Width-1, Height-1), so the border lands
				// on the outermost rows and columns.
				Rectangle bounds = new Rectangle(-1, -1, base.Width + 1, base.Height + 1);
				Pen drawPen = new Pen(Color.FromArgb(120, 150, 166), 1f);
				Graphics graphics2 = CreateGraphics();
				// The transparent fill leaves the gradient visible under the border.
				DrawRoundedRectangle(graphics, bounds, 1, drawPen, Color.Transparent);
				// The pen is created on each paint, so it is released here.
				drawPen.Dispose();
				graphics2.Dispose();
			}
			catch (Exception ex)
			{
				objUtil.Write_Trace("Error in frmbkpProgress.OnPaintBackground: " + ex.Message);
			}
		}

		/// <summary>
		/// Height of the word-wrapped text at the label's current width, never less than one font
		/// line, plus vertical padding. Returns 0 on any failure.
		/// </summary>
		public int CalcLabelHeight(Label lbl)
		{
			try
			{
				// The width is fixed to the label's client width and the height is unbounded, so
				// MeasureText reports the wrapped height instead of clipping.
				Size proposedSize = new Size(lbl.ClientSize.Width, int.MaxValue);
				proposedSize = TextRenderer.MeasureText(lbl.Text, lbl.Font, proposedSize, TextFormatFlags.WordBreak | TextFormatFlags.TextBoxControl);
				int nHeight = proposedSize.Height;
				// Empty text measures shorter than a line. Raising the result to Font.Height gives
				// an empty label one line of height.
				if (nHeight < lbl.Font.Height)
				{
					nHeight = lbl.Font.Height;
				}
				return nHeight + lbl.Padding.Vertical;
			}
			catch
			{
				return 0;
			}
		}

		/// <summary>
		/// Shows the bar with no overlay text. A value below 100 is kept, so a partly filled bar
		/// continues from where it stopped.
		/// </summary>
		private void BeginProgressBar()
		{
			try
			{
				progressBarBkp.Show();
				progressBarBkp.ProgressText = "";
				// A bar left full by an earlier run restarts from zero.
				if (progressBarBkp.Value >= 100)
				{
					progressBarBkp.Value = 0;
				}
				Thread.Sleep(2);
			}
			catch (Exception ex)
			{
				objUtil.Write_Trace("Error in frmbkpProgress.BeginProgressBar: " + ex.Message);
			}
		}

		/// <summary>
		/// Type "1" gets a Full Backup prefix and "2" an Incremental prefix. Null or any other
		/// value leaves the name unchanged.
		/// </summary>
		private string FormatFileName(string filename, string type)
		{
			try
			{
				if (type != null)
				{
					switch (type)
					{
					case "1":
						return "[Full Backup] " + filename;
					case "2":
						return "[Incremental] " + filename;
					}
				}
				return filename;
			}
			catch (Exception ex)
			{
				objUtil.Write_Trace("Error in frmbkpProgress.FormatFileName: " + ex.Message);
				// On failure the caller gets an empty string, so the file label in
				// UpdateProgressBar goes blank.
				return "";
			}
		}

		/// <summary>
		/// Divides by 1024 while at least 1024 remains, e.g. 1536 gives "1.50 KB" and 500 gives
		/// "500.00 B". Negative sizes stay in bytes. At 1024 TB or more the index runs past the
		/// unit table, and the catch returns an empty string.
		/// </summary>
		public string FormatSize(double bytes)
		{
			string[] units = new string[5] { "B", "KB", "MB", "GB", "TB" };
			double size = bytes;
			try
			{
				int nUnit = 0;
				// The quotient is truncated to int before the test. So 1023.9 stays in B, and
				// exactly 1024 moves to KB as "1.00 KB".
				while ((int)(bytes / 1024.0) > 0)
				{
					// size always holds the latest quotient. For 5242880 the loop runs twice
					// (5120, then 5) and ends on "5.00 MB".
					size = bytes / 1024.0;
					nUnit++;
					bytes /= 1024.0;
				}
				// Two decimals in the current culture's number format, so the separator follows
				// the user's locale.
				return $"{size:0.00} {units[nUnit]}";
			}
			catch (Exception ex)
			{
				objUtil.Write_Trace("Error in frmbkpProgress.FormatSize: " + ex.Message);
				return "";
			}
		}

		/// <summary>
		/// Writes the file label directly. The next UpdateProgressBar call overwrites it.
		/// </summary>
		public void SetDesc(string strDesc)
		{
			try
			{
				lblFilePath.Text = strDesc;
			}
			catch (Exception ex)
			{
				objUtil.Write_Trace("Error in frmbkpProgress.SetDesc: " + ex.Message);
			}
		}

		/// <summary>
		/// Applies one progress record to the bar and labels. If any conversion throws, for example
		/// on a non-numeric fTotpercentage, the catch skips every later label assignment, so part
		/// of the display can stay stale.
		/// </summary>
		public void UpdateProgressBar(AttributeDetails outAttrib)
		{
			try
			{
				// The first real update stops the placeholder animation and clears the bar before
				// showing actual progress.
				if (timer_BkpProgress.Enabled)
				{
					progressBarBkp.Value = 0;
					timer_BkpProgress.Enabled = false;
				}
				// The bar takes the percentage truncated toward zero (45.8 shows as 45). The label
				// shows the text as received.
				progressBarBkp.Value = (int)Convert.ToDouble(outAttrib.fTotpercentage);
				lblProgPerc.Text = outAttrib.fTotpercentage + "%";
				lblTimeElapsed.Text = "Time Elapsed: " + outAttrib.fTotelapse;
				lblTimeLeft.Text = "Estimated Time: " + outAttrib.fTotleft;
				progressBarBkp.ProgressText = "";
				objUtil.ConvertToType("Double", outAttrib.fCumSize);
				// Builds "<cumulative> out of <fTottrfrate> (<fTrfrate>)". The first two are
				// reformatted through FormatSize and the rate is shown as received. For example,
				// 1536 and 1048576 give "1.50 KB out of 1.00 MB".
				lblProgressText.Text = FormatSize(double.Parse(objUtil.ConvertToType("Double", outAttrib.fCumSize))) + " out of " + FormatSize(double.Parse(objUtil.ConvertToType("Double", outAttrib.fTottrfrate))) + "       (" + outAttrib.fTrfrate + ")";
				// The file size is appended in brackets before the type prefix is added. fName
				// "a.doc", fSize 2048 and fType "2" give "[Incremental] a.doc    [2.00 KB]".
				string str = outAttrib.fName + "    [" + FormatSize(Convert.ToDouble(outAttrib.fSize)) + "]";
				lblFilePath.Text = FormatFileName(str, outAttrib.fType);
			}
			catch (Exception ex)
			{
				objUtil.Write_Trace("Error in frmbkpProgress.UpdateProgressBar: " + ex.Message);
			}
		}

		/// <summary>
		/// Stopping is requested only by rewriting scheduleData.txt after confirmation. The bar,
		/// labels and timer are left as they are.
		/// </summary>
		private void pictBkpstop_Click(object sender, EventArgs e)
		{
			MessageBoxForm messageBoxForm = new MessageBoxForm();
			string freadcontent = "";
			try
			{
				// Nothing is written unless the user confirms with Yes.
				messageBoxForm.SetMessage("Are you sure you wish to stop the scheduled backup operation.", "YesNo");
				if (messageBoxForm.ShowDialog() == DialogResult.Yes)
				{
					if (File.Exists(LOCALPATH + IBCOMMON + "\\scheduleData.txt"))
					{
						// Only the first line of the file is read, and its trimmed value decides
						// whether the stop marker is written.
						objUtil.Read_File_Line(LOCALPATH + IBCOMMON + "\\", "scheduleData.txt", ref freadcontent);
						// Only a value of exactly 1 is replaced with 2. Any other value is left as
						// is and traced.
						if (freadcontent.Trim() == "1")
						{
							objUtil.WriteFirstBit("scheduleData.txt", "2");
						}
						else
						{
							objUtil.Write_Trace("Not in progress" + LOCALPATH + IBCOMMON + "\\scheduleData.txt");
						}
						((Preferences)Application.OpenForms["Preferences"]).NullifyBallon();
					}
					else
					{
						// A missing schedule file is traced, and nothing else happens.
						objUtil.Write_Trace("File Not found" + LOCALPATH + IBCOMMON + "\\scheduleData.txt");
					}
				}
			}
			catch (Exception ex)
			{
				objUtil.Write_Trace("Error in frmbkpProgress.pictBkpstop_Click: " + ex.Message);
			}
		}

		/// <summary>
		/// The flag flips before the profile write, so the hover and leave handlers choose icons
		/// from the new state on the next mouse move.
		/// </summary>
		private void pictBkpPauseRes_Click(object sender, EventArgs e)
		{
			try
			{
				if (bPauseBkp)
				{
					bPauseBkp = false;
					// PAUSEBACKUP is stored as "1" paused or "0" running. The icon shows the
					// action the next click takes.
					objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "PAUSEBACKUP", "0");
					pictBkpPauseRes.Image = Resources.ide_main_ico_pause;
				}
				else
				{
					bPauseBkp = true;
					objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "PAUSEBACKUP", "1");
					pictBkpPauseRes.Image = Resources.ide_main_ico_resume;
				}
			}
			catch (Exception ex)
			{
				objUtil.Write_Trace("Error in frmbkpProgress.pictBkpPauseRes_Click: " + ex.Message);
			}
		}

		/// <summary>
		/// Hide keeps the form alive for later updates. It raises VisibleChanged, which reloads the
		/// bandwidth slider from the profile.
		/// </summary>
		private void pictBkpHide_Click(object sender, EventArgs e)
		{
			try
			{
				Hide();
			}
			catch (Exception ex)
			{
				objUtil.Write_Trace("Error in frmbkpProgress.pictBkpHide_Click: " + ex.Message);
			}
		}

		private void frmbkpProgress_MouseDown(object sender, MouseEventArgs e)
		{
			try
			{
				ReleaseCapture();
				// Releasing mouse capture first lets Windows treat the press as a title-bar drag,
				// so the borderless window can be moved. The panel is wired to this handler too,
				// so dragging also works over the panel.
				SendMessage(Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
			}
			catch (Exception ex)
			{
				objUtil.Write_Trace("Error in frmbkpProgress.frmbkpProgress_MouseDown: " + ex.Message);
			}
		}

		/// <summary>
		/// Load fires only on the first show. A position changed by dragging is therefore kept
		/// across later Hide and Show calls.
		/// </summary>
		private void frmbkpProgress_Load(object sender, EventArgs e)
		{
			try
			{
				// Bottom-right of the primary screen's working area, 10 px in from both edges, so
				// it sits clear of the taskbar.
				base.Left = Screen.PrimaryScreen.WorkingArea.Right - base.Width - 10;
				base.Top = Screen.PrimaryScreen.WorkingArea.Bottom - base.Height - 10;
			}
			catch (Exception ex)
			{
				objUtil.Write_Trace("Error in frmbkpProgress.frmbkpProgress_Load: " + ex.Message);
			}
		}

		private void timer_BkpProgress_Tick(object sender, EventArgs e)
		{
			try
			{
				progressBarBkp.ProgressText = "";
				// Placeholder animation: one step per 1000 ms tick, wrapping after 100, so one
				// full sweep takes about 100 seconds.
				if (progressBarBkp.Value >= 100)
				{
					progressBarBkp.Value = 0;
					// The shared counter resets together with the bar, so the next tick starts
					// again at 1.
					BACKUP_DUMMY_PROGRESS = 0.0;
				}
				BACKUP_DUMMY_PROGRESS += 1.0;
				// UpdateProgressBar zeroes the bar but not this counter. If the timer is enabled
				// again later, the bar jumps back to the old count on the first tick.
				progressBarBkp.Value = (int)BACKUP_DUMMY_PROGRESS;
			}
			catch (Exception ex)
			{
				objUtil.Write_Trace("Error in frmbkpProgress.timer_BkpProgress_Tick: " + ex.Message);
			}
		}

		/// <summary>
		/// Same effect as SetDesc. On failure it also blanks the heading label lblBkpRestProg.
		/// </summary>
		public void SetLablebox(string strLableText)
		{
			try
			{
				lblFilePath.Text = strLableText;
			}
			catch (Exception ex)
			{
				objUtil.Write_Trace("Error in frmbkpProgress.SetLablebox: " + ex.Message);
				lblBkpRestProg.Text = "";
			}
		}

		/// <summary>
		/// Starts or stops the placeholder sweep. UpdateProgressBar also turns the timer off on its
		/// first call.
		/// </summary>
		public void EnableDesableTimer(bool bEnable)
		{
			try
			{
				timer_BkpProgress.Enabled = bEnable;
			}
			catch (Exception ex)
			{
				objUtil.Write_Trace("Error in frmbkpProgress.EnableDesableTimer: " + ex.Message);
				timer_BkpProgress.Enabled = false;
			}
		}

		/// <summary>
		/// Returns false if any assignment throws, and assignments made before the failure stay
		/// applied.
		/// </summary>
		public bool SetResetBkpProgressctl(bool bVisible)
		{
			try
			{
				lblProgPerc.Visible = bVisible;
				lblTimeElapsed.Visible = bVisible;
				lblTimeLeft.Visible = bVisible;
				pictBkpPauseRes.Visible = bVisible;
				lblProgressText.Visible = bVisible;
				// The stop button stays visible whatever bVisible is. DoEvents repaints the change
				// immediately.
				pictBkpstop.Visible = true;
				Application.DoEvents();
				return true;
			}
			catch (Exception ex)
			{
				objUtil.Write_Trace("Error in frmbkpProgress.SetResetBkpProgressctl: " + ex.Message);
				return false;
			}
		}

		/// <summary>
		/// Unlike UpdateProgressBar, this leaves the placeholder timer running, so the next tick
		/// replaces this value with the counter.
		/// </summary>
		public void SetProgressBarValue(int nValue)
		{
			try
			{
				progressBarBkp.Value = nValue;
			}
			catch (Exception ex)
			{
				objUtil.Write_Trace("Error in frmbkpProgress.SetProgressBarValue: " + ex.Message);
			}
		}

		/// <summary>
		/// Shows the hover variant of the icon for the action the next click would take, and
		/// refreshes the tooltip to match.
		/// </summary>
		private void pictBkpPauseRes_MouseHover(object sender, EventArgs e)
		{
			try
			{
				if (bPauseBkp)
				{
					pictBkpPauseRes.Image = Resources.ide_ico_resume_ovr;
					toolTips.SetToolTip(pictBkpPauseRes, "Resume the scheduled backup");
				}
				else
				{
					pictBkpPauseRes.Image = Resources.ide_ico_pause_ovr;
					toolTips.SetToolTip(pictBkpPauseRes, "Pause the scheduled backup");
				}
			}
			catch (Exception ex)
			{
				objUtil.Write_Trace("Error in frmbkpProgress.pictBkpPauseRes_MouseHover: " + ex.Message);
			}
		}

		private void pictBkpHide_MouseHover(object sender, EventArgs e)
		{
			try
			{
				toolTips.SetToolTip(pictBkpHide, "Hide/Close the Progress");
			}
			catch (Exception ex)
			{
				objUtil.Write_Trace("Error in frmbkpProgress.pictBkpHide_MouseHover: " + ex.Message);
			}
		}

		private void pictBkpstop_MouseHover(object sender, EventArgs e)
		{
			try
			{
				pictBkpstop.Image = Resources.ide_ico_stop_ovr;
				toolTips.SetToolTip(pictBkpstop, "Stop the scheduled backup");
			}
			catch (Exception ex)
			{
				objUtil.Write_Trace("Error in frmbkpProgress.pictBkpstop_MouseHover: " + ex.Message);
			}
		}

		/// <summary>
		/// Sets the icon and tooltip from the caller's value only. bPauseBkp is unchanged, so the
		/// next click, hover or leave still follows the flag.
		/// </summary>
		public void SetRestPauseStatus(bool bPause)
		{
			try
			{
				if (bPause)
				{
					pictBkpPauseRes.Image = Resources.ide_main_ico_resume;
					toolTips.SetToolTip(pictBkpPauseRes, "Resume the scheduled backup");
				}
				else
				{
					pictBkpPauseRes.Image = Resources.ide_main_ico_pause;
					toolTips.SetToolTip(pictBkpPauseRes, "Pause the scheduled backup");
				}
			}
			catch (Exception ex)
			{
				objUtil.Write_Trace("Error in frmbkpProgress.SetRestPauseStatus: " + ex.Message);
			}
		}

		/// <summary>
		/// Leaving the stop icon restores its normal image. MouseDown and MouseUp swap the pressed
		/// and normal images.
		/// </summary>
		private void pictBkpstop_MouseLeave(object sender, EventArgs e)
		{
			try
			{
				pictBkpstop.Image = Resources.ide_ico_stop_nor;
			}
			catch (Exception ex)
			{
				objUtil.Write_Trace("Error in frmbkpProgress.pictBkpstop_MouseLeave: " + ex.Message);
			}
		}

		private void pictBkpstop_MouseDown(object sender, MouseEventArgs e)
		{
			try
			{
				pictBkpstop.Image = Resources.ide_ico_stop_clk;
			}
			catch (Exception ex)
			{
				objUtil.Write_Trace("Error in frmbkpProgress.pictBkpstop_MouseDown: " + ex.Message);
			}
		}

		private void pictBkpstop_MouseUp(object sender, MouseEventArgs e)
		{
			try
			{
				pictBkpstop.Image = Resources.ide_ico_stop_nor;
			}
			catch (Exception ex)
			{
				objUtil.Write_Trace("Error in frmbkpProgress.pictBkpstop_MouseUp: " + ex.Message);
			}
		}

		/// <summary>
		/// Restores the non-hover icon that matches bPauseBkp, undoing the hover image.
		/// </summary>
		private void pictBkpPauseRes_MouseLeave(object sender, EventArgs e)
		{
			try
			{
				if (bPauseBkp)
				{
					pictBkpPauseRes.Image = Resources.ide_ico_resume_nor;
				}
				else
				{
					pictBkpPauseRes.Image = Resources.ide_ico_pause_nor;
				}
			}
			catch (Exception ex)
			{
				objUtil.Write_Trace("Error in frmbkpProgress.pictBkpPauseRes_MouseLeave: " + ex.Message);
			}
		}

		private void sliderBandwidth_Scroll(object sender, EventArgs e)
		{
			string freadcontent = "";
			try
			{
				// The label is updated before the profile read, so it follows the thumb even when
				// the read fails.
				lbl_BWPercentage.Text = sliderBandwidth.Value + "%";
				objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "AUTOPAUSECHECK", ref freadcontent);
				// The trimmed value is compared here. sliderBandwidth_ValueChanged compares the
				// untrimmed value, so a stored "1 " counts as on here only.
				if (freadcontent.Trim() == "1")
				{
					// With auto-pause checked, the bandwidth goes to the AUTOPAUSE section instead
					// of the ELMERAIDRIVE section. Scroll is raised only by user moves, so
					// programmatic Value changes never write here.
					objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, "AUTOPAUSE", "BANDWIDTH", sliderBandwidth.Value.ToString());
				}
				else
				{
					objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "BANDWIDTH", sliderBandwidth.Value.ToString());
				}
			}
			catch (Exception ex)
			{
				objUtil.Write_Trace("Error in Preference sliderBandwidth_Scroll: " + ex.Message);
			}
		}

		private void frmbkpProgress_VisibleChanged(object sender, EventArgs e)
		{
			string freadcontent = "";
			try
			{
				// Reloaded on every show or hide from the ELMERAIDRIVE section. Empty means 100%.
				// A value outside 1..100 makes the slider throw after the label was already set,
				// so the two can differ.
				objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "BANDWIDTH", ref freadcontent);
				if (freadcontent != "")
				{
					lbl_BWPercentage.Text = freadcontent + "%";
					// Setting Value raises sliderBandwidth_ValueChanged, which refreshes the
					// auto-pause warning icon. If the stored value equals the current position, no
					// event fires.
					sliderBandwidth.Value = short.Parse(objUtil.ConvertToType("int16", freadcontent));
				}
				else
				{
					lbl_BWPercentage.Text = "100%";
					// When the slider already sits at 100, this assignment raises no ValueChanged,
					// so the warning icon is not rechecked.
					sliderBandwidth.Value = 100;
				}
			}
			catch (Exception ex)
			{
				objUtil.Write_Trace("Error in Prefernce frmbkpProgress_VisibleChanged: " + ex.Message);
			}
		}

		/// <summary>
		/// A programmatic set, so Scroll does not fire and nothing is written to the profile, while
		/// ValueChanged still rechecks the warning icon. For example, "55" gives slider 55 and
		/// label "55%", and "abc" changes neither.
		/// </summary>
		public void SetBWValue(string nValue)
		{
			try
			{
				// Conversion and range errors throw before the label changes, so the label never
				// shows a value the slider rejected.
				sliderBandwidth.Value = Convert.ToInt32(nValue);
				lbl_BWPercentage.Text = nValue + "%";
			}
			catch (Exception ex)
			{
				objUtil.Write_Trace("Error in frmbkpProgress.SetBWValue: " + ex.Message);
			}
		}

		/// <summary>
		/// ValueChanged fires for both user and programmatic changes. The warning icon shows when
		/// auto-pause is on and either auto-pause value is 90 or below. It is hidden only when both
		/// exceed 90.
		/// </summary>
		private void sliderBandwidth_ValueChanged(object sender, EventArgs e)
		{
			string freadcontent = "";
			string freadcontent2 = "";
			string freadcontent3 = "";
			try
			{
				objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "AUTOPAUSECHECK", ref freadcontent);
				if (freadcontent == "1")
				{
					objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, "AUTOPAUSE", "BANDWIDTH", ref freadcontent2);
					objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, "AUTOPAUSE", "BANDWIDTHPAUSE", ref freadcontent3);
					// The decision uses the two stored AUTOPAUSE values, not the slider position.
					// BANDWIDTH 95 with BANDWIDTHPAUSE 80 shows the icon. An empty or unparsable
					// value throws, and the icon keeps its previous state.
					int nBandwidth = short.Parse(objUtil.ConvertToType("int16", freadcontent2));
					int nBandwidthPause = short.Parse(objUtil.ConvertToType("int16", freadcontent3));
					if (nBandwidth > 90 && nBandwidthPause > 90)
					{
						pic_AutoPauseHelp.Hide();
					}
					else
					{
						pic_AutoPauseHelp.Show();
					}
				}
				else
				{
					pic_AutoPauseHelp.Hide();
				}
			}
			catch (Exception ex)
			{
				objUtil.Write_Trace("Error in Preference sliderBandwidth_ValueChanged: " + ex.Message);
			}
		}

		private void pic_BWHelp_Click(object sender, EventArgs e)
		{
			// The tooltip is registered on click, so it shows on later hovers.
			toolTips.SetToolTip(pic_BWHelp, "Regulates the amount of bandwidth usage during backup operation.");
			Thread.Sleep(1);
		}

		/// <summary>
		/// Same click-to-register pattern as pic_BWHelp_Click, for the auto-pause warning icon.
		/// </summary>
		private void pic_AutoPauseHelp_Click(object sender, EventArgs e)
		{
			toolTips.SetToolTip(pic_AutoPauseHelp, "You have selected Auto-Pause. This means backups \nmay be very slow during user activity.");
			Thread.Sleep(1);
		}

		/// <summary>
		/// components owns the timer and tooltip, so disposing the form also disposes them and
		/// stops the placeholder sweep.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout: a 439x230 client area holding one panel, a 1000 ms timer, a slider
		/// limited to 1..100 and starting at 100, and an auto-pause warning icon that starts
		/// hidden. MouseDown on both the form and the main panel is routed to the drag handler.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LorsaRel.frmbkpProgress));
			this.panelBackupProg = new System.Windows.Forms.Panel();
			this.bufferedPanel1 = new BufferedPanel();
			this.pic_AutoPauseHelp = new System.Windows.Forms.PictureBox();
			this.pic_BWHelp = new System.Windows.Forms.PictureBox();
			this.sliderBandwidth = new System.Windows.Forms.TrackBar();
			this.lbl_BWPercentage = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.lblProgressText = new System.Windows.Forms.Label();
			this.bufPanel_PauseStop = new BufferedPanel();
			this.pictBkpPauseRes = new System.Windows.Forms.PictureBox();
			this.pictBkpstop = new System.Windows.Forms.PictureBox();
			this.progressBarBkp = new ProgressBarControl.ProgressBar();
			this.pictBkpHide = new System.Windows.Forms.PictureBox();
			this.lblTimeLeft = new System.Windows.Forms.Label();
			this.lblTimeElapsed = new System.Windows.Forms.Label();
			this.lblProgPerc = new System.Windows.Forms.Label();
			this.lblFilePath = new System.Windows.Forms.Label();
			this.lblBkpRestProg = new System.Windows.Forms.Label();
			this.timer_BkpProgress = new System.Windows.Forms.Timer(this.components);
			this.toolTips = new System.Windows.Forms.ToolTip(this.components);
			this.panelBackupProg.SuspendLayout();
			this.bufferedPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.pic_AutoPauseHelp).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.pic_BWHelp).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.sliderBandwidth).BeginInit();
			this.bufPanel_PauseStop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.pictBkpPauseRes).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.pictBkpstop).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.pictBkpHide).BeginInit();
			base.SuspendLayout();
			this.panelBackupProg.BackColor = System.Drawing.Color.Transparent;
			this.panelBackupProg.Controls.Add(this.bufferedPanel1);
			this.panelBackupProg.Controls.Add(this.lblProgressText);
			this.panelBackupProg.Controls.Add(this.bufPanel_PauseStop);
			this.panelBackupProg.Controls.Add(this.progressBarBkp);
			this.panelBackupProg.Controls.Add(this.pictBkpHide);
			this.panelBackupProg.Controls.Add(this.lblTimeLeft);
			this.panelBackupProg.Controls.Add(this.lblTimeElapsed);
			this.panelBackupProg.Controls.Add(this.lblProgPerc);
			this.panelBackupProg.Controls.Add(this.lblFilePath);
			this.panelBackupProg.Controls.Add(this.lblBkpRestProg);
			this.panelBackupProg.Location = new System.Drawing.Point(4, 5);
			this.panelBackupProg.Name = "panelBackupProg";
			this.panelBackupProg.Size = new System.Drawing.Size(432, 223);
			this.panelBackupProg.TabIndex = 30;
			this.panelBackupProg.MouseDown += new System.Windows.Forms.MouseEventHandler(frmbkpProgress_MouseDown);
			this.bufferedPanel1.Controls.Add(this.pic_AutoPauseHelp);
			this.bufferedPanel1.Controls.Add(this.pic_BWHelp);
			this.bufferedPanel1.Controls.Add(this.sliderBandwidth);
			this.bufferedPanel1.Controls.Add(this.lbl_BWPercentage);
			this.bufferedPanel1.Controls.Add(this.label22);
			this.bufferedPanel1.Location = new System.Drawing.Point(49, 162);
			this.bufferedPanel1.Name = "bufferedPanel1";
			this.bufferedPanel1.Size = new System.Drawing.Size(327, 27);
			this.bufferedPanel1.TabIndex = 53;
			this.pic_AutoPauseHelp.Image = LorsaRel.Properties.Resources.ide_ico_alert12;
			this.pic_AutoPauseHelp.Location = new System.Drawing.Point(307, 7);
			this.pic_AutoPauseHelp.Name = "pic_AutoPauseHelp";
			this.pic_AutoPauseHelp.Size = new System.Drawing.Size(12, 12);
			this.pic_AutoPauseHelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pic_AutoPauseHelp.TabIndex = 59;
			this.pic_AutoPauseHelp.TabStop = false;
			this.pic_AutoPauseHelp.Visible = false;
			this.pic_AutoPauseHelp.Click += new System.EventHandler(pic_AutoPauseHelp_Click);
			this.pic_BWHelp.Image = LorsaRel.Properties.Resources.ide_help12_1;
			this.pic_BWHelp.Location = new System.Drawing.Point(289, 7);
			this.pic_BWHelp.Name = "pic_BWHelp";
			this.pic_BWHelp.Size = new System.Drawing.Size(12, 12);
			this.pic_BWHelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pic_BWHelp.TabIndex = 58;
			this.pic_BWHelp.TabStop = false;
			this.pic_BWHelp.Click += new System.EventHandler(pic_BWHelp_Click);
			this.sliderBandwidth.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.sliderBandwidth.AutoSize = false;
			this.sliderBandwidth.BackColor = System.Drawing.Color.FromArgb(220, 233, 242);
			this.sliderBandwidth.Location = new System.Drawing.Point(118, -1);
			this.sliderBandwidth.Maximum = 100;
			this.sliderBandwidth.Minimum = 1;
			this.sliderBandwidth.Name = "sliderBandwidth";
			this.sliderBandwidth.Size = new System.Drawing.Size(122, 22);
			this.sliderBandwidth.TabIndex = 56;
			this.sliderBandwidth.TickStyle = System.Windows.Forms.TickStyle.None;
			this.sliderBandwidth.Value = 100;
			this.sliderBandwidth.ValueChanged += new System.EventHandler(sliderBandwidth_ValueChanged);
			this.sliderBandwidth.Scroll += new System.EventHandler(sliderBandwidth_Scroll);
			this.lbl_BWPercentage.AutoSize = true;
			this.lbl_BWPercentage.Location = new System.Drawing.Point(246, 5);
			this.lbl_BWPercentage.Name = "lbl_BWPercentage";
			this.lbl_BWPercentage.Size = new System.Drawing.Size(39, 15);
			this.lbl_BWPercentage.TabIndex = 55;
			this.lbl_BWPercentage.Text = "100%";
			this.label22.AutoSize = true;
			this.label22.Font = new System.Drawing.Font(LorsaRel.Program.strFontName, 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
			this.label22.Location = new System.Drawing.Point(4, 4);
			this.label22.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(108, 15);
			this.label22.TabIndex = 54;
			this.label22.Text = "Bandwidth Usage:";
			this.lblProgressText.Font = new System.Drawing.Font(LorsaRel.Program.strFontName, 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
			this.lblProgressText.Location = new System.Drawing.Point(53, 130);
			this.lblProgressText.Name = "lblProgressText";
			this.lblProgressText.Size = new System.Drawing.Size(301, 17);
			this.lblProgressText.TabIndex = 14;
			this.lblProgressText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.bufPanel_PauseStop.BackColor = System.Drawing.Color.Transparent;
			this.bufPanel_PauseStop.Controls.Add(this.pictBkpPauseRes);
			this.bufPanel_PauseStop.Controls.Add(this.pictBkpstop);
			this.bufPanel_PauseStop.Location = new System.Drawing.Point(362, 95);
			this.bufPanel_PauseStop.Name = "bufPanel_PauseStop";
			this.bufPanel_PauseStop.Size = new System.Drawing.Size(52, 28);
			this.bufPanel_PauseStop.TabIndex = 13;
			this.pictBkpPauseRes.Image = LorsaRel.Properties.Resources.ide_main_ico_pause;
			this.pictBkpPauseRes.Location = new System.Drawing.Point(4, 5);
			this.pictBkpPauseRes.Name = "pictBkpPauseRes";
			this.pictBkpPauseRes.Size = new System.Drawing.Size(18, 18);
			this.pictBkpPauseRes.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictBkpPauseRes.TabIndex = 13;
			this.pictBkpPauseRes.TabStop = false;
			this.pictBkpPauseRes.MouseLeave += new System.EventHandler(pictBkpPauseRes_MouseLeave);
			this.pictBkpPauseRes.Click += new System.EventHandler(pictBkpPauseRes_Click);
			this.pictBkpPauseRes.MouseHover += new System.EventHandler(pictBkpPauseRes_MouseHover);
			this.pictBkpstop.Image = LorsaRel.Properties.Resources.ide_main_ico_stop;
			this.pictBkpstop.Location = new System.Drawing.Point(28, 5);
			this.pictBkpstop.Name = "pictBkpstop";
			this.pictBkpstop.Size = new System.Drawing.Size(18, 18);
			this.pictBkpstop.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictBkpstop.TabIndex = 14;
			this.pictBkpstop.TabStop = false;
			this.pictBkpstop.MouseLeave += new System.EventHandler(pictBkpstop_MouseLeave);
			this.pictBkpstop.Click += new System.EventHandler(pictBkpstop_Click);
			this.pictBkpstop.MouseDown += new System.Windows.Forms.MouseEventHandler(pictBkpstop_MouseDown);
			this.pictBkpstop.MouseHover += new System.EventHandler(pictBkpstop_MouseHover);
			this.pictBkpstop.MouseUp += new System.Windows.Forms.MouseEventHandler(pictBkpstop_MouseUp);
			this.progressBarBkp.BackColor = System.Drawing.Color.Transparent;
			this.progressBarBkp.Font = new System.Drawing.Font(LorsaRel.Program.strFontName, 11f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
			this.progressBarBkp.Location = new System.Drawing.Point(53, 101);
			this.progressBarBkp.Name = "progressBarBkp";
			this.progressBarBkp.ProgressTextLocation = new System.Drawing.Point(0, 0);
			this.progressBarBkp.RedEnd = false;
			this.progressBarBkp.Size = new System.Drawing.Size(301, 19);
			this.progressBarBkp.TabIndex = 10;
			this.pictBkpHide.BackColor = System.Drawing.Color.Transparent;
			this.pictBkpHide.Image = LorsaRel.Properties.Resources.ide_pic_Close;
			this.pictBkpHide.Location = new System.Drawing.Point(417, 4);
			this.pictBkpHide.Name = "pictBkpHide";
			this.pictBkpHide.Size = new System.Drawing.Size(9, 10);
			this.pictBkpHide.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictBkpHide.TabIndex = 9;
			this.pictBkpHide.TabStop = false;
			this.pictBkpHide.Click += new System.EventHandler(pictBkpHide_Click);
			this.pictBkpHide.MouseHover += new System.EventHandler(pictBkpHide_MouseHover);
			this.lblTimeLeft.AutoSize = true;
			this.lblTimeLeft.Font = new System.Drawing.Font(LorsaRel.Program.strFontName, 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
			this.lblTimeLeft.Location = new System.Drawing.Point(266, 193);
			this.lblTimeLeft.Name = "lblTimeLeft";
			this.lblTimeLeft.Size = new System.Drawing.Size(148, 15);
			this.lblTimeLeft.TabIndex = 4;
			this.lblTimeLeft.Text = "Estimated Time: 00:00:15";
			this.lblTimeElapsed.AutoSize = true;
			this.lblTimeElapsed.Font = new System.Drawing.Font(LorsaRel.Program.strFontName, 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
			this.lblTimeElapsed.Location = new System.Drawing.Point(15, 193);
			this.lblTimeElapsed.Name = "lblTimeElapsed";
			this.lblTimeElapsed.Size = new System.Drawing.Size(138, 15);
			this.lblTimeElapsed.TabIndex = 3;
			this.lblTimeElapsed.Text = "Time Elapsed: 00:00:15";
			this.lblProgPerc.AutoSize = true;
			this.lblProgPerc.Font = new System.Drawing.Font(LorsaRel.Program.strFontName, 14f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, 0);
			this.lblProgPerc.Location = new System.Drawing.Point(15, 102);
			this.lblProgPerc.Name = "lblProgPerc";
			this.lblProgPerc.Size = new System.Drawing.Size(30, 16);
			this.lblProgPerc.TabIndex = 2;
			this.lblProgPerc.Text = "0 %";
			this.lblFilePath.BackColor = System.Drawing.Color.Transparent;
			this.lblFilePath.Font = new System.Drawing.Font(LorsaRel.Program.strFontName, 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblFilePath.Location = new System.Drawing.Point(19, 41);
			this.lblFilePath.Name = "lblFilePath";
			this.lblFilePath.Size = new System.Drawing.Size(394, 45);
			this.lblFilePath.TabIndex = 1;
			this.lblBkpRestProg.AutoSize = true;
			this.lblBkpRestProg.Font = new System.Drawing.Font(LorsaRel.Program.strFontName, 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, 0);
			this.lblBkpRestProg.Location = new System.Drawing.Point(13, 9);
			this.lblBkpRestProg.Name = "lblBkpRestProg";
			this.lblBkpRestProg.Size = new System.Drawing.Size(147, 15);
			this.lblBkpRestProg.TabIndex = 0;
			this.lblBkpRestProg.Text = "BriveDor - Backup progress";
			this.timer_BkpProgress.Interval = 1000;
			this.toolTips.ShowAlways = true;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			base.ClientSize = new System.Drawing.Size(439, 230);
			base.ControlBox = false;
			base.Controls.Add(this.panelBackupProg);
			this.Font = new System.Drawing.Font(LorsaRel.Program.strFontName, 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			base.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "frmbkpProgress";
			base.ShowInTaskbar = false;
			this.Text = "Backup Progress";
			base.Load += new System.EventHandler(frmbkpProgress_Load);
			base.VisibleChanged += new System.EventHandler(frmbkpProgress_VisibleChanged);
			base.MouseDown += new System.Windows.Forms.MouseEventHandler(frmbkpProgress_MouseDown);
			this.panelBackupProg.ResumeLayout(false);
			this.panelBackupProg.PerformLayout();
			this.bufferedPanel1.ResumeLayout(false);
			this.bufferedPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.pic_AutoPauseHelp).EndInit();
			((System.ComponentModel.ISupportInitialize)this.pic_BWHelp).EndInit();
			((System.ComponentModel.ISupportInitialize)this.sliderBandwidth).EndInit();
			this.bufPanel_PauseStop.ResumeLayout(false);
			this.bufPanel_PauseStop.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.pictBkpPauseRes).EndInit();
			((System.ComponentModel.ISupportInitialize)this.pictBkpstop).EndInit();
			((System.ComponentModel.ISupportInitialize)this.pictBkpHide).EndInit();
			base.ResumeLayout(false);
		}
	}
}
