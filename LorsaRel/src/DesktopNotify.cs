using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace LorsaRel
{
    public partial class DesktopNotify : Form
    {
        /// <summary>
        /// Constant value specifies the non-client left button down message
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xA1;

        /// <summary>
        /// Constant value specifies the HT_CAPTION for caption control
        /// </summary>
        public const int HT_CAPTION = 0x2;

        /// <summary>
        /// This constant field specifies custom window processing
        /// </summary>
        public const int WM_SCH = 0x5adc;

        /// <summary>
        /// Declares a private constant memeber of type string
        /// </summary>
        private const string BRIVEDOR_GUI_EXE_NAME = "idwindows_600.exe";
        /// <summary>
        /// Declares a private member variable of type string
        /// </summary>
        private string LOCALPATH = "";
        /// <summary>
        /// Declares a private member variable of type System.string
        /// </summary>
        private string FILEPATHNAME = "";
        /// <summary>
        /// Declares a private member variable of type System.string
        /// </summary>
        private string IBCOMMON = "";
        /// <summary>
        /// Declares a private member variable of type System.string
        /// </summary>
        private string IBWINSERVERINI = "";
        /// <summary>
        /// Declares a private member variable of type System.string
        /// </summary>
        private string IBWINIDRIVEINI = "";
        /// <summary>
        /// Declares a private member variable of type System.string
        /// </summary>
        private string ELMERAIDRIVE = "";
        /// <summary>
        /// Declares a private member variable of type System.string
        /// </summary>
        private string IBIDWDETAILSINI = "idwdetails.ini";
        /// <summary>
        /// Declares a private member variable of type System.string
        /// </summary>
        private string strUserName = "";
        /// <summary>
        /// Declared as public variable to set the type of Notification window to be displayed
        /// </summary>
        public string g_strWinType = "";
        /// <summary>
        /// Declares a private member variable of type obrovex.Util to do read/write operation to property files.
        /// </summary>
        private obrovex.Util objUtil;
        /// <summary>
        /// Declares a private member variable of type System.bool to set the quota exceeds
        /// </summary>
        private bool g_bQuotaExceed;
        /// <summary>
        /// Declares a private member variable of type System.bool to set whether the upgrade panel is shown
        /// </summary>
        private bool g_bShowUpgrade;

        [DllImportAttribute("user32.dll")]
        public static extern int SendMessage(
            IntPtr hWnd,        // handle to destination window
            int Msg,            // message
            int wParam,         // first message parameter
            int lParam          // second message parameter
            );

        [DllImport("User32.dll")]
        public static extern int FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool SetForegroundWindow(int hWnd);

        [System.Runtime.InteropServices.DllImportAttribute("user32.dll")]
        public static extern bool ReleaseCapture();

        /// <summary>
        /// This method used to creat DesktopNotify instance
        /// </summary>
        public DesktopNotify()
        {
            try
            {
                InitializeComponent();

                // These resource keys name the profile folder and INI files. Every profile path
                // below is built from them, so they must be set before Load or GetQuotaValue runs.
                IBWINSERVERINI = obrovex.ResourceDictionary.Resources.GetResource("IBWINSERVERINI");
                IBWINIDRIVEINI = obrovex.ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI");
                ELMERAIDRIVE = obrovex.ResourceDictionary.Resources.GetResource("ELMERAIDRIVE");
                IBCOMMON = obrovex.ResourceDictionary.Resources.GetResource("IBCOMMON");
                this.FormBorderStyle = FormBorderStyle.None;

                this.DoubleBuffered = true;
                // ResizeRedraw repaints the whole window on resize so the gradient is recomputed.
                // UserPaint with AllPaintingInWmPaint and OptimizedDoubleBuffer paints background
                // and foreground together off-screen, avoiding flicker.
                this.SetStyle(ControlStyles.ResizeRedraw, true);
                this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                this.SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint, true);
            }
            catch (Exception e)
            {
                objUtil.Write_Trace("Tray - Error in DesktopNotify, Reason: " + e.ToString());
            }
        }

        /// <summary>
        /// Sets the user name to its desktop notification title
        /// </summary>
        /// <param name="strUsrName">Specifies the username which is to be displayed as its title</param>
        public void SetUserName(string strUsrName)
        {
            try
            {
                // strUserName selects the profile folder read by GetQuotaValue, so call this
                // before InitialPanelSettings or showing the form.
                strUserName = strUsrName;
                lblUnameTitle.Text = strUsrName;
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in DesktopNotify.SetUserName: " + ex.Message);
            }
        }

        /// <summary>
        /// Sets the Desktop Notification window with a given values from windows notification
        /// </summary>
        /// <param name="strWinType">Specifies the type of window to be set</param>
        /// <param name="nTotCnt">Specifies the total number of files considered for backup</param>
        /// <param name="nTotSyncCnt">Specifies the total number of synced files</param>
        /// <param name="nTotErrCnt">Specifies the total number of error files found during scanning</param>
        /// <param name="nTotBkdCnt">Specifies the total number of backedup files</param>
        /// <param name="strNextTransferTime">Specifies the time when the next backup to run</param>
        /// <param name="bShowUpgrade">Specifies the boolean value to show/hide the upgrade panel</param>
        /// <param name="bShowUpgrade1">Specifies the boolean value to hide the file counts when the quota is exceeded</param>
        public void InitialPanelSettings(string strWinType, long nTotCnt, long nTotSyncCnt, long nTotErrCnt,
                                                long nTotBkdCnt, string strNextTransferTime, bool bShowUpgrade, bool bShowUpgrade1)
        {
            try
            {
                // Trimmed and lower-cased so the type match ignores case and surrounding spaces. A
                // type matching no case leaves the layout as it was, but the window is still moved
                // to the corner. A null type throws and is logged.
                strWinType = strWinType.Trim().ToLower();
                // Runs before the switch so the quota labels and bar are filled first. The
                // quota-exceeded branch below then overwrites lblUpto5GB and lblMoreSpace, which
                // only holds in this order.
                GetQuotaValue();
                switch (strWinType)
                {
                    case ("errornotification"):
                        pnl_DesktopNotify.Visible = false;
                        pnl_Status.Visible = false;
                        lblErrorMessage.Visible = true;
                        lblErrorMessage.Height = CalcLabelHeight(lblErrorMessage);
                        // The upgrade panel always sits 20 px below the logo. When it is shown,
                        // the content is stacked under it; otherwise the content takes that spot.
                        pnl_Upgrade.Top = pict_Logo.Bottom + 20;

                        if (bShowUpgrade)
                        {
                            pnl_Upgrade.Visible = true;
                            g_bShowUpgrade = true;

                            lblErrorMessage.Top = pnl_Upgrade.Bottom + 10;
                            // The form ends 10 px below the error message, whose height was just
                            // measured.
                            this.Size = new Size(453, lblErrorMessage.Bottom + 10);
                        }
                        else
                        {
                            lblErrorMessage.Top = pict_Logo.Bottom + 20;
                            pnl_Upgrade.Visible = false;
                            this.Size = new Size(453, lblErrorMessage.Bottom + 10);
                        }
                        break;
                    case ("desktopnotification"):
                        lblErrorMessage.Visible = false;
                        pnl_Status.Visible = false;
                        pnl_DesktopNotify.Visible = true;
                        pnl_Upgrade.Top = pict_Logo.Bottom + 20;

                        // Hiding the considered row does not move the rows below, since their
                        // positions are still counted from lblConsidered.Top.
                        if (nTotCnt > 0)
                        {
                            lblConsideredCount.Visible = true;
                            lblConsideredCount.Text = Convert.ToString(nTotCnt) + " files";
                            lblConsidered.Visible = true;

                        }
                        else
                        {
                            lblConsideredCount.Visible = false;
                            lblConsidered.Visible = false;
                        }
                        lblInSyncCount.Text = Convert.ToString(nTotSyncCnt) + " files";
                        lblInErrorCount.Text = Convert.ToString(nTotErrCnt) + " files";
                        lblBackedUpCount.Text = Convert.ToString(nTotBkdCnt) + " files";
                        lblNextSchedule.Text = strNextTransferTime;
                        if (nTotErrCnt > 0)
                        {
                            lblInError.Visible = true;
                            lblInErrorCount.Visible = true;
                            // With the error row shown, rows are 24 px apart. From
                            // lblConsidered.Top 5 that gives 29, 53 and 77, the designer
                            // positions.
                            lblInSync.Top = lblConsidered.Top + 24;
                            lblInSyncCount.Top = lblInSync.Top;
                            lblInError.Top = lblInSync.Top + 24;
                            lblInErrorCount.Top = lblInError.Top;
                            lblBackedUp.Top = lblInError.Top + 24;
                            lblBackedUpCount.Top = lblBackedUp.Top;
                            lblMore.Top = lblBackedUp.Top;
                        }
                        else
                        {
                            lblInError.Visible = false;
                            lblInErrorCount.Visible = false;
                            // Without the error row the rows are 36 px apart, at 41 and 77. The
                            // backed-up row and lblMore thus end at the same height as in the
                            // four-row layout.
                            lblInSync.Top = lblConsidered.Top + 36;
                            lblInSyncCount.Top = lblInSync.Top;
                            lblBackedUp.Top = lblInSync.Top + 36;
                            lblBackedUpCount.Top = lblBackedUp.Top;
                            lblMore.Top = lblBackedUp.Top;
                        }
                        if (bShowUpgrade)
                        {
                            pnl_Upgrade.Visible = true;
                            pnl_DesktopNotify.Top = pnl_Upgrade.Bottom + 5;
                            g_bShowUpgrade = true;
                            if (bShowUpgrade1)
                            {
                                lblConsidered.Hide();
                                lblInSync.Hide();
                                lblInError.Hide();
                                lblBackedUp.Hide();
                                lblConsideredCount.Hide();
                                lblInSyncCount.Hide();
                                lblInErrorCount.Hide();
                                lblBackedUpCount.Hide();
                                lblMore.Hide();
                                g_bQuotaExceed = true;
                                lblUpto5GB.Text = "You have utilized the allocated storage space.";
                                lblMoreSpace.Text = "For further bakups, upgrade your account";
                                // This Font constructor uses points, not the pixel unit of the
                                // designer, so 9.5 here does not compare directly with the 13.5 px
                                // designer size.
                                lblMoreSpace.Font = new System.Drawing.Font(Program.strFontName, 9.5F, FontStyle.Bold);
                                // With the counts hidden, the schedule line takes the first row
                                // (Top 5). The panel shrinks to 25 px, enough for that one 15 px
                                // line.
                                lblNextSchedule.Top = lblConsidered.Top;
                                pnl_DesktopNotify.Size = new Size(428, 25);
                            }
                            // The form height follows the lowest visible block plus a 10 px
                            // margin; the width stays 453.
                            this.Size = new Size(453, pnl_DesktopNotify.Bottom + 10);
                        }
                        else
                        {
                            pnl_DesktopNotify.Top = pict_Logo.Bottom + 20;
                            pnl_Upgrade.Visible = false;
                            this.Size = new Size(453, pnl_DesktopNotify.Bottom + 10);
                            g_bShowUpgrade = false;
                        }
                        break;
                    case ("status"):
                        lblErrorMessage.Visible = false;
                        pnl_DesktopNotify.Visible = false;
                        pnl_Status.Visible = true;
                        lblNextSchStatus.Text = strNextTransferTime;
                        prgs_Quota.ProgressText = prgs_Quota.Value.ToString() + "%";
                        pnl_Upgrade.Top = pict_Logo.Bottom + 20;
                        // Case-sensitive match on the caller's wording; any other text counts as a
                        // real schedule.
                        if (strNextTransferTime.Contains("No scheduled backup job")
                            || strNextTransferTime.Contains("no scheduled jobs"))
                        {
                            lblNextSchStatus.Text = "You have not scheduled any backup jobs. " +
                                                                "To protect your data automatically, we recommend you to schedule your important files / folder for backup.";
                            // Measured after the long text is set, so the link and the panel
                            // height follow the wrapped lines.
                            lblNextSchStatus.Height = CalcLabelHeight(lblNextSchStatus);
                            lnklbl_Sch.Left = lblNextSchStatus.Left;
                            lnklbl_Sch.Top = lblNextSchStatus.Bottom + 5;
                            pnl_Status.Height = lnklbl_Sch.Bottom + 5;
                            lnklbl_Sch.Visible = true;
                        }
                        else
                        {
                            lblNextSchStatus.Height = CalcLabelHeight(lblNextSchStatus);
                            pnl_Status.Height = lblNextSchStatus.Bottom + 5;
                            lnklbl_Sch.Visible = false;
                        }
                        if (bShowUpgrade)
                        {
                            pnl_Upgrade.Visible = true;
                            pnl_Status.Top = pnl_Upgrade.Bottom + 5;
                            this.Size = new Size(453, pnl_Status.Bottom + 10);
                            g_bShowUpgrade = true;
                            // In the status view, showing the upgrade panel also counts as quota
                            // exceeded, which suppresses the separator line under the logo.
                            g_bQuotaExceed = true;
                        }
                        else
                        {
                            pnl_Status.Top = pict_Logo.Bottom + 20;
                            pnl_Upgrade.Visible = false;
                            this.Size = new Size(453, pnl_Status.Bottom + 10);
                            g_bShowUpgrade = false;
                        }
                        break;
                }


                // Placed after all size changes so the window sits 10 px inside the bottom-right
                // corner of the primary screen's working area, clear of the taskbar.
                this.Left = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Right - this.Width - 10;
                this.Top = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Bottom - this.Height - 10;

            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in DesktopNotify.InitialPanelSettings: " + ex.Message);
            }
        }

        /// <summary>
        /// This method is used to calculate the label height to check with other controls
        /// </summary>
        /// <param name="lbl">Specifies the lebel control</param>
        /// <returns>Returns the integer value of new lebel height</returns>
        public int CalcLabelHeight(Label lbl)
        {
            try
            {
                // The width is fixed to the label's client width and the height left open, so the
                // measured height follows word wrapping. For example, three wrapped lines of 15 px
                // and no padding give 45.
                Size size = new Size(lbl.ClientSize.Width, int.MaxValue);
                size = TextRenderer.MeasureText(lbl.Text, lbl.Font, size, TextFormatFlags.WordBreak | TextFormatFlags.TextBoxControl);
                int height = size.Height;
                // At least one line of font height, even for empty text.
                if (height < lbl.Font.Height)
                    height = lbl.Font.Height;
                return height + lbl.Padding.Vertical;
            }
            catch
            {
                // On failure 0 is returned, which collapses the label.
                return 0;
            }
        }

        /// <summary>
        /// This methos is used to draw the rounded rectangle
        /// </summary>
        /// <param name="gfx">Specifies the to be drawn inside</param>
        /// <param name="Bounds">Specifies the size of rounded rectangle</param>
        /// <param name="CornerRadius">Specifies the size of the rounded corners</param>
        /// <param name="DrawPen">Specifies the pen to draw the outline</param>
        /// <param name="FillColor">Specifies the color to fill the shape</param>
        private void DrawRoundedRectangle(Graphics gfx, Rectangle Bounds, int CornerRadius, Pen DrawPen, Color FillColor)
        {
            try
            {
                int strokeOffset;
                // The rectangle shrinks by the pen width, rounded up, so the stroke stays inside
                // Bounds. A 1 px pen shrinks it by 1 on each side.
                strokeOffset = Convert.ToInt32(Math.Ceiling(DrawPen.Width));
                Bounds = Rectangle.Inflate(Bounds, -strokeOffset, -strokeOffset);

                DrawPen.EndCap = DrawPen.StartCap = LineCap.Round;
                GraphicsPath gfxPath = new GraphicsPath();

                // AddArc takes the ellipse's bounding box, so CornerRadius acts as the corner
                // diameter. The arcs run clockwise from top-left, and CloseAllFigures joins them
                // with straight edges.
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
                objUtil.Write_Trace("Error in DesktopNotify.DrawRoundedRectangle: " + ex.Message);
            }
        }

        /// <summary>
        /// This method is used to create panel paint
        /// </summary>
        /// <param name="sender">
        /// The source of the event
        /// </param>
        /// <param name="e">
        /// Specifies original event sent to this method 
        /// </param>
        private void pnl_DesktopNotify_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;
                Pen pen = new Pen(Color.FromArgb(197, 212, 221));
                Graphics g1 = pnl_DesktopNotify.CreateGraphics();
                // The separator follows lblBackedUp, so it moves with the row layout chosen in
                // InitialPanelSettings.
                g1.DrawLine(pen, pnl_DesktopNotify.Left, lblBackedUp.Bottom + 10, pnl_DesktopNotify.Width - 15, lblBackedUp.Bottom + 10);
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in DesktopNotify.pnl_DesktopNotify_Paint: " + ex.Message);
            }
        }

        /// <summary>
        /// This method is used to create background paint
        /// </summary>
        /// <param name="e">
        /// Specifies original event sent to this method 
        /// </param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            try
            {
                Rectangle rcBkg = new Rectangle(0, 0, ClientRectangle.Width, ClientRectangle.Height);
                Rectangle rcBottom = new Rectangle(0, this.Height - 1, this.Width, 1);
                Rectangle rcLeft = new Rectangle(0, 0, 1, this.Height);
                Rectangle rcTop = new Rectangle(0, 0, this.Width, 1);
                Rectangle rcRight = new Rectangle(this.Width - 1, 0, 1, this.Height);

                // LinearGradientBrush throws for a rectangle with zero width or height, so a
                // zero-size client area skips the fill.
                if (rcBkg.Width > 0 && rcBkg.Height > 0)
                {
                    LinearGradientBrush brsh = new LinearGradientBrush(rcBkg, Color.FromArgb(255, 251, 253, 254),
                        Color.FromArgb(255, 210, 226, 238), LinearGradientMode.Vertical);
                    e.Graphics.FillRectangle(brsh, rcBkg);
                }

                Graphics e1 = e.Graphics;
                // After the 1 px inset in DrawRoundedRectangle this becomes (0, 0, Width-1,
                // Height-1). The outline therefore lands on the outermost pixel row and column of
                // the form.
                Rectangle bgBnds = new Rectangle(-1, -1, this.Width + 1, this.Height + 1);
                Pen penBody = new Pen(Color.FromArgb(120, 150, 166));
                Graphics g = this.CreateGraphics();

                // The transparent fill leaves the gradient visible; only the outline shows.
                DrawRoundedRectangle(e1, bgBnds, 1, penBody, Color.Transparent);
                penBody.Dispose();
                // The separator under the logo appears only in the plain layout; otherwise the
                // upgrade panel occupies that space.
                if (!g_bQuotaExceed && !g_bShowUpgrade)
                {
                    penBody = new Pen(Color.FromArgb(197, 212, 221));
                    int ybtmLogo = pict_Logo.Bottom + 10;
                    g.DrawLine(penBody, 26, ybtmLogo, 426, ybtmLogo);
                }
                penBody.Dispose();
                g.Dispose();
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in DesktopNotify.OnPaintBackground: " + ex.Message);
            }
        }

        /// <summary>
        /// This method is used whenever the mouse left pressed it releases and sends the message to form
        /// </summary>
        /// <param name="sender">
        /// The source of the event
        /// </param>
        /// <param name="e">
        /// Mouse event arguments
        /// </param>
        private void DesktopNotify_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // The form has no border or caption, so dragging works by releasing the mouse
                // capture. Windows is then told the press hit the caption (HT_CAPTION), which
                // starts a normal window move.
                ReleaseCapture();
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in DesktopNotify.DesktopNotify_MouseDown: " + ex.Message);
            }
        }

        /// <summary>
        /// This method is used to hide the desktop notification window when pressed on close button
        /// </summary>
        /// <param name="sender">
        /// The source of the event
        /// </param>
        /// <param name="e">
        /// Event arguments
        /// </param>
        private void pic_Close_Click(object sender, EventArgs e)
        {
            try
            {
                // Hide keeps the form instance for reuse; Close on a modeless form would dispose
                // it.
                this.Hide();
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in DesktopNotify.pic_Close_Click: " + ex.Message);
            }
        }

        /// <summary>
        /// This method is used to set the error messages to be displayed in lblErrorMessage
        /// </summary>
        /// <param name="strMessage">Specifies the message to be displayed</param>
        public void SetErrorMessage(string strMessage)
        {
            try
            {
                // The height is measured while the text is empty, which yields one line
                // (Font.Height plus padding). The wrapped height for the real message is computed
                // in InitialPanelSettings, so that method has to run after this one.
                lblErrorMessage.Text = "";
                lblErrorMessage.Height = CalcLabelHeight(lblErrorMessage);
                lblErrorMessage.Text = strMessage;

                if (lblErrorMessage.Text.Contains("error report"))
                {
                    int iIndex = 0;
                    iIndex = lblErrorMessage.Text.IndexOf("error report");
                    // An index of 0 fails this test, so a message that starts with the phrase gets
                    // no new LinkArea.
                    if (iIndex > 0)
                    {
                        // 12 is the length of "error report", so exactly that phrase is clickable.
                        lblErrorMessage.LinkArea = new LinkArea(iIndex, 12);
                    }
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in DesktopNotify.SetErrorMessage: " + ex.Message);
            }
        }

        /// <summary>
        /// This method checks the quota limit.
        /// </summary>
        /// <param name="strUserName">Specifies the user name</param>
        /// <returns>Returns true if its quota exceeds</returns>
        private bool CheckforQuotaExceed(string strUserName)
        {
            string strValue = "";
            FileReadWrite fobj;
            obrovex.Util objQuotaUtil;
            bool bQuota;
            try
            {

                fobj = new FileReadWrite();
                fobj.GetLocalandAppDataPath(ref LOCALPATH, ref FILEPATHNAME);

                // Falls back to the executable's folder. The trailing backslash is needed because
                // paths are joined to IBCOMMON by plain concatenation.
                if (LOCALPATH == "")
                    LOCALPATH = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + @"\";
                objQuotaUtil = new obrovex.Util(LOCALPATH, FILEPATHNAME);
                // The profile folder is LOCALPATH + IBCOMMON + "\" + user + "\", with the user
                // name taken from SetUserName.
                objQuotaUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\" + strUserName + "\\", IBWINSERVERINI, ELMERAIDRIVE, "QUOTALIMIT", ref strValue);
                // Only "1", ignoring surrounding spaces, means exceeded. Any other value or a
                // failed read counts as not exceeded.
                if (strValue.Trim() == "1")
                    bQuota = true;
                else
                    bQuota = false;
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in DesktopNotify.CheckforQuotaExceed: " + ex.Message);
                bQuota = false;

            }
            return bQuota;
        }

        /// <summary>
        /// This method sets the quota values and sets the progress bar
        /// </summary>
        /// <param name="sender">
        /// The source of the event
        /// </param>
        /// <param name="e">
        /// Event arguments
        /// </param>
        private void DesktopNotify_Load(object sender, EventArgs e)
        {
            try
            {
                // Load runs on the first Show, so objUtil is set here; GetQuotaValue then replaces
                // it with a new instance.
                FileReadWrite fobj = new FileReadWrite();
                fobj.GetLocalandAppDataPath(ref LOCALPATH, ref FILEPATHNAME);
                objUtil = new obrovex.Util(LOCALPATH, FILEPATHNAME);
                GetQuotaValue();

                // Positions the window using its current size; InitialPanelSettings repeats this
                // after resizing.
                this.Left = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Right - this.Width - 10;
                this.Top = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Bottom - this.Height - 10;
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in DesktopNotify.DesktopNotify_Load: " + ex.Message);
            }
        }

        /// <summary>
        /// This method gets the quota details and updates it to progress bar
        /// </summary>
        private void GetQuotaValue()
        {
            string resultBuffer = "", strUsedSpaceValues = "";
            int intPercentage = 0;
            double intUsedSpKB = 0;
            FileReadWrite fobj = new FileReadWrite();
            try
            {
                fobj.GetLocalandAppDataPath(ref LOCALPATH, ref FILEPATHNAME);
                objUtil = new obrovex.Util(LOCALPATH, FILEPATHNAME);
                resultBuffer = "";
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\" + strUserName.Trim() + "\\", IBWINSERVERINI,
                                                                                         ELMERAIDRIVE, "TQUOTA", ref resultBuffer);
                if (resultBuffer.Trim() == "")
                    resultBuffer = "0";
                strUsedSpaceValues = "";

                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\" + strUserName.Trim() + "\\", IBWINSERVERINI,
                                                                                                       ELMERAIDRIVE, "USPACEBYTES", ref strUsedSpaceValues);
                // A missing USPACEBYTES likewise counts as zero bytes used.
                if (strUsedSpaceValues.Trim() == "")
                    strUsedSpaceValues = "0";
                // USPACEBYTES is multiplied by 100 before dividing by TQUOTA, so the quotient is
                // already a percentage. For 1073741824 bytes used of 5368709120 the result is 20.
                intUsedSpKB = Convert.ToDouble(strUsedSpaceValues) * 100;

                double lngPercentage = (intUsedSpKB / Convert.ToDouble(resultBuffer));
                intPercentage = (int)System.Math.Round(lngPercentage);
                lblQuota.Text = FormatSize(Convert.ToDouble(strUsedSpaceValues)) + " out of " + FormatSize(Convert.ToDouble(resultBuffer));
                // The bar gets a value clamped to 0..100, while lblQuota above keeps the raw
                // figures. The text can therefore show more used than allowed while the bar stops
                // at 100.
                if (intPercentage > 100)
                    intPercentage = 100;
                else if (intPercentage < 0)
                    intPercentage = 0;

                prgs_Quota.Value = intPercentage;
                // The text shows the clamped value, matching the bar.
                prgs_Quota.ProgressText = (intPercentage).ToString() + "%";

                if (CheckforQuotaExceed(strUserName.Trim()))
                {
                    lblUpto5GB.Text = "You have utilized the allocated storage space.";
                    lblMoreSpace.Text = "For further bakups, upgrade your account";
                    lblMoreSpace.Font = new System.Drawing.Font(Program.strFontName, 9.5F, FontStyle.Bold);
                }
                else
                {
                    lblUpto5GB.Text = "Your PC data is only protected upto " + FormatSize(Convert.ToDouble(resultBuffer));
                    lblMoreSpace.Text = "For more storage space";
                    lblMoreSpace.Font = new System.Drawing.Font(Program.strFontName, 13.5F, FontStyle.Bold);
                }

                // lblUpto5GB is a fixed-size label without AutoSize, so its height is re-measured
                // after each text change.
                lblUpto5GB.Height = CalcLabelHeight(lblUpto5GB);
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in DesktopNotify.GetQuotaValue: " + ex.Message);
            }
        }

        /// <summary>
        /// This method calculates the file size, we are passing in bytes and getting file size in KB,MB,GB,TB
        /// </summary>
        /// <param name="bytes">Param contains the file size in bytes</param>
        /// <returns>Returns a string value of file size in KB/MB/GB/TB</returns>
        public string FormatSize(double bytes)
        {
            // magnitudes has five entries, so power may reach at most 4. A value of 1024 TB or
            // more indexes past the array and takes the catch path, which returns an empty string.
            string[] magnitudes = { "B", "KB", "MB", "GB", "TB" };
            int power = 0;
            double output = bytes;

            try
            {
                // Divides by 1024 while the whole-number quotient is at least 1, so the unit steps
                // up only at a full 1024 of the next unit. 1536 gives "1.50 KB", 5368709120 gives
                // "5.00 GB", and 1023 stays "1023.00 B".
                while (((int)(bytes / 1024)) > 0)
                {
                    output = bytes / 1024;
                    power++;
                    bytes /= 1024;
                }
                // Always two decimals. The decimal separator follows the current culture because
                // no format provider is passed.
                return string.Format("{0:0.00} {1}", (object)output, (object)magnitudes[power]);
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in DesktopNotify.FormatSize: " + ex.Message);
                return "";
            }
        }

        /// <summary>
        /// This method is used when ever the link area on the error message is clicked; it opens the error report window
        /// </summary>
        /// <param name="sender">Specigies the source of the event </param>
        /// <param name="e">Link click event argument</param>
        private void lblErrorMessage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {

                // The phrase is checked again on click; without it no window opens.
                if (lblErrorMessage.Text.Contains("error report"))
                {
                    // A new, non-modal report window opens on every click.
                    SendErrorReport frmError = new SendErrorReport("");
                    frmError.Show();
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in DesktopNotify.lblErrorMessage_LinkClicked: " + ex.Message);
            }
        }

        /// <summary>
        /// This method is used to release the mouse capture from the Label control and send the message to the form to move.
        /// </summary>
        /// <param name="sender">Specigies the source of the event </param>
        /// <param name="e">Mouse event argument</param>
        private void lblUnameTitle_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // The title label covers part of the top edge, so it gets the same drag handling
                // as the form body.
                ReleaseCapture();
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in DesktopNotify.lblUnameTitle_MouseDown: " + ex.Message);
            }
        }

        /// <summary>
        /// This method is used to open Activity log
        /// </summary>
        /// <param name="sender">Specifies object instance</param>
        /// <param name="e">Specifies event</param>
        private void lblMore_Click(object sender, EventArgs e)
        {
            string idwDetailsPath = "";
            try
            {
                objUtil = new obrovex.Util(LOCALPATH, FILEPATHNAME);
                // The session file path comes from idwdetails.ini in the common folder, not the
                // user folder. An empty value opens nothing.
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBIDWDETAILSINI, ELMERAIDRIVE, "SessionFile", ref idwDetailsPath);
                if (idwDetailsPath.Trim() != "")
                    System.Diagnostics.Process.Start("notepad.exe", idwDetailsPath.Trim());
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in DesktopNotify.lblMore_Click: " + ex.Message);
            }
        }

        /// <summary>
        /// This method opens the upgrade web link through the Preferences window
        /// </summary>
        private void pictUpgradeNow_Click()
        {
            string m_username = "";
            try
            {
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "UserName", ref m_username);

                // The Preferences form must already be open. Otherwise the lookup yields null and
                // the call throws, which is only logged.
                Preferences refObj = (Preferences)System.Windows.Forms.Application.OpenForms["Preferences"];
                refObj.CallBriveDorWebLinks("upgrade");
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in DesktopNotify.pictUpgradeNow_Click: " + ex.Message);
            }
        }

        /// <summary>
        /// This method is used to open schedule tab to schedule the settings from prefernces.
        /// </summary>
        /// <param name="sender">
        /// The source of the event
        /// </param>
        /// <param name="e">
        /// Linkclick event arguments
        /// </param>
        private void lnklbl_Sch_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The GUI is launched with "schtab" only when no window titled "BriveDor" exists
                // or its process is not running, and only if the executable is in LOCALPATH.
                // Otherwise the existing window is brought to the front.
                int intWindowHandle = FindWindow(null, "BriveDor");
                if ((intWindowHandle == 0) || (objUtil.IsExeRunning(BRIVEDOR_GUI_EXE_NAME, false) == false))
                {
                    if (File.Exists(LOCALPATH + BRIVEDOR_GUI_EXE_NAME))
                    {
                        Process.Start(objUtil.GetShortPath(LOCALPATH) + BRIVEDOR_GUI_EXE_NAME, "schtab");
                    }
                }
                else
                {
                    SetForegroundWindow(intWindowHandle);
                    // Lets pending window messages run right after the focus change.
                    Application.DoEvents();
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in DesktopNotify.lnklbl_Sch_LinkClicked: " + ex.Message);
            }
        }

        /// <summary>
        /// This method is used to give tooltip on close button
        /// </summary>
        /// <param name="sender">
        /// The source of the event
        /// </param>
        /// <param name="e">
        /// Event arguments
        /// </param>
        private void pic_Close_MouseHover(object sender, EventArgs e)
        {
            try
            {
                // The tooltip is attached on first hover. ShowAlways, set in the designer, lets it
                // show while the form is not active.
                toolTips.SetToolTip(pic_Close, "Close");
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in DesktopNotify.pic_Close_MouseHover: " + ex.Message);
            }
        }

        /// <summary>
        /// This method is used to give tooltip on progress bar
        /// </summary>
        /// <param name="sender">
        /// The source of the event
        /// </param>
        /// <param name="e">
        /// Event arguments
        /// </param>
        private void prgs_Quota_MouseHover(object sender, EventArgs e)
        {
            try
            {
                toolTips.SetToolTip(prgs_Quota, "Total storage space used");
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in DesktopNotify.prgs_Quota_MouseHover: " + ex.Message);
            }
        }

        /// <summary>
        /// This method is used to give tooltip on label quota
        /// </summary>
        /// <param name="sender">
        /// The source of the event
        /// </param>
        /// <param name="e">
        /// Event arguments
        /// </param>
        private void lblQuota_MouseHover(object sender, EventArgs e)
        {
            try
            {
                toolTips.SetToolTip(lblQuota, "Total storage space used");
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in DesktopNotify.lblQuota_MouseHover: " + ex.Message);
            }
        }

        /// <summary>
        /// This method sets the picture box image when ever mouse hovers over it
        /// </summary>
        /// <param name="sender">
        /// The source of the event
        /// </param>
        /// <param name="e">
        /// Event arguments
        /// </param>
        private void pictUpgradeNow_MouseHover(object sender, EventArgs e)
        {
            try
            {
                pictUpgradeNow.Image = global::LorsaRel.Properties.Resources.ide_notification_upgrade_ovr;
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in DesktopNotify.pictUpgradeNow_MouseHover: " + ex.Message);
            }
        }

        /// <summary>
        /// This method sets the picture box image when ever mouse leaves
        /// </summary>
        /// <param name="sender">
        /// The source of the event
        /// </param>
        /// <param name="e">
        /// Event arguments
        /// </param>
        private void pictUpgradeNow_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                pictUpgradeNow.Image = global::LorsaRel.Properties.Resources.ide_notification_upgrade_nor;
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in DesktopNotify.pictUpgradeNow_MouseLeave: " + ex.Message);
            }
        }

        /// <summary>
        /// This method is used to set the image when ever the mouse down event fired
        /// </summary>
        /// <param name="sender">
        /// The source of the event
        /// </param>
        /// <param name="e">
        /// Mouse event arguments
        /// </param>
        private void pictUpgradeNow_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // The pressed image is shown only for the left button, matching the release check.
                if (e.Button == MouseButtons.Left)
                {
                    pictUpgradeNow.Image = global::LorsaRel.Properties.Resources.ide_notification_upgrade_clk;
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in DesktopNotify.pictUpgradeNow_MouseDown: " + ex.Message);
            }
        }

        /// <summary>
        /// This method is used to set the image when ever the mouse up event fired and opens the upgrade link.
        /// </summary>
        /// <param name="sender">
        /// The source of the event
        /// </param>
        /// <param name="e">
        /// Mouse event arguments
        /// </param>
        private void pictUpgradeNow_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // Only the left button counts. The normal image is restored before the upgrade
                // action fires, so the button looks released while Preferences responds.
                if (e.Button == MouseButtons.Left)
                {
                    pictUpgradeNow.Image = global::LorsaRel.Properties.Resources.ide_notification_upgrade_nor;
                    pictUpgradeNow_Click();
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in DesktopNotify.pictUpgradeNow_MouseUp: " + ex.Message);
            }
        }

        /// <summary>
        /// This method will draw the rounded rectangle with the required size, color and dimenstions
        /// </summary>
        /// <param name="sender">
        /// The source of the event
        /// </param>
        /// <param name="e">
        /// Paint event arguments
        /// </param>
        private void pnl_Upgrade_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                Graphics e1 = e.Graphics;
                // Same inset as the form outline, so the border lands on the panel's edge pixels.
                Rectangle bgBnds = new Rectangle(-1, -1, pnl_Upgrade.Width + 1, pnl_Upgrade.Height + 1);
                Pen penBody = new Pen(Color.FromArgb(223, 183, 183));
                Graphics g = this.CreateGraphics();
                DrawRoundedRectangle(e1, bgBnds, 1, penBody, Color.Transparent);
                penBody.Dispose();
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in DesktopNotify.pnl_DesktopNotify_Paint: " + ex.Message);
            }
        }
    }
}
