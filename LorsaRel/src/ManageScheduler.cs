/*
 * A borderless window that hosts the scheduler control listing scheduled jobs. The constructor
 * reads resource keys, resolves the local paths, reads the user name from the profile and hands
 * these to the control. While the window is visible, a timer polls scheduleData.txt and rebuilds
 * the job list when the value read is "1"; hiding the window stops the polling. Because there is
 * no system border, the form paints its own gradient background and borders, and lets itself be
 * dragged by any mouse press on its surface.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using LorsaRel.Properties;
using obrovex;
using SchControl = SchedulerControl.SchControl;
using System.IO;

namespace LorsaRel
{
    public partial class ManageScheduler : Form
    {
        [DllImport("user32.dll")]
        public static extern int SendMessage(System.IntPtr hWnd, int Msg, int wParam, int lParam);

        /// <summary>
        /// Together these make Windows treat a press as a left click on the title bar, which starts
        /// a native window move.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xa1;
        public const int HT_CAPTION = 0x2;

        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        /// <summary>
        /// Filled in by the constructor; LOCALPATH and FILEPATHNAME are set by reference through
        /// GetLocalandAppDataPath.
        /// </summary>
        string LOCALPATH = "", FILEPATHNAME = "", IBCOMMON = "", IBWINSERVERINI = "", IBWINIDRIVEINI = "", ELMERAIDRIVE = "";
        string sUserName = "";
        obrovex.Util objUtil;

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool SetForegroundWindow(int hWnd);

        /// <summary>
        /// InitializeComponent must run first because it creates ManageSch. objUtil is built before
        /// ResizeSch so that any catch block can trace through it.
        /// </summary>
        public ManageScheduler()
        {
            InitializeComponent();
            IBWINSERVERINI = obrovex.ResourceDictionary.Resources.GetResource("IBWINSERVERINI");
            IBWINIDRIVEINI = obrovex.ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI");
            ELMERAIDRIVE = obrovex.ResourceDictionary.Resources.GetResource("ELMERAIDRIVE");
            IBCOMMON = obrovex.ResourceDictionary.Resources.GetResource("IBCOMMON");

            ManageSch.ShowSchListview = true;
            ManageSch.Sch_list_lv.AfterLabelEdit += new LabelEditEventHandler(Sch_list_lv_AfterLabelEdit);
            FileReadWrite fileObj = new FileReadWrite();
            fileObj.GetLocalandAppDataPath(ref LOCALPATH, ref FILEPATHNAME);
            objUtil = new obrovex.Util(LOCALPATH, FILEPATHNAME);

            // The profile folder path is LOCALPATH plus IBCOMMON plus a trailing backslash.
            // sUserName is filled by reference and later used to pick rows in
            // ManageScheduler_Activated.
            objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "UserName", ref sUserName);
            ManageSch.SetUserDetails(sUserName, LOCALPATH, FILEPATHNAME);

            ResizeSch();
        }

        /// <summary>
        /// After a label edit, the whole form is disabled when the job list is empty and enabled
        /// again otherwise.
        /// </summary>
        void Sch_list_lv_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            try
            {
                if (ManageSch.Sch_list_lv.Items.Count == 0)
                {
                    Enabled = false;
                }
                else
                {
                    Enabled = true;
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in ManageScheduler.Sch_list_lv_AfterLabelEdit: " + ex.Message);
            }
        }

        void ResizeSch()
        {
            try
            {
                // This gives equal left and right margins and a bottom margin as wide as the left
                // one. With the designer values (705x461, Left 16, Top 66), the control becomes
                // 673 wide and 461-16-66 = 379 high.
                ManageSch.Width = Width - ManageSch.Left * 2;
                ManageSch.Height = Height - ManageSch.Left - ManageSch.Top;
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in ManageScheduler.ResizeSch: " + ex.Message);
            }
        }

        /// <summary>
        /// The bounds shrink by the pen width, rounded up, so the stroke stays inside them. Four
        /// arcs of diameter CornerRadius are added clockwise from the top-left corner, and
        /// CloseAllFigures joins them with straight edges. Example: bounds (-1,-1,706,462) with a
        /// pen of width 1 become (0,0,704,460).
        /// </summary>
        void DrawRoundedRectangle(Graphics gfx, Rectangle Bounds, int CornerRadius, Pen DrawPen, Color FillColor)
        {
            try
            {
                int strokeOffset = Convert.ToInt32(Math.Ceiling(DrawPen.Width));
                Bounds = Rectangle.Inflate(Bounds, -strokeOffset, -strokeOffset);
                DrawPen.EndCap = DrawPen.StartCap = LineCap.Round;
                GraphicsPath gfxPath = new GraphicsPath();
                gfxPath.AddArc(Bounds.X, Bounds.Y, CornerRadius, CornerRadius, 180, 90);
                gfxPath.AddArc(Bounds.X + Bounds.Width - CornerRadius, Bounds.Y, CornerRadius, CornerRadius, 270, 90);
                gfxPath.AddArc(Bounds.X + Bounds.Width - CornerRadius, Bounds.Y + Bounds.Height - CornerRadius, CornerRadius, CornerRadius, 0, 90);
                gfxPath.AddArc(Bounds.X, Bounds.Y + Bounds.Height - CornerRadius, CornerRadius, CornerRadius, 90, 90);
                gfxPath.CloseAllFigures();
                gfx.FillPath(new SolidBrush(FillColor), gfxPath);
                gfx.DrawPath(DrawPen, gfxPath);
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in ManageScheduler.DrawRoundedRectangle: " + ex.Message);
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            try
            {
                Rectangle rect = new Rectangle(0, 0, ClientRectangle.Width, ClientRectangle.Height);
                Rectangle rectBottom = new Rectangle(0, this.Height - 1, this.Width, 1);
                Rectangle rectLeft = new Rectangle(0, 0, 1, this.Height);
                Rectangle rectTop = new Rectangle(0, 0, this.Width, 1);
                Rectangle rectRight = new Rectangle(this.Width - 1, 0, 1, this.Height);

                LinearGradientBrush brush;
                // The gradient brush is only built for a non-empty client area, since
                // LinearGradientBrush rejects a rectangle of zero width or height.
                if (rect.Width > 0 && rect.Height > 0)
                {
                    brush = new LinearGradientBrush(rect, Color.FromArgb(255, 251, 253, 254), Color.FromArgb(255, 210, 226, 238), LinearGradientMode.Vertical);
                    e.Graphics.FillRectangle(brush, rect);
                }

                Graphics gfx = e.Graphics;
                Rectangle rectangleBounds;
                Pen pen;
                Graphics gfxRectBottom = this.CreateGraphics();
                // The outer border starts one pixel outside the form so that, after the one-pixel
                // shrink, its stroke sits exactly on the form's edge.
                rectangleBounds = new Rectangle(-1, -1, this.Width + 1, this.Height + 1);
                pen = new Pen(Color.FromArgb(120, 150, 166));
                DrawRoundedRectangle(gfx, rectangleBounds, 1, pen, Color.Transparent);

                // This draws a filled strip under the title label: (-1,50,706,6) shrinks to
                // (0,51,704,4), and it is both filled and stroked in the same color.
                rectangleBounds = new Rectangle(-1, 50, this.Width + 1, 6);
                pen = new Pen(Color.FromArgb(146, 192, 222));
                DrawRoundedRectangle(gfx, rectangleBounds, 1, pen, Color.FromArgb(146, 192, 222));
                pen.Dispose();
                gfxRectBottom.Dispose();
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in ManageScheduler.OnPaintBackground: " + ex.Message);
            }
        }

        private void ManageScheduler_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Mouse capture is released first so the synthetic title-bar press can hand the
                // drag to the system.
                ReleaseCapture();
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in ManageScheduler.ManageScheduler_MouseDown: " + ex.Message);
            }
        }

        private void pic_Close_Click(object sender, EventArgs e)
        {
            try
            {
                // Hide keeps this instance alive for reuse; the resulting VisibleChanged event
                // turns off the polling timer.
                Hide();
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in ManageScheduler.pic_Close_Click: " + ex.Message);
            }
        }

        private void ManageScheduler_Activated(object sender, EventArgs e)
        {
            try
            {
                ManageSch.listview_SchControl.Focus();
                // Each row whose third column equals the current user name is selected. Rows that
                // are already selected stay selected.
                foreach (ListViewItem lstItem in ManageSch.Sch_list_lv.Items)
                {
                    if (lstItem.SubItems[2].Text == sUserName)
                    {
                        lstItem.Selected = true;
                    }
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in ManageScheduler.ManageScheduler_Activated: " + ex.Message);
            }
        }

        // Ticks for every 10 seconds to check Scheduler File Exist for an update
        private void timer_SchProgress_Tick(object sender, EventArgs e)
        {
            string SchDataAvailable = "";
            try
            {
                // The timer fires every 10000 ms, as set in the designer.
                objUtil.ReadFileBits("scheduleData.txt", 1, ref SchDataAvailable);

                // If Schedule File Exist, Read Files.
                if (SchDataAvailable == "1")
                {
                    // The list is emptied before the reload so its rows come only from the data
                    // just read.
                    ManageSch.Sch_list_lv.Items.Clear();
                    ManageSch.ReadSchData(false, true);
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in ManageScheduler.timer_SchProgress_Tick: " + ex.Message);
            }
        }

        private void ManageScheduler_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                // Polling runs only while the window is shown, and preferences are reloaded each
                // time it becomes visible.
                if (Visible)
                {
                    timer_SchProgress.Enabled = true;
                    ManageSch.LoadPreference();
                }
                else
                {
                    timer_SchProgress.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in ManageScheduler.ManageScheduler_VisibleChanged: " + ex.Message);
            }
        }
    }
}
