using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using obrovex;

namespace LorsaRel
{
    /// <summary>
    /// The declaration part of Preferences: the controls that InitializeComponent creates, the
    /// form's own fields and constants, and the user32 functions its handlers call.
    /// </summary>
    public partial class Preferences : System.Windows.Forms.Form
    {
        #region "Constants"
        /// <summary>
        /// A non-client left-button-down with wParam 2 (HTCAPTION) starts a window drag.
        /// </summary>
        private const int WM_NCLBUTTONDOWN = 0xA1;
        /// <summary>
        /// The engine's progress and bandwidth messages arrive as WM_COPYDATA.
        /// </summary>
        private const int WM_COPYDATA = 0x4A;
        /// <summary>
        /// Caption bar height; also the auto-pause throttle used when none is stored.
        /// </summary>
        private const int cCaption = 25;
        /// <summary>
        /// The end of a progress balloon that opens the progress window when clicked.
        /// </summary>
        private const string MSG_CLICK_DETAILS = "Click here for details";
        #endregion

        #region "Variables"
        private Util objUtil;
        private Mutex m_AppMutex;
        private ViewLogs frmViewLogs;
        private SendErrorReport frmSendReport;
        private ManageScheduler frm_ManageSch;
        private Image m_BriveDorLogo;
        private Image MyBitmap;
        private bool bLoadCalled = false;
        private bool m_WindowMaximized = false;
        private bool bBallonVisible = false;
        private bool bOverQuotaIcon = false;
        private bool bpReceiveCall = false;
        private int bCount = 0;
        private int nCount = 0;
        private int nDefaultCount = 0;
        /// <summary>
        /// This starts at the time the form is constructed, not when it loads.
        /// </summary>
        private DateTime dtPrvStatus = DateTime.Now;
        private COPYDATASTRUCT dt_struct;
        /// <summary>
        /// Kept in a field so that the delegate stays alive while the window procedure points at it.
        /// </summary>
        private Win32WndProc newWndProc;
        /// <summary>
        /// Holds a window procedure in the int form that SetWindowLong returns and CallWindowProc
        /// takes as lpPrevWndFunc. It is 0 until it is set.
        /// </summary>
        private int lpPrevWndProc = 0;

        /// <summary>
        /// The older name of the settings section, which is the same section as ELMERAIDRIVE.
        /// </summary>
        private string IBACKUPIDRIVE
        {
            get { return ELMERAIDRIVE; }
        }
        #endregion

        #region "user32"
        /// <summary>
        /// Mouse capture must be released before WM_NCLBUTTONDOWN is sent with HTCAPTION. While a
        /// control still holds the capture, the system does not begin the move.
        /// </summary>
        [DllImport("user32")]
        private static extern bool ReleaseCapture();
        /// <summary>
        /// SendMessage returns only after the message has been handled, so a caption drag started
        /// with it blocks until the mouse button is released.
        /// </summary>
        [DllImport("user32")]
        private static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
        /// <summary>
        /// Returns 0 when no window matches.
        /// </summary>
        [DllImport("user32")]
        private static extern int FindWindow(string lpClassName, string lpWindowName);
        /// <summary>
        /// Takes the handle as an int, in the form FindWindow returns it. Windows can refuse to
        /// bring another window to the front; it then returns false and usually flashes the taskbar
        /// button instead.
        /// </summary>
        [DllImport("user32")]
        private static extern bool SetForegroundWindow(int hWnd);
        /// <summary>
        /// The return value tells whether the window was visible before the call, not whether the
        /// call succeeded.
        /// </summary>
        [DllImport("user32")]
        private static extern bool ShowWindow(int hWnd, int nCmdShow);
        /// <summary>
        /// With index -4 (GWL_WNDPROC) this sets the window procedure and returns the previous one.
        /// </summary>
        [DllImport("user32", EntryPoint = "SetWindowLong")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int newProc);
        /// <summary>
        /// Messages the replacement procedure does not handle itself must be passed on through this
        /// call, or the form stops painting and responding.
        /// </summary>
        [DllImport("user32", EntryPoint = "CallWindowProc")]
        private static extern int CallWindowProc(int lpPrevWndFunc, int hWnd, int Msg, IntPtr wParam, IntPtr lParam);
        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Components held by the container are disposed here. Controls on the form are
            // disposed by base.Dispose through its Controls collection.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // This runs whatever the value of disposing, so the base class still releases its own
            // resources during finalization.
            base.Dispose(disposing);
        }

