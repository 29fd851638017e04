/*
 * Holds the declaration side of the main window's partial form class: Win32 message and style
 * constants, the designer's control fields, native imports, and the runtime flags and caches that
 * the other partial parts read and write. Because the class is partial, every field here is one
 * shared piece of instance state for all parts, so a flag set in one handler is seen by every
 * other part on the same form. The static mutex and static operation status are different: they
 * belong to the type, not to any one window. Dispose, at the end, frees the designer's component
 * container first and then lets the base form release its controls and window handle.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Text;
using System.Threading;
using System.IO;
using System.Diagnostics;

using TreeView.Controls.Tree;
using ProgressBarControl;
using SearchBarControl;
using SchedulerControl;
using LogViewerControl;
using System.Collections.Generic;


namespace BriveDor
{
    public partial class Main_UI : System.Windows.Forms.Form
    {
        #region "GOBAL VARIABLE DECLERATION"
        /// <summary>
        /// Constants for WndProc
        /// </summary>
        ///
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;
        /// <summary>
        /// The four custom message numbers all lie between 0x0400 (1024) and 0x7FFF (32767), the
        /// range Windows leaves for private window-class messages, so they cannot collide with
        /// system messages; sender and receiver must agree on each exact value, so changing one
        /// means changing both sides.
        /// </summary>
        public const int WM_SCH = 23228;
        public const int WM_SCH_PROG = 27324;
        public const int WM_PREF_EXCL = 10940;
        public const int WM_MAINUI_LOADCOMPLETE = 16350; //For notify that Main_ui loadcomplete fully

        /// <summary>
        /// These style values are decimal forms of single bits (2^25, 2^17, 2^16 and 2^19), so they
        /// can be combined with bitwise OR without overlapping and tested with bitwise AND.
        /// </summary>
        private const int WS_CLIPCHILDREN = 33554432;
        private const int WS_MINIMIZEBOX = 131072;
        private const int WS_MAXIMIZEBOX = 65536;
        private const int WS_SYSMENU = 524288;
        /// <summary>
        /// CS_DBLCLKS is a window-class style; without it Windows sends two single clicks to a
        /// window instead of a double-click message.
        /// </summary>
        private const int CS_DBLCLKS = 8;
        private const int cGrip = 8; // Grip size        
        private const int cCaption = 25; // Caption bar height;
        /// <summary>
        /// As the index for SetWindowLong, -4 selects the window procedure slot: the call installs
        /// a new procedure and returns the previous one.
        /// </summary>
        private const int GWL_WNDPROC = -4;
        /// <summary>
        /// WM_COPYDATA carries a COPYDATASTRUCT pointer in lParam; Windows copies the block into
        /// the receiving process, and that copy is valid only while the receiver handles the
        /// message.
        /// </summary>
        private const int WM_COPYDATA = 0x4A;

        private const int CSIDL_MYVIDEO = 0xe;        // "My Document" videos folder
        /// <summary>
        /// As the nFolder argument to SHGetSpecialFolderPath, this selects the Favorites folder
        /// shared by all users rather than the current user's own.
        /// </summary>
        private const int CSIDL_COMMON_FAVORITES = 0x1f;

        #endregion
        // Form Free Designer Variables

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// These control fields are only declared here; none holds a control until they are
        /// assigned. Windows Forms controls must be read and changed only on the thread that
        /// created them, so worker threads have to marshal updates through Invoke or BeginInvoke.
        /// </summary>
        private TabControlEx tab_MainTabCntrl;
        private System.Windows.Forms.TabPage Schtabpage;
        private System.Windows.Forms.TabPage Logtabpage;
        private System.Windows.Forms.PictureBox pic_Logo;
        private System.Windows.Forms.Panel pnl_TopRight;
        private System.Windows.Forms.PictureBox pic_Close;
        private System.Windows.Forms.PictureBox pic_Maximize;
        private System.Windows.Forms.PictureBox pic_Minimize;
        private System.Windows.Forms.Label lbl_BlueStrip;
        private System.Windows.Forms.Label lbl_UserName;
        private System.Windows.Forms.Panel pnl_Upgrade;
        private System.Windows.Forms.PictureBox pic_Upgrade;
        private System.Windows.Forms.PictureBox pic_TopSeparator;
        private System.Windows.Forms.Label lbl_Header;
        private System.Windows.Forms.Label lbl_Version;
        private System.Windows.Forms.Panel pnl_NextSchTime;
        private System.Windows.Forms.PictureBox pic_TabSeparator1;
        private System.Windows.Forms.PictureBox pic_TabSeparator2;
        private System.Windows.Forms.Label lbl_NxtSchStatic;
        private System.Windows.Forms.Label lbl_NxtSchTime;
        private System.Windows.Forms.PictureBox pic_Back;
        private System.Windows.Forms.Panel pnl_BkpMainUI_Progress;
        private System.Windows.Forms.Label lbl_BkpMsgDisplay;
        private System.Windows.Forms.PictureBox pic_TabSeperator;
        private System.Windows.Forms.PictureBox pic_ShowBkPrgs;
        private System.Windows.Forms.Label lbl_BkpPerctDispaly;
        private System.Windows.Forms.TabPage Backuptabpage;
        private System.Windows.Forms.Label lbl_TabControlPatch;
        private BufferedPanel pnl_Sync;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.PictureBox pictureBox10;
        private BufferedPanel pnl_SearchIcons;
        private System.Windows.Forms.PictureBox Restore_Search;
        private System.Windows.Forms.PictureBox pictureBox15;
        private System.Windows.Forms.PictureBox pictSearchShare;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private TreeControl TreeView_Local;
        private ListViewControl.ListViewControl Sch_LV_bkset_Ctrl;
        private System.Windows.Forms.PictureBox pictBackupNow;
        private System.Windows.Forms.ContextMenuStrip Menu_Restore;
        private System.Windows.Forms.ToolStripMenuItem mnu_Version;
        private System.Windows.Forms.ToolStripMenuItem mnu_CreateFolder;
        private System.Windows.Forms.ToolStripMenuItem mnu_RefreshFolder;
        private System.Windows.Forms.ToolStripMenuItem mnu_Rename;
        private System.Windows.Forms.ToolStripTextBox mnu_RenameTextbox;
        private System.Windows.Forms.ToolStripTextBox mnu_CreateDirTextbox;
        private System.Windows.Forms.ImageList imageListFilesDir;
        private System.Windows.Forms.ComboBox FilterLogFiles;
        private System.Windows.Forms.ToolStripMenuItem searchToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip Menu_Search;
        private System.Windows.Forms.ToolStripMenuItem mnuSearchVersion;
        private System.Windows.Forms.ToolStripMenuItem mnuSearchShare;
        private System.Windows.Forms.ToolStripTextBox mnu_SearchTextBox;
        private System.Windows.Forms.Panel panelBackupProg;
        private BufferedPanel pnl_BkpPrgsResumeStop;
        private System.Windows.Forms.PictureBox pictBkpPauseRes;
        private System.Windows.Forms.PictureBox pictBkpstop;
        private ProgressBarControl.ProgressBar progressBarBkp;
        private System.Windows.Forms.PictureBox pictBkpHide;
        private System.Windows.Forms.CheckBox chkAutoPause;
        private System.Windows.Forms.Label lblBkpTimeLeft;
        private System.Windows.Forms.Label lblBkpTimeElapsed;
        private System.Windows.Forms.Label lbl_BkpProgPerc;
        private System.Windows.Forms.Label lbl_BkpFilePath;
        private System.Windows.Forms.Label lblBkpRestProg;
        private BufferedPanel pnl_TrashIcons;
        private System.Windows.Forms.PictureBox Restore_Trash;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.PictureBox pictureBox17;
        private BufferedPanel pnl_RestoreIcons;
        private System.Windows.Forms.PictureBox pictureBox1111;
        private System.Windows.Forms.PictureBox pictureBox12;
        private System.Windows.Forms.PictureBox pictTreeViewShare;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel pnl_MainUI_ProgRest;
        private BufferedPanel RestorePauseStop;
        private System.Windows.Forms.PictureBox pictRestorePauseRes;
        private System.Windows.Forms.PictureBox pictStopRestore;
        private System.Windows.Forms.Label lbl_RestPercDispaly;
        private System.Windows.Forms.PictureBox pic_ShowRestPrgs1;
        private System.Windows.Forms.Label lbl_RestMsgDisplay;
        private System.Windows.Forms.PictureBox pictureBox7;
        private BufferedPanel BackupPauseStop;
        private System.Windows.Forms.PictureBox pictBackupPauseRes;
        private System.Windows.Forms.PictureBox pictStopBackup;
        private System.Windows.Forms.ToolStripMenuItem mnu_GetFolderSize;
        /// <summary>
        /// The public fields in this list, such as the quota bar, search bar and restore
        /// destination box, can be reached from other classes, so the UI-thread rule applies to
        /// those callers too.
        /// </summary>
        public ProgressBarControl.ProgressBar prgs_Quota;
        public System.Windows.Forms.Label lbl_Quota;
        /// <summary>
        /// System.Windows.Forms.Timer raises Tick on the UI thread through the message loop, so
        /// tick handlers may touch controls directly, but a long handler stalls painting and input
        /// until it returns.
        /// </summary>
        private System.Windows.Forms.Timer timer_BkpProgress;
        private System.Windows.Forms.Label lblSearchPath;
        public SearchBarControl.SearchBar SearchBar;
        private System.Windows.Forms.Timer timer_RestoreProgress;
        public System.Windows.Forms.PictureBox pic_UsernameDownArrow;
        private System.Windows.Forms.ContextMenuStrip Menu_Local;
        private System.Windows.Forms.ToolStripMenuItem mnu_LocalRefresh;
        private System.Windows.Forms.ToolStripMenuItem mnu_ExcludeItem;
        private System.Windows.Forms.Timer timer_Message;
        private System.Windows.Forms.Label lbl_LogFilter;
        private System.Windows.Forms.ContextMenuStrip mnu_Empty;
        private System.Windows.Forms.Timer timer_BackupMsg;
        private System.Windows.Forms.Panel pnl_SchBackup;
        private System.Windows.Forms.Label lbl_schstatus;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.Timer timer_SchStatus;

        private System.Windows.Forms.TabPage Restoretabpage;
        private BufferedPanel pnl_RestoreDestSelect;
        private System.Windows.Forms.PictureBox pic_RestoreLocal;
        public System.Windows.Forms.TextBox txtbox_RestoreDestination;
        private System.Windows.Forms.Label lbl_RestoreLocation;
        private System.Windows.Forms.Label lbl_NotSelected;
        private System.Windows.Forms.PictureBox pic_Processing;
        private System.Windows.Forms.PictureBox pictRestore;
        private BufferedPanel pnl_OpMessage;
        private System.Windows.Forms.PictureBox pic_OnProcess;
        private System.Windows.Forms.PictureBox pic_StopOperartion;
        private System.Windows.Forms.Label lbl_OpeartionMessage;

        private BufferedPanel pnl_SearchPage;
        private System.Windows.Forms.Label lbl_SepratorSrchPg;
        private System.Windows.Forms.Label lbl_SrchPgNo2;
        private System.Windows.Forms.Label lbl_SrchPgNo1;
        private System.Windows.Forms.Label lbl_SrchPgNo3;
        private System.Windows.Forms.PictureBox pictSearchPrev;
        private System.Windows.Forms.PictureBox pictSearchNext;
        private System.Windows.Forms.Label label7;
        private ListViewControl.ListViewControl listViewControl1;
        private System.Windows.Forms.SplitContainer splitContainer3;
        public System.Windows.Forms.Label label8;
        public TreeControl treeControl1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.PictureBox pictureBox6;
        private ListViewControl.ListViewControl listViewControl2;
        private System.Windows.Forms.Panel panel2;
        private BufferedPanel bufferedPanel1;
        private System.Windows.Forms.PictureBox pictureBox8;
        private ProgressBarControl.ProgressBar progressBar1;
        private System.Windows.Forms.PictureBox pictureBox9;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.PictureBox pictureBox11;
        private System.Windows.Forms.PictureBox pictureBox14;
        private BufferedPanel bufferedPanel2;
        private System.Windows.Forms.PictureBox pictureBox18;
        private System.Windows.Forms.PictureBox pictureBox19;
        private System.Windows.Forms.Label label16;
        private BufferedPanel bufferedPanel3;
        private System.Windows.Forms.PictureBox pictureBox20;
        private System.Windows.Forms.Label label17;
        private BufferedPanel bufferedPanel4;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.PictureBox pictureBox21;
        private System.Windows.Forms.PictureBox pictureBox22;
        public System.Windows.Forms.TextBox textBox1;


        private System.Windows.Forms.SplitContainer splitContainer2;
        public System.Windows.Forms.Label lblNoItems;
        public TreeControl TreeView_Remote;
        private System.Windows.Forms.Panel pnl_VersionHistory;
        private System.Windows.Forms.Label lblVersionFileName;
        private System.Windows.Forms.PictureBox pict_CloseVerHistory;
        private ListViewControl.ListViewControl listview_VersionHistory;
        private System.Windows.Forms.Panel panelRestoreProg;
        private BufferedPanel pnl_PrgsResStopRest;
        private System.Windows.Forms.PictureBox pictReststop;
        private ProgressBarControl.ProgressBar progressBarRest;
        private System.Windows.Forms.PictureBox pictRestProgHide;
        private System.Windows.Forms.CheckBox chkRestAutoPause;
        private System.Windows.Forms.Label lblRestTimeLeft;
        private System.Windows.Forms.Label lblRestTimeElapsed;
        private System.Windows.Forms.Label lblProgPercRest;
        private System.Windows.Forms.Label lblRestFilePath;
        private System.Windows.Forms.Label lblRestoreProg;

        private ListViewControl.ListViewControl listView_Search;

        private System.Windows.Forms.PictureBox pict_VisualBkp1;
        private System.Windows.Forms.PictureBox pict_VisualBkp3;
        private System.Windows.Forms.PictureBox pict_VisualBkp2;
        private SchedulerControl.SchControl schControl;

        private System.Windows.Forms.ToolStripMenuItem shareToolStripMenuItem;

        private System.Windows.Forms.ContextMenuStrip Menu_BkpSet;
        private System.Windows.Forms.ToolStripMenuItem mnuDeleteItem;
        private System.Windows.Forms.ToolStripMenuItem mnuDeleteAllItems;
        private System.Windows.Forms.ToolStripMenuItem mnuViewExclusions;
        private System.Windows.Forms.Label lbl_SchNote;

        /// <summary>
        /// ToolTip settings apply to every control registered with the same instance, so tips
        /// needing different display settings need a separate component, as the second ToolTip
        /// field allows.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTips;
        private System.Windows.Forms.Timer timer_PanelRelocation;
        private int m_iWindowPosX;
        private int m_iWindowPosY;

        private System.Windows.Forms.ToolTip toolTipBalloon;

        private System.Windows.Forms.Timer timer_BkpElapsed;
        private System.Windows.Forms.Timer timer_RstElapsed;

        private System.Windows.Forms.Label lbl_Maximize;
        public System.Windows.Forms.Label lbl_WaterMarkBkpset;
        private System.Windows.Forms.Timer timer_Demo;

        private System.Windows.Forms.PictureBox pict_VisualRest1;
        private System.Windows.Forms.PictureBox pict_VisualRest3;
        private System.Windows.Forms.PictureBox pict_VisualRest2;

        private System.Windows.Forms.PictureBox pic_RefreshTooltip;

        /// <summary>
        /// Both delete-form references are plain fields, so each holds at most one open form at a
        /// time; assigning a new form replaces the reference without closing the old one.
        /// </summary>
        private SyncDeleteForm frmSyncDelete;
        private frm_PortableSyncDelete frmSyncPortableDelete;
        private System.Windows.Forms.Timer timer_MPCDisplay;

        private System.Windows.Forms.PictureBox pic_ArchiveCleanup;

        private System.Windows.Forms.ContextMenuStrip Menu_Resume;
        private System.Windows.Forms.ContextMenuStrip Menu_SchEnable;
        private System.Windows.Forms.ToolStripMenuItem mnu_SchEnable;
        private System.Windows.Forms.ToolStripMenuItem mnu_SchResume;

        private BufferedPanel pnl_RestorePortable;
        private System.Windows.Forms.PictureBox pic_RefreshPortable;
        private System.Windows.Forms.PictureBox pic_DeletePortable;
        private BufferedPanel bufferedPanel5;
        private System.Windows.Forms.PictureBox pictureBox13;
        private System.Windows.Forms.PictureBox pictureBox16;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox23;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox pictureBox24;
        private System.Windows.Forms.PictureBox pic_BriveDorOnlineBackup;


        private BufferedPanel pnl_SelectDrive;
        private System.Windows.Forms.ComboBox cmbbox_PortableDrive;
        private System.Windows.Forms.PictureBox pic_SelectDrive;
        public System.Windows.Forms.Label lblStorageSpace;

        private System.Windows.Forms.ToolStripMenuItem mnu_Reindex;
        private BufferedPanel bufferedPanel6;
        private System.Windows.Forms.PictureBox pictureBox25;
        private System.Windows.Forms.PictureBox pictureBox26;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.PictureBox pictureBox27;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.PictureBox pictureBox28;

        private System.Windows.Forms.Panel pnl_Verificationprogress;
        private System.Windows.Forms.PictureBox pictureBox31;
        private System.Windows.Forms.PictureBox pictureBox32;
        private System.Windows.Forms.Label label23;
        private BufferedPanel pnl_Help;
        private System.Windows.Forms.PictureBox pictHelp;
        private System.Windows.Forms.PictureBox pictureBox29;
        private System.Windows.Forms.Label lbl_VisualHelp;


        private LogViewerControl.LogViewer logViewer;

        private BufferedPanel pnl_BandwidthThrottle;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label lbl_BWPercentage;
        private System.Windows.Forms.ToolStripMenuItem mnu_CreateDir;
        private System.Windows.Forms.ToolStripTextBox mnu_txtBoxCreateDir;
        private System.Windows.Forms.TrackBar sliderBandwidth;
        private System.Windows.Forms.PictureBox pic_AutoPauseHelp;
        private System.Windows.Forms.PictureBox pic_BWHelp;
        private System.Windows.Forms.TextBox textBox_MPC;
        private System.Windows.Forms.PictureBox pictEditMPC;
        private System.Windows.Forms.Label lbl_MPC;


        private System.Windows.Forms.PictureBox pic_VisHlpSch4;
        private System.Windows.Forms.PictureBox pic_VisHlpSch3;
        private System.Windows.Forms.PictureBox pic_VisHlpSch2;
        private System.Windows.Forms.PictureBox pic_VisHlpSch1;

        /// <summary>
        /// SendMessage is synchronous: it returns only after the target window's procedure has
        /// handled the message, so a hung target thread blocks the caller.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.DLL")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, Int32 wParam, Int32 lParam); //To bring SyncUI
        /// <summary>
        /// The attribute binds to ReleaseCapture below even though comment lines sit between them.
        /// ReleaseCapture frees the mouse capture held by the calling thread's window, which lets a
        /// WM_NCLBUTTONDOWN and HT_CAPTION message sent right after it start a system drag.
        /// </summary>
        [DllImport("user32.DLL", EntryPoint = "ReleaseCapture")]

        //Aug-16->To move form on double clilck on top
        public static extern bool ReleaseCapture();
        /// <summary>
        /// SetParent returns the previous parent's handle, or zero on failure; the int return type
        /// holds that handle.
        /// </summary>
        [DllImport("user32.DLL", EntryPoint = "SetParent")]
        internal static extern int SetParent(IntPtr hWndChild, IntPtr hWndNewParent);
        /// <summary>
        /// On failure GetFileAttributes returns INVALID_FILE_ATTRIBUTES (0xFFFFFFFF), which shows
        /// up here as a FileAttributes value with every bit set rather than as an exception.
        /// SetLastError = true makes Marshal.GetLastWin32Error report the reason, such as a missing
        /// path.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetFileAttributes", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern FileAttributes GetFileAttributes(string lpFileName);
        /// <summary>
        /// The handle is taken as int, the same type FindWindow returns here, so a FindWindow
        /// result passes straight in; Windows may refuse the request and return false when the
        /// caller is not allowed to take the foreground.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow", SetLastError = true)]
        private static extern bool SetForegroundWindow(int hWnd);
        /// <summary>
        /// uSize counts characters, not bytes; the return is the number of characters copied, or
        /// the required size including the terminator when the buffer is too small, and zero on
        /// failure.
        /// </summary>
        [DllImport("kernel32", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint GetWindowsDirectory(StringBuilder lpBuffer, uint uSize);

        /// <summary>
        /// Being static, the mutex is shared by every Main_UI in the process rather than owned by
        /// one window.
        /// </summary>
        private static Mutex m_AppMutex;  //Prevent multiple Instances of UI    
        private ExecuteThread m_threadExcute = null;
        private Login frmLogin = null;
        public LocalBrowse m_LocalBrowser;
        /// <summary>
        /// Public and static, this one status object is shared by all Main_UI instances and by
        /// outside code; it stays null until something assigns it.
        /// </summary>
        public static OperationCompleteStatus m_OperComplete = null;
        bool bMoveFlag = false;
        bool IsVerificationpnlShown = false;
        System.Drawing.Size Last_formsize = new Size(0, 0); //Save the MainUI last size ,whenever Arrop shown we minimize main ui in for windowsmode
        System.Drawing.Image m_BriveDorLogo = null;
        private bool m_WindowMaximized;
        private System.Drawing.Rectangle m_prvFormPosition;
        private System.Drawing.Size m_prvMinFormSize;
        System.Drawing.Point m_PrvPrgsPnl;
        bool IsUsernameFocused = false;
        bool IsSearchWindow = false;//Added For new search
        bool IsTrashSearch = false;//Added For new search

        private bool bShowRestoreDemo = false;
        private bool bIsRstDemoShown = false;
        private bool bIsInstallation = false;

        //Restore location
        private bool bShowRestoreLoc = false;
        /// <summary>
        /// -1 is outside the range of valid tab page indices, so it marks that no previous tab has
        /// been recorded yet.
        /// </summary>
        private int m_LastTabIndex = -1;
        private int nPrgCnt = 0;
        private int Globalindex;
        private bool bPauseBackup = false;    //To know whether pause button clicked.

        /// <summary>
        /// These two public flags start false and can be read or set from other classes to find out
        /// whether a backup or restore is in progress.
        /// </summary>
        public bool bBackupIsRunning = false;
        public bool bRestoreIsRunning = false;

        /// <summary>
        /// Stopwatch measures with a monotonic high-resolution counter, so elapsed times are not
        /// thrown off by system clock changes; it stays null until created.
        /// </summary>
        private System.Diagnostics.Stopwatch bkp_elapsed;
        private System.Diagnostics.Stopwatch rst_elapsed;

        private TreeViewAdv _treeView_Local;
        private ListView Sch_LV_bkset;
        private TreeViewAdv _treeView_Remote;

        /// <summary>
        /// This is a value type. Copying SimpAutoAppPath into a local and editing the copy leaves
        /// the field unchanged. Members can be assigned in place only because SimpAutoAppPath is a
        /// field; as a property, such assignments would not compile.
        /// </summary>
        //Auto Backup Restore variables
        public Main_UI.STRUCTAUTOFILELIST SimpAutoAppPath = new STRUCTAUTOFILELIST();

        Image shadowdown;
        Image shadowRight;
        Image MyBitmap;

        /// <summary>
        /// SetWindowLong with GWL_WNDPROC returns the previous window procedure, and CallWindowProc
        /// takes that same value as an int, matching this field's type, so messages the new
        /// procedure does not handle can be passed on.
        /// </summary>
        private int lpPrevWndProc;
        private Win32WndProc newWndProc;

        #region "WndProc"
        /// <summary>
        /// SetWindowLong returns the previous value stored at nIndex, or zero on failure, with the
        /// error code available through SetLastError = true.
        /// </summary>
        [DllImport("user32", EntryPoint = "SetWindowLong", SetLastError = true)]
        static extern int SetWindowLong(IntPtr hWnd, int nIndex, int newProc);
        /// <summary>
        /// CallWindowProc passes a message to the given procedure and returns that procedure's
        /// result, which should be handed back unchanged to the window manager.
        /// </summary>
        [DllImport("user32", EntryPoint = "CallWindowProc")]
        static extern int CallWindowProc(int lpPrevWndFunc, int hWnd, int Msg, IntPtr wParam, IntPtr lParam);

        #endregion


        Parser m_XmlParser;
        private obrovex.EVSGlobals objGlobal;

        bool bModeLoadBackupSet = false;
        TreeViewControl TVControl;
        /// <summary>
        /// Both lists stay null until assigned, so code that reads them first has to handle null.
        /// </summary>
        System.Collections.Generic.List<string> EnumCriticalDatasetTmp;
        System.Collections.Generic.List<string> EnumBksetFilesTmpCont;

        String sTempStr;

        /// <summary>
        /// Both folder-browser models start as null, one for remote browsing and one marked for
        /// local, and remain unset until created.
        /// </summary>
        private FolderBrowserModel m_FBModel = null;
        private FolderBrowserModel m_FBLocalModel = null;

        /// <summary>
        /// As a bool field with no initializer, bPermission starts false.
        /// </summary>
        bool bPermission;

        /// <summary>
        /// The GetMailPaths imports take IntPtr arguments, so any buffer passed must be unmanaged
        /// or pinned, and must stay valid and large enough for the whole call; each returns a bool
        /// success flag.
        /// </summary>
        [DllImport("GetMailPaths.dll")]
        public static extern bool GetOutlkExpPath(IntPtr sOutLookEx);
        [DllImport("GetMailPaths.dll")]
        public static extern bool GetDesktopPath(long strFilePath);
        [DllImport("GetMailPaths.dll")]
        public static extern bool GetAutoMSOutlkPath(IntPtr strFilePath, IntPtr strWinPath);
        [DllImport("GetMailPaths.dll")]
        public static extern bool GetMSOutlkPath(IntPtr strFilePath, IntPtr strWinPath);
        [DllImport("GetMailPaths.dll")]
        public static extern bool GetWindowsMailPath(IntPtr sOutLookEx);
        /// <summary>
        /// FindWindow matches on class name, window title, or both; a null argument matches any
        /// value, and the return is zero when no window matches.
        /// </summary>
        [DllImport("User32.dll")]
        public static extern int FindWindow(string lpClassName, string lpWindowName);
        /// <summary>
        /// lpszPath must hold at least MAX_PATH (260) characters; with fCreate true the folder is
        /// created when it does not exist, and the call returns false when the folder cannot be
        /// resolved.
        /// </summary>
        [DllImport("shell32.dll")]
        private static extern bool SHGetSpecialFolderPath(
            IntPtr hwndOwner,
           [Out] StringBuilder lpszPath,
            int nFolder,
            bool fCreate);

        /// <summary>
        /// GetPrivateProfileString copies the value for section and key from the INI file into
        /// retVal, falling back to def when the key is missing. It returns the number of characters
        /// copied without the terminator, and size caps that count, so a long value is cut off.
        /// </summary>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// The disposing flag is true for a call through Dispose() and false for a finalizer call;
        /// managed objects such as the components container may only be touched when it is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The components container can be null when nothing was ever assigned to it, so
                // the check avoids a NullReferenceException. Disposing it releases the timers,
                // tooltips, menus and image lists registered with it.
                if (components != null)
                {
                    components.Dispose();
                }

            }
            // The base form call runs in both the disposing and finalizer cases; it disposes child
            // controls and destroys the window handle, so the form must not be used after this
            // returns.
            base.Dispose(disposing);
        }

    }
}
