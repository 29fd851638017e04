/*
 * A borderless preferences window and tray icon, customised at build time from string resources.
 * The constructor reads those resources to hide or show menus and tab pages, set names and images,
 * and move the proxy controls onto the General page. It then loads the user profile and runs the
 * load routines, and shows, minimises or hides itself according to the start option. The first
 * window message starts background loading and a hook exactly once. After that, WndProc and the
 * mouse-down handler give the frameless window resize edges and dragging, while the paint handlers
 * draw its gradient, border and banner strip.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using obrovex;
using System.Diagnostics;
using System.Threading;
using System.Resources;
namespace LorsaRel
{
    public partial class Preferences : Form
    {
        /// <summary>
        /// Compared against 1 in WndProc: only the value 1 starts the notify thread. With 3, set
        /// here and again in the constructor, the tray text is set to strPortable instead.
        /// </summary>
        int IDRIVEAPPLICATION = 3;
        /// <summary>
        /// Display name taken from the StrPortable resource. It is used to build the tray menu
        /// texts, the balloon title and the tray tooltip, so an empty resource leaves texts such as
        /// "Start " with no name.
        /// </summary>
        string strPortable = "";
        string strPortablePath = "";
        /// <summary>
        /// Folder that holds the profile files, ending in a backslash. It is filled by
        /// GetLocalandAppDataPath, with the executable's folder as the fallback.
        /// </summary>
        string LOCALPATH = "";
        string FILEPATHNAME = "";
        string IBCOMMON = "";
        string IBWINSERVERINI = "";
        string IBWINIDRIVEINI = "";
        string ELMERAIDRIVE = "";
        string EXE_VERSION_NO = "_600";
        string SUPPORT_FILE = "avoidbackupforsupport";
        string sUserName = "";
        string sDTPrvStatus = "";
        frmbkpProgress frmProgress = new frmbkpProgress();
        string strBalloonTipText = "";
        string sSchedulerDateTime = "";
        string sSmallDate = "";
        string sBackupsetname = "";
        string sDesktopName = "";
        string strNextTrfValue = "";
        List<MapDetails> arrMapDetails = new List<MapDetails>();
        string BRIVEDOR_GUI_EXE_NAME = "";
        /// <summary>
        /// Looks up images and icons by a name that is itself read from the string resources, as
        /// with the TrayLogo and NotifyIconTray keys.
        /// </summary>
        ResourceManager resourceManager = global::LorsaRel.Properties.Resources.ResourceManager;
        public Preferences(string strOptions, System.Threading.Mutex appMutex)
        {
            // Any exception in this try ends the constructor early and is only traced. A resource
            // holding text that bool.Parse or int.Parse rejects therefore skips every later step,
            // including LoadPreferences and the creation of frm_ManageSch.
            try
            {
                InitializeComponent();
                ResourceDictionary.Resources.GetResource("Title");

                // A fixed control type of 2 is set first. The PrefTabSetControlType resource below
                // replaces it when that resource is not empty.
                tab_PrefTabCntrl.SetControlType(2);
                pict_Logo.Location = new System.Drawing.Point(31, 420);

                this.AlignCtrlDefault();

                // These General-page controls are taken off the panel but stay alive as objects.
                // The later lines that align the alert and CDP help icons still set their
                // positions.
                panelGeneral.Controls.Remove(chkCDP);
                panelGeneral.Controls.Remove(pictCDPHelp);
                panelGeneral.Controls.Remove(lblCDPFreq);
                panelGeneral.Controls.Remove(cmbCDPFreq);
                panelGeneral.Controls.Remove(chkVer);
                panelGeneral.Controls.Remove(pictVerHelp);
                panelGeneral.Controls.Remove(chk7DaysAlert);
                panelGeneral.Controls.Remove(UpDnNotify);
                panelGeneral.Controls.Remove(lblAlertMsg);
                panelGeneral.Controls.Remove(pictAlert7days);
                panelGeneral.Controls.Remove(chkshutdown);

                // Adding a control to another collection takes it out of its former parent, so
                // these proxy controls move onto the General panel. The coordinates that follow
                // place them in the lower part of that panel.
                panelGeneral.Controls.Add(lblProxyDetails);
                panelGeneral.Controls.Add(pictProxy);
                panelGeneral.Controls.Add(rbNoProxy);
                panelGeneral.Controls.Add(rbAuto);
                panelGeneral.Controls.Add(rbManual);
                panelGeneral.Controls.Add(lblServer);
                panelGeneral.Controls.Add(lblPort);
                panelGeneral.Controls.Add(txtProxyServer);
                panelGeneral.Controls.Add(txtProxyPort);
                panelGeneral.Controls.Add(chkProxyAuthenticate);
                panelGeneral.Controls.Add(lblProxyUsername);
                panelGeneral.Controls.Add(lblProxyPassword);
                panelGeneral.Controls.Add(txtProxyUsername);
                panelGeneral.Controls.Add(txtProxyPassword);


                lblProxyDetails.Location = new Point(18, 219);
                // Help icons are chained to the Right edge of the label before them, so they
                // follow the label's actual width. With a label ending at x 120, for example, the
                // icon is placed at 121.
                pictProxy.Location = new Point(lblProxyDetails.Right + 1, 222);

                rbNoProxy.Location = new System.Drawing.Point(23, 255);
                rbAuto.Location = new System.Drawing.Point(23, 285);
                rbManual.Location = new System.Drawing.Point(23, 315);

                lblServer.Location = new System.Drawing.Point(157, 257);
                lblPort.Location = new System.Drawing.Point(380, 257);

                txtProxyServer.Location = new System.Drawing.Point(203, 254);
                txtProxyPort.Location = new System.Drawing.Point(415, 254);

                chkProxyAuthenticate.Location = new System.Drawing.Point(162, 292);
                lblProxyUsername.Location = new System.Drawing.Point(158, 328);
                lblProxyPassword.Location = new System.Drawing.Point(158, 362);
                txtProxyUsername.Location = new System.Drawing.Point(229, 325);
                txtProxyPassword.Location = new System.Drawing.Point(229, 359);

                // Tab order runs VSS path (1), multi-PC box (2), restore checkbox (3), then the
                // proxy fields from 4 to 11. The moved proxy controls therefore come after the
                // original General-page fields.
                rbNoProxy.TabIndex = 4;
                rbAuto.TabIndex = 5;
                rbManual.TabIndex = 6;
                txtProxyServer.TabIndex = 7;
                txtProxyPort.TabIndex = 8;
                chkProxyAuthenticate.TabIndex = 9;
                txtProxyUsername.TabIndex = 10;
                txtProxyPassword.TabIndex = 11;

                chkVSSforOPenfiles.Location = new System.Drawing.Point(20, 12);
                pictOpenFile.Location = new System.Drawing.Point(chkVSSforOPenfiles.Right + 1, 14);
                lblCache.Location = new System.Drawing.Point(37, 41);
                txtVSStemppath.Location = new System.Drawing.Point(lblCache.Right + 2, 39);
                pictVSStemppath.Location = new System.Drawing.Point(txtVSStemppath.Right + 4, 39);
                pictOpenFileBrowse.Location = new System.Drawing.Point(pictVSStemppath.Right + 3, 43);
                txtVSStemppath.TabIndex = 1;

                chkMultiPC.Location = new System.Drawing.Point(20, 95);
                pictMPC.Location = new System.Drawing.Point(chkMultiPC.Right + 1, 96);
                lblMPC1.Location = new System.Drawing.Point(37, 118);
                textBox_MPC.Location = new System.Drawing.Point(lblMPC1.Right + 2, 115);
                lblMPC2.Location = new System.Drawing.Point(textBox_MPC.Right + 2, 118);
                textBox_MPC.TabIndex = 2;

                chkRestoreDest.Location = new System.Drawing.Point(20, 169);
                pictRestoreHelp.Location = new System.Drawing.Point(chkRestoreDest.Right + 1, 172);
                chkRestoreDest.TabIndex = 3;

                mnuQuotaUpgrade.Visible = false;
                mnuReferral.Visible = false;
                toolStripMenuItem5.Visible = false;
                mnuCDP.Visible = false;
                IDRIVEAPPLICATION = 3;

                // Every optional resource below is applied only when its text is not empty. An
                // empty entry keeps the designer's value.
                if (ResourceDictionary.Resources.GetResource("PrefTabSetControlType").Length > 0)
                {
                    tab_PrefTabCntrl.SetControlType(int.Parse(ResourceDictionary.Resources.GetResource("PrefTabSetControlType")));
                }

                // The value is a comma-separated list of tab page keys, for example "TabA,TabB"
                // removes two pages. Parts are not trimmed, so "TabA, TabB" looks for a key with a
                // leading space. RemoveByKey does nothing for a key that is not found.
                if (ResourceDictionary.Resources.GetResource("PrefTabPagesRemove").Length > 0)
                {
                    string sRemove = ResourceDictionary.Resources.GetResource("PrefTabPagesRemove");
                    string[] sPref = sRemove.Split(',');
                    foreach (string sTabPage in sPref)
                    {
                        tab_PrefTabCntrl.TabPages.RemoveByKey(sTabPage);
                    }
                }
                if (ResourceDictionary.Resources.GetResource("MenuStatus").Length > 0)
                {
                    // bool.Parse accepts only "true" or "false" in any case, with surrounding
                    // white space. Any other text throws and lands in the outer catch.
                    mnuStatus.Visible = bool.Parse(ResourceDictionary.Resources.GetResource("MenuStatus"));
                }
                if (ResourceDictionary.Resources.GetResource("MenuScheduler").Length > 0)
                {
                    mnuScheduler.Visible = bool.Parse(ResourceDictionary.Resources.GetResource("MenuScheduler"));
                }
                if (ResourceDictionary.Resources.GetResource("MenuCDP").Length > 0)
                {
                    mnuCDP.Visible = bool.Parse(ResourceDictionary.Resources.GetResource("MenuCDP"));
                }
                if (ResourceDictionary.Resources.GetResource("MenuWebManagement").Length > 0)
                {
                    mnuWebManagement.Visible = bool.Parse(ResourceDictionary.Resources.GetResource("MenuWebManagement"));
                }
                if (ResourceDictionary.Resources.GetResource("ToolStripSeparator1").Length > 0)
                {
                    toolStripSeparator1.Visible = bool.Parse(ResourceDictionary.Resources.GetResource("ToolStripSeparator1"));
                }
                if (ResourceDictionary.Resources.GetResource("ToolStripMenuItem1").Length > 0)
                {
                    toolStripMenuItem1.Visible = bool.Parse(ResourceDictionary.Resources.GetResource("ToolStripMenuItem1"));
                }
                if (ResourceDictionary.Resources.GetResource("ToolStripMenuItem2").Length > 0)
                {
                    toolStripMenuItem2.Visible = bool.Parse(ResourceDictionary.Resources.GetResource("ToolStripMenuItem2"));
                }
                if (ResourceDictionary.Resources.GetResource("TrayTitle").Length > 0)
                {
                    this.Text = ResourceDictionary.Resources.GetResource("TrayTitle");
                }
                if (ResourceDictionary.Resources.GetResource("StrPortable").Length > 0)
                {
                    strPortable = ResourceDictionary.Resources.GetResource("StrPortable");
                }
                if (ResourceDictionary.Resources.GetResource("StrPortablePath").Length > 0)
                {
                    strPortablePath = ResourceDictionary.Resources.GetResource("StrPortablePath");
                }
                if (ResourceDictionary.Resources.GetResource("GUI_EXE_NAME").Length > 0)
                {
                    BRIVEDOR_GUI_EXE_NAME = ResourceDictionary.Resources.GetResource("GUI_EXE_NAME");
                }

                if (ResourceDictionary.Resources.GetResource("TrayLogo").Length > 0)
                {
                    // The resource text is a name passed to resourceManager. A missing name gives
                    // a null image, and an object of another type throws InvalidCastException.
                    pict_Logo.Image = (Image)resourceManager.GetObject(ResourceDictionary.Resources.GetResource("TrayLogo"));

                }
                if (ResourceDictionary.Resources.GetResource("NotifyIconTray").Length > 0)
                {
                    notifyIconTray.Icon = (Icon)resourceManager.GetObject(ResourceDictionary.Resources.GetResource("NotifyIconTray"));
                }
                IBWINSERVERINI = ResourceDictionary.Resources.GetResource("IBWINSERVERINI");
                IBWINIDRIVEINI = ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI");
                ELMERAIDRIVE = ResourceDictionary.Resources.GetResource("ELMERAIDRIVE");
                IBCOMMON = ResourceDictionary.Resources.GetResource("IBCOMMON");
                mnuLaunchBriveDor.Text = "Start " + strPortable;
                mnuQuit.Text = "Quit " + strPortable + " Tray";
                mnuCheckForUpdate.ToolTipText = "Upgrade to latest version of " + strPortable;
                m_AppMutex = appMutex;
                FileReadWrite fileObj = new FileReadWrite();
                // Both paths are passed by ref and filled by the call. An empty LOCALPATH
                // afterwards selects the executable's own folder.
                fileObj.GetLocalandAppDataPath(ref LOCALPATH, ref FILEPATHNAME);
                if (LOCALPATH == "")
                {
                    LOCALPATH = Path.GetDirectoryName(Application.ExecutablePath) + "\\";
                }
                // objUtil is built from the resolved paths, so every profile read and write below
                // goes through the folder chosen here.
                objUtil = new Util(LOCALPATH, FILEPATHNAME);

                string Json = "";
                // Every profile call builds the same folder as LOCALPATH + IBCOMMON + backslash;
                // with LOCALPATH "C:\App\" and IBCOMMON "Data" this gives "C:\App\Data\". The
                // "COMP" value is read only to test whether the profile has content.
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI,
                                                 ELMERAIDRIVE, "COMP", ref Json);
                // A blank COMP value (empty or whitespace only) makes SetDefaultINIKeys write the
                // defaults before any other profile key is read or written.
                if (Json.Trim() == "")
                {
                    SetDefaultINIKeys();
                }
                frmViewLogs = new ViewLogs();
                // Only the exact, case-sensitive text "senderr" selects the "FromMain" variant.
                // The later branch that opens the report uses the same exact comparison.
                if (strOptions == "senderr")
                {
                    frmSendReport = new SendErrorReport("FromMain");

                }
                else
                {
                    frmSendReport = new SendErrorReport("");
                }

                // Each help icon or label is placed directly after the control before it. For
                // example, a checkbox at Left 20 with Width 150 puts UpDnNotify at 170.
                UpDnNotify.Left = chk7DaysAlert.Left + chk7DaysAlert.Width;
                lblAlertMsg.Left = UpDnNotify.Left + UpDnNotify.Width;
                pictAlert7days.Left = lblAlertMsg.Right;

                pictCDPHelp.Left = chkCDP.Right;
                pictAutosyncHelp.Left = ChkAutoSync.Right;
                pictMapDriveHelp.Left = lblMapDriveSetup.Right;
                pictMapSetupHelp.Left = chkAuthentication.Right;

                pictProxy.Left = lblProxyDetails.Right;
                pictBW.Left = lblBWThrottle.Right;
                pictExclHelp.Left = lblExclTitle.Right;

                txtProxyPassword.UseSystemPasswordChar = true;
                txtMapPassword.UseSystemPasswordChar = true;

                // Without a system border the window has no caption or sizing frame. WndProc
                // supplies resize edges and Form1_MouseDown supplies dragging, and ResizeRedraw
                // makes the painted background redraw on every size change.
                this.FormBorderStyle = FormBorderStyle.None;
                this.DoubleBuffered = true;
                this.SetStyle(ControlStyles.ResizeRedraw, true);
                this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                this.SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint, true);
                m_BriveDorLogo = global::LorsaRel.Properties.Resources.ide_pref_logo;

                // The user name is read here and then passed on to ViewLogs.
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE,
                                                "UserName", ref sUserName);
                frmViewLogs.UserName = sUserName;

                // The label shows the trimmed name, while ViewLogs receives the value exactly as
                // read.
                lblAppUsername.Text = sUserName.Trim();

                // The logo is hidden before the password link is realigned. The link's right edge
                // then lines up with the hidden button's right edge, the same rule
                // AlignCtrlDefault uses for a hidden button.
                pic_Upgrade.Hide();
                lblChangePswd.Left = pic_Upgrade.Right - lblChangePswd.Width;

                // USEVSS and MultiPC are written as "1" into the profile on every construction.
                // This happens before LoadPreferences runs.
                objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE,
                                               "USEVSS", "1");

                objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE,
                                              "MultiPC", "1");

                LoadPreferences();
                LoadMapDriveDetails();
                LoadProxyDetails();

                // Unknown option texts match no branch, so the form is neither shown nor hidden
                // here and keeps the window state it was built with.
                if (strOptions.Trim().ToLower() == "pref")
                {
                    this.Show();
                }
                else if (strOptions.Trim().ToLower() == "proxytab")
                {
                    // The proxy controls were moved onto the General page above, so that page is
                    // selected. The exclusion tab below is reached by its position, 1, only while
                    // the page before it is present.
                    tab_PrefTabCntrl.SelectedTab = Generaltabpage;
                    this.Show();
                }
                else if (strOptions.Trim().ToLower() == "excltab")
                {
                    tab_PrefTabCntrl.SelectedIndex = 1;
                    this.Show();
                }
                else if (strOptions.Trim().ToLower() == "mininstall")
                {
                    // Install start: the form is minimised and hidden, and the tray balloon is
                    // shown instead, with a 20000 ms timeout.
                    WindowState = FormWindowState.Minimized;
                    notifyIconTray.BalloonTipTitle = strPortable;
                    notifyIconTray.BalloonTipText = strPortable + " tray helps you to launch desktop\nclient, change preferences, access\nthe website, get help and many more.";
                    notifyIconTray.BalloonTipIcon = ToolTipIcon.None;
                    notifyIconTray.BalloonTipIcon = toolTip1.ToolTipIcon;
                    notifyIconTray.ShowBalloonTip(20000);
                    this.Hide();
                }
                else if (strOptions.Trim().ToLower() == "min")
                {
                    WindowState = FormWindowState.Minimized;
                    this.Hide();

                }
                else if (strOptions == "senderr")
                {
                    WindowState = FormWindowState.Minimized;
                    // DoEvents lets pending messages, such as the minimise, be handled before the
                    // form hides and the error report opens.
                    Application.DoEvents();
                    this.Hide();
                    OpenSendErrReport();

                }
                // The scheduler form is created after the show or hide step, so it does not exist
                // while that step runs.
                frm_ManageSch = new ManageScheduler();

            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.Preferences(): " + ex.Message);
            }
        }
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            try
            {
                // bLoadCalled makes this block run once, on the first message of any kind that
                // reaches the window. That can happen during handle creation, before the form is
                // shown. The tray text or notify thread, the RemoteLoadMethod thread and pHook all
                // start from here.
                if (!bLoadCalled)
                {
                    bLoadCalled = true;
                    if (IDRIVEAPPLICATION == 1)
                    {
                        Thread tLoadNotify = new Thread(new ThreadStart(ThreadNotifyMethod));
                        tLoadNotify.Start();
                    }
                    else
                    {
                        notifyIconTray.Text = strPortable;
                    }
                    Thread tLoadThreadObj = new Thread(new ThreadStart(RemoteLoadMethod));
                    tLoadThreadObj.Start();
                    newWndProc = new Win32WndProc(fWindowProc);
                    pHook();
                }
                // While maximised, every message goes straight to the base handler, so no resize
                // edges are reported.
                if (m_WindowMaximized)
                {
                    base.WndProc(ref m);
                    return;
                }
                // 0x84 is WM_NCHITTEST. The window answers it itself so that an 8-pixel band
                // inside each client edge behaves like a sizing border.
                if (m.Msg == 0x84)
                {
                    // The screen point is packed in lParam: X in the low 16 bits and Y in the high
                    // 16 bits. Each is cast to short so that negative coordinates on monitors left
                    // of or above the primary one stay negative.
                    Point cur = new Point((short)(m.LParam.ToInt32() & 0xFFFF), (short)(m.LParam.ToInt32() >> 16));
                    cur = this.PointToClient(cur);
                    // Corners are tested before edges, so the first match wins. For a 793x545
                    // client, the point (790, 540) has X >= 785 and Y >= 537 and returns 17
                    // (HTBOTTOMRIGHT).
                    if (cur.X >= (ClientSize.Width - 8))
                    {
                        if (cur.Y >= (ClientSize.Height - 8))
                        {
                            m.Result = (System.IntPtr)17;
                            return;
                        }
                    }
                    // 14 is HTTOPRIGHT, 13 is HTTOPLEFT and 16 is HTBOTTOMLEFT.
                    if ((cur.X >= (ClientSize.Width - 8)) && cur.Y <= 8)
                    {
                        m.Result = (System.IntPtr)14;
                        return;
                    }
                    if (cur.X <= 8 && cur.Y <= 8)
                    {
                        m.Result = (System.IntPtr)13;
                        return;
                    }
                    if (cur.X <= 8)
                    {
                        if (cur.Y >= (ClientSize.Height - 8))
                        {
                            m.Result = (System.IntPtr)16;
                            return;
                        }
                    }
                    // Edge results are 11 (HTRIGHT), 10 (HTLEFT), 12 (HTTOP) and 15 (HTBOTTOM).
                    // For example, (3, 300) on a 545-high client matches only X <= 8 and returns
                    // 10.
                    if (cur.X >= (ClientSize.Width - 8))
                    {
                        m.Result = (System.IntPtr)11;
                        return;
                    }
                    if (cur.X <= 8)
                    {
                        m.Result = (System.IntPtr)10;
                        return;
                    }
                    if (cur.Y <= 8)
                    {
                        m.Result = (System.IntPtr)12;
                        return;
                    }
                    if (cur.Y >= (ClientSize.Height - 8))
                    {
                        m.Result = (System.IntPtr)15;
                        return;
                    }
                }
                // Points outside every band, and every other message, get the default handling.
                base.WndProc(ref m);
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.: " + ex.Message);
            }
        }

        /// <summary>
        /// Sets fixed positions and the default 793x545 size. The password link is right-aligned
        /// against pic_Upgrade: 10 pixels left of it when the button is visible, and flush with its
        /// right edge otherwise.
        /// </summary>
        private void AlignCtrlDefault()
        {
            this.pnl_TopRight.Left = 712;
            this.pic_Upgrade.Left = 681;
            this.pictHelp.Left = 751;
            // Control.Visible reads false while the parent form is not yet shown. When this runs
            // from the constructor, the else branch is therefore taken.
            if (pic_Upgrade.Visible)
            {
                this.lblChangePswd.Left = pic_Upgrade.Left - lblChangePswd.Width - 10;
            }
            else
            {
                this.lblChangePswd.Left = pic_Upgrade.Right - lblChangePswd.Width; 
            }
            this.lblAppUsername.Left = 432;

            this.tab_PrefTabCntrl.Width = 760;
            this.tab_PrefTabCntrl.Height = 430;
            this.lbl_BlueStrip.Width = 618;
            this.pic_TopSeparator.Left = 400;
            this.Size = new Size(793, 545);
        }

        /// <summary>
        /// ReleaseCapture followed by WM_NCLBUTTONDOWN with 2 (HTCAPTION) makes Windows treat the
        /// press as a press on a title bar, so dragging moves the borderless form. It is skipped
        /// while maximised.
        /// </summary>
        private void Form1_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (!m_WindowMaximized)
                {
                    ReleaseCapture();
                    SendMessage(Handle, WM_NCLBUTTONDOWN, 2, 0);
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.Form1_MouseDown: " + ex.Message);
            }
        }

        private void MoveTopRightPanel()
        {
            try
            {
                // The panel is kept 6 pixels from the right edge. With a form width of 793 and a
                // panel width of 75, X is 793 - 81 = 712, the value AlignCtrlDefault sets. The
                // separator then sits flush right, 6 pixels below the panel.
                pnl_TopRight.Location = new Point(this.Width - (pnl_TopRight.Width + 6), 5);                
                pic_TopSeparator.Location = new Point(this.Width - pic_TopSeparator.Width, pnl_TopRight.Bottom + 6);
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.MoveTopRightPanel: " + ex.Message);
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            try
            {
                // The gradient covers the client area, and the four 1-pixel rectangles trace the
                // outer edge in gray. With no border, Width and Height match the client size.
                Rectangle MyRectangle = new Rectangle(0, 0, this.ClientSize.Width, this.ClientSize.Height);
                Rectangle BottomBorder = new Rectangle(0, this.Height - 1, this.Width, 1);
                Rectangle LeftBorder = new Rectangle(0, 0, 1, this.Height);
                Rectangle TopBorder = new Rectangle(0, 0, this.Width, 1);
                Rectangle RightBorder = new Rectangle(this.Width - 1, 0, 1, this.Height);

                // LinearGradientBrush rejects a rectangle of zero width or height, so the fill is
                // skipped for an empty client area, for example when minimised. The border is
                // still drawn.
                if (MyRectangle.Width > 0 && MyRectangle.Height > 0)
                {
                    System.Drawing.Drawing2D.LinearGradientBrush MyLinearGradientBrush =
                        new System.Drawing.Drawing2D.LinearGradientBrush(MyRectangle,
                        Color.FromArgb(255, 251, 253, 254), Color.FromArgb(255, 210, 226, 238),
                        System.Drawing.Drawing2D.LinearGradientMode.Vertical);

                    e.Graphics.FillRectangle(MyLinearGradientBrush, MyRectangle);

                }
                e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(255, 144, 144, 144)), BottomBorder);
                e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(255, 144, 144, 144)), LeftBorder);
                e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(255, 144, 144, 144)), TopBorder);
                e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(255, 144, 144, 144)), RightBorder);
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.OnPaintBackground: " + ex.Message);
            }
        }

        private void Preferences_Move(object sender, EventArgs e)
        {
            try
            {
                // Redraws the tab control after every move of the form.
                this.tab_PrefTabCntrl.Invalidate();
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.Preferences_Move: " + ex.Message);
            }
        }

        private void DrawImages(Graphics g)
        {
            try
            {                
                // The logo is drawn at its natural size at (50, 10).
                g.DrawImage(m_BriveDorLogo, 50, 10, m_BriveDorLogo.Width, m_BriveDorLogo.Height);
                // X is Location.X + Width - (image width + 50). For a form at X 100, 793 wide,
                // with a 60-pixel image, this gives 100 + 793 - 110 = 783, at Y 5.
                g.DrawImage(global::LorsaRel.Properties.Resources.ide_MinMaxClose, new Point(
                        this.Location.X + this.Width - (global::LorsaRel.Properties.Resources.ide_MinMaxClose.Width + 50), 5));
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.DrawImages: " + ex.Message);
            }
        }

        private void lbl_BlueStrip_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                Graphics g1 = e.Graphics;
                Image bitmap1 = LorsaRel.Properties.Resources.pref_strip_topcenter;
                TextureBrush MyTextureBrush1 = new TextureBrush(bitmap1, System.Drawing.Drawing2D.WrapMode.Tile);
                // The middle texture is tiled from the left cap's width across strip width minus
                // right-cap width minus 12. For a 618 strip with 10-pixel caps, it covers x 10 to
                // 606. The caps are drawn afterwards over both ends.
                Rectangle MyRectangle = new Rectangle(LorsaRel.Properties.Resources.pref_strip_topleft.Width, 0,
                    lbl_BlueStrip.Width - LorsaRel.Properties.Resources.pref_strip_topright.Width - 12, bitmap1.Height);
                g1.FillRectangle(MyTextureBrush1, MyRectangle);

                MyBitmap = LorsaRel.Properties.Resources.pref_strip_topleft;
                if (MyBitmap != null)
                {
                    g1.DrawImage(MyBitmap, 0, 0, MyBitmap.Width, MyBitmap.Height);
                    MyBitmap.Dispose();
                }


                MyBitmap = LorsaRel.Properties.Resources.pref_strip_topright;
                if (MyBitmap != null)
                {
                    // The right cap is placed flush with the strip's right edge.
                    g1.DrawImage(MyBitmap, lbl_BlueStrip.Width - MyBitmap.Width, 0, MyBitmap.Width, MyBitmap.Height);
                    MyBitmap.Dispose();
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.lbl_BlueStrip_Paint: " + ex.Message);
            }
        }

        private void tab_MainTabCntrl_Selected(object sender, TabControlEventArgs e)
        {
            try
            {
                // Program.bLoadResource is a process-wide flag, so LoadResources runs only on the
                // first tab selection in the program.
                if (!Program.bLoadResource)
                {
                    ResourceDictionary.Resources.LoadResources(Program.appId);
                    Program.bLoadResource = true;
                }
                (sender as TabControlEx).Invalidate();
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.tab_MainTabCntrl_Selected: " + ex.Message);
            }
        }

        private void lbl_TabControlPatch_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // The patch is kept 8 pixels narrower than the blue strip, inset 4 pixels on each
                // side and 5 pixels high, directly under the strip. Its position is recomputed on
                // every paint.
                this.lbl_TabControlPatch.Size = new System.Drawing.Size(this.lbl_BlueStrip.Width - 8, 5);
                this.lbl_TabControlPatch.Location = new System.Drawing.Point(this.lbl_BlueStrip.Left + 4, this.lbl_BlueStrip.Bottom);
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.lbl_TabControlPatch_Paint: " + ex.Message);
            }
        }

        private void pic_Upgrade_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                this.pic_Upgrade.Image = global::LorsaRel.Properties.Resources.ide_btn_upgrade_clk;
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.pic_Upgrade_MouseDown: " + ex.Message);
            }
        }

        private void pic_Upgrade_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // Login is checked for every button. Only a left-button release restores the
                // normal image and acts: logged-in users go to pic_Upgrade_Click, and others get
                // the UpgradeLink URL opened by Process.Start when that resource is set.
                bool bLogin = CheckforAppLogin();
                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    this.pic_Upgrade.Image = global::LorsaRel.Properties.Resources.ide_btn_upgrade_nor;
                    if (bLogin)
                    {
                        pic_Upgrade_Click();
                    }
                    else
                    {
                        if (ResourceDictionary.Resources.GetResource("UpgradeLink").Length > 0)
                        {
                            Process.Start(ResourceDictionary.Resources.GetResource("UpgradeLink"));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.pic_Upgrade_MouseUp: " + ex.Message);
            }
        }

        private void pic_CheckUpdate_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                pic_CheckUpdate.Image = global::LorsaRel.Properties.Resources.ide_btn_chkupdate_clk;
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.pic_CheckUpdate_MouseDown: " + ex.Message);
            }
        }

        private void pic_CheckUpdate_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // Unlike the upgrade button, a release of any mouse button restores the image and
                // runs CheckForUpdates.
                pic_CheckUpdate.Image = global::LorsaRel.Properties.Resources.ide_btn_chkupdate_nor;
                CheckForUpdates();
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.pic_CheckUpdate_MouseUp: " + ex.Message);
            }
        }

        private void lblChangePswd_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // The cursor is set on the whole form. It stays a hand until Preferences_MouseMove
                // or Panel_MouseMove sets it back and clears the tooltips.
                this.Cursor = System.Windows.Forms.Cursors.Hand;
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.lblChangePswd_MouseMove: " + ex.Message);
            }
        }

        private void Preferences_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
                toolTip1.RemoveAll();
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.Preferences_MouseMove: " + ex.Message);
            }
        }

        private void panelGeneral_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // Three 15-pixel light bands run across the panel at y 70, 145 and 195, between
                // the groups of settings.
                System.Drawing.SolidBrush MyBrush = new SolidBrush(Color.FromArgb(251, 251, 251));
                Rectangle MyRectangle = new Rectangle(0, 70, panelGeneral.Width, 15);
                e.Graphics.FillRectangle(MyBrush, MyRectangle);

                MyRectangle = new Rectangle(0, 145, panelGeneral.Width, 15);
                e.Graphics.FillRectangle(MyBrush, MyRectangle);

                MyRectangle = new Rectangle(0, 195, panelGeneral.Width, 15);
                e.Graphics.FillRectangle(MyBrush, MyRectangle);

                // The block covers x 145 to 567 and y 245 to 387. This frames the proxy server,
                // port and login fields the constructor places from (157, 254) to (229, 359).
                MyBrush = new SolidBrush(Color.FromArgb(223, 231, 245));
                MyRectangle = new Rectangle(145, 245, 422, 142);
                e.Graphics.FillRectangle(MyBrush, MyRectangle);
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.panelGeneral_Paint: " + ex.Message);
            }
        }

        private void panelAdvanced_Paint(object sender, PaintEventArgs e)
        {
        }

        private void panelNetwork_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                System.Drawing.SolidBrush MyBrush = new SolidBrush(Color.FromArgb(251, 251, 251));
                // A 20-pixel band at y 218 and a shaded block over x 137 to 560, y 38 to 198, on
                // the network panel.
                Rectangle MyRectangle = new Rectangle(0, 218, panelGeneral.Width, 20);
                e.Graphics.FillRectangle(MyBrush, MyRectangle);

                MyBrush = new SolidBrush(Color.FromArgb(223, 231, 245));
                MyRectangle = new Rectangle(137, 38, 423, 160);
                e.Graphics.FillRectangle(MyBrush, MyRectangle);
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.panelNetwork_Paint: " + ex.Message);
            }
        }

        private void Panel_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
                toolTip1.RemoveAll();
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.Panel_MouseMove: " + ex.Message);
            }
        }
    }
}