        private System.Windows.Forms.Panel pnl_TopRight;
        private System.Windows.Forms.PictureBox pic_Close;
        private System.Windows.Forms.PictureBox pic_Minimize;
        private System.Windows.Forms.Label lbl_BlueStrip;
        private System.Windows.Forms.Label lbl_Version;
        private System.Windows.Forms.Label lbl_TabControlPatch;
        private System.Windows.Forms.ImageList imageListFilesDir;
        private System.Windows.Forms.Label lblPreferences;
        private System.Windows.Forms.Label lblAppUsername;
        private System.Windows.Forms.Label lblChangePswd;
        private System.Windows.Forms.ContextMenuStrip mnu_lvwExclFullPath;
        private System.Windows.Forms.ToolStripMenuItem mnuExclInsertFullPathFile;
        private System.Windows.Forms.ToolStripMenuItem mnuExclInsertFullPathDir;
        private System.Windows.Forms.ToolStripMenuItem mnuExclDeleteFullPath;
        private System.Windows.Forms.ContextMenuStrip mnu_lvwExclPartPath;
        private System.Windows.Forms.ToolStripMenuItem mnuExclInserPartPathFile;
        private System.Windows.Forms.ToolStripMenuItem mnuExclInsertPartPathDir;
        private System.Windows.Forms.ToolStripMenuItem mnuExclDeletePartPath;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.ContextMenuStrip mnuTray;
        private System.Windows.Forms.ToolStripMenuItem mnuQuotaUpgrade;
        private System.Windows.Forms.ToolStripMenuItem mnuReferral;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem mnuLaunchBriveDor;
        private System.Windows.Forms.ToolStripMenuItem mnuBriveDorWebsite;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem mnuCheckForUpdate;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem mnuPreferences;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem mnuStatus;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mnuScheduler;
        private System.Windows.Forms.ToolStripMenuItem mnuManageAllSchJob;
        private System.Windows.Forms.ToolStripMenuItem mnuPauseBackup;
        private System.Windows.Forms.ToolStripMenuItem mnuStopSchBackup;
        private System.Windows.Forms.ToolStripMenuItem mnuDisableBackupSch;
        private System.Windows.Forms.ToolStripMenuItem mnuBackupNow;
        private System.Windows.Forms.ToolStripMenuItem mnuEditScheduler;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mnuCDP;
        private System.Windows.Forms.ToolStripMenuItem mnuWebManagement;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem mnuViewLogs;
        private System.Windows.Forms.ToolStripMenuItem mnuSendErrReport;
        private System.Windows.Forms.ToolStripMenuItem mnuHelp;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem mnuQuit;
        /// <summary>
        /// A tray icon that is not disposed can stay in the notification area after exit until the
        /// pointer passes over it.
        /// </summary>
        private System.Windows.Forms.NotifyIcon notifyIconTray;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ContextMenuStrip mnu_Empty;
        private System.Windows.Forms.PictureBox pic_CheckUpdate;
        private System.Windows.Forms.PictureBox pict_Logo;
        private System.Windows.Forms.PictureBox pic_Upgrade;
        private System.Windows.Forms.PictureBox pic_TopSeparator;
        private System.Windows.Forms.ToolTip toolTips;
        private System.Windows.Forms.PictureBox pictHelp;
        private System.Windows.Forms.PictureBox pictResize;
        private TabControlEx tab_PrefTabCntrl;
        private System.Windows.Forms.TabPage Generaltabpage;
        private System.Windows.Forms.Panel panelGeneral;
        private System.Windows.Forms.Label lblMPC2;
        private System.Windows.Forms.Label lblMPC1;
        private System.Windows.Forms.PictureBox pictRestoreHelp;
        private System.Windows.Forms.CheckBox chkRestoreDest;
        private System.Windows.Forms.PictureBox pictVerHelp;
        private System.Windows.Forms.CheckBox chkVer;
        private System.Windows.Forms.PictureBox pictOpenFileBrowse;
        private System.Windows.Forms.PictureBox pictAlert7days;
        private System.Windows.Forms.PictureBox pictMPC;
        private System.Windows.Forms.PictureBox pictOpenFile;
        private System.Windows.Forms.PictureBox pictCDPHelp;
        private System.Windows.Forms.TextBox textBox_MPC;
        private System.Windows.Forms.PictureBox pictVSStemppath;
        private System.Windows.Forms.CheckBox chk7DaysAlert;
        /// <summary>
        /// Value is a decimal kept within Minimum and Maximum, so reading it as a count needs a
        /// conversion.
        /// </summary>
        private System.Windows.Forms.NumericUpDown UpDnNotify;
        private System.Windows.Forms.Label lblAlertMsg;
        private System.Windows.Forms.CheckBox chkshutdown;
        private System.Windows.Forms.CheckBox chkMultiPC;
        private System.Windows.Forms.TextBox txtVSStemppath;
        private System.Windows.Forms.Label lblCache;
        private System.Windows.Forms.CheckBox chkVSSforOPenfiles;
        private System.Windows.Forms.ComboBox cmbCDPFreq;
        private System.Windows.Forms.Label lblCDPFreq;
        private System.Windows.Forms.CheckBox chkCDP;
        private System.Windows.Forms.TabPage Excludetabpage;
        private System.Windows.Forms.Panel panelExclude;
        private System.Windows.Forms.Label lblExclInfo;
        private System.Windows.Forms.PictureBox pictExclHelp;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ListView lvwExclFullPath;
        private System.Windows.Forms.ColumnHeader colmn1;
        private System.Windows.Forms.ListView lvwExclPartPath;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Label lblExclTitle;
        private System.Windows.Forms.TabPage Advancedabpage;
        private System.Windows.Forms.Panel panelAdvanced;
        private System.Windows.Forms.PictureBox pictAutosyncHelp;
        private System.Windows.Forms.Label lblAutosyncPerc;
        private System.Windows.Forms.NumericUpDown UpDnAutoSyncPerc;
        private System.Windows.Forms.Label lblAutosyncDays;
        private System.Windows.Forms.NumericUpDown UpDnAutoSyncDays;
        private System.Windows.Forms.CheckBox ChkAutoSync;
        private System.Windows.Forms.PictureBox pictMapDriveHelp;
        private System.Windows.Forms.PictureBox pictMapSetupHelp;
        private System.Windows.Forms.Label lblMapDriveSetup;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.TextBox txtMapPassword;
        private System.Windows.Forms.TextBox txtMapUsername;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblUsername;
        private System.Windows.Forms.CheckBox chkAuthentication;
        private System.Windows.Forms.TextBox txtShareName;
        private System.Windows.Forms.ComboBox cmbMapDriveList;
        private System.Windows.Forms.Label lblShareName;
        private System.Windows.Forms.Label lblDrives;
        private System.Windows.Forms.TabPage Networktabpage;
        private System.Windows.Forms.Panel panelNetwork;
        private System.Windows.Forms.PictureBox pictBW;
        private System.Windows.Forms.PictureBox pictProxy;
        private System.Windows.Forms.PictureBox pictAutoPause;
        private System.Windows.Forms.Label lblBWThrottle;
        /// <summary>
        /// A TrackBar's Value is always within Minimum..Maximum. Setting it outside that range
        /// throws ArgumentOutOfRangeException, so stored settings must be checked before they are
        /// assigned.
        /// </summary>
        private System.Windows.Forms.TrackBar Sliderpause;
        private System.Windows.Forms.TrackBar sliderBandwidth;
        private System.Windows.Forms.Label lblPause;
        private System.Windows.Forms.Label lablBandWidth;
        private System.Windows.Forms.Label lblBW2;
        private System.Windows.Forms.Label lblBW1;
        private System.Windows.Forms.CheckBox chkbandwidth;
        private System.Windows.Forms.Label lblProxyDetails;
        private System.Windows.Forms.Label lblProxyPassword;
        private System.Windows.Forms.Label lblProxyUsername;
        private System.Windows.Forms.TextBox txtProxyPassword;
        private System.Windows.Forms.TextBox txtProxyUsername;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.Label lblServer;
        private System.Windows.Forms.CheckBox chkProxyAuthenticate;
        private System.Windows.Forms.TextBox txtProxyPort;
        private System.Windows.Forms.TextBox txtProxyServer;
        /// <summary>
        /// While AutoCheck is on, checking one radio button clears any other radio button in the
        /// same parent container.
        /// </summary>
        private System.Windows.Forms.RadioButton rbManual;
        private System.Windows.Forms.RadioButton rbAuto;
        private System.Windows.Forms.RadioButton rbNoProxy;
    }
}
