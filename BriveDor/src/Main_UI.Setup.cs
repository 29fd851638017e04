/*
 * Sets up and drives the main backup and restore window. The constructor loads the resource
 * dictionary for the BRIVEDOR application id, copies branding and path settings into fields and
 * UserDetails, applies visibility flags, and hooks shared handlers onto the local tree, remote
 * tree and backup-set list. After login, LoadUserDetails fills the backup set, marks excluded
 * items through traverse, lays out the upgrade panel from per-user profile values, truncates the
 * trace log, and starts worker threads for the remote tree and the quota. ShowHideVisualImg,
 * EnableControls and TerminateAllOperations then toggle help images, control access and teardown.
 * Most methods catch exceptions and only write them to the trace, so a failure leaves the window
 * partly set up instead of throwing.
 */
extern alias idata;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;

using obrovex;
using TreeView.Controls.Tree;
using System.Reflection;

namespace BriveDor
{
    public partial class Main_UI : Form
    {
        private String PVT_KEY = "PVT_KEY_PLACEHOLDER";

        /// <summary>
        /// Assigned in the constructor with no length check, unlike the fields below. It is the
        /// subfolder placed between the application or log path and the user folder whenever a
        /// profile INI path is built.
        /// </summary>
        private String IBCOMMON = "";
        /// <summary>
        /// INI file name passed to ReadUserProfile for the per-user QUOTALIMIT, SUBACC and PLAN
        /// values; it stays String.Empty if the resource is empty.
        /// </summary>
        private String IBWINSERVERINI = String.Empty;
        /// <summary>
        /// INI file name used when ShowHideVisualImg writes the ShowRestoreDemo value under the
        /// application path.
        /// </summary>
        private String IBWINIDRIVEINI = String.Empty;
        /// <summary>
        /// Passed to every ReadUserProfile and WriteUserProfile call in this file, next to the INI
        /// name and the key.
        /// </summary>
        private String IBACKUPIDRIVE = String.Empty;
        /// <summary>
        /// Read-only alias that returns the same string as IBACKUPIDRIVE.
        /// </summary>
        private String ELMERAIDRIVE { get { return IBACKUPIDRIVE; } }
        private String APP_VERSION = String.Empty;

        private String m_ItemCount = "";
        private List<FolderSizeList> FolderDataItems = new List<FolderSizeList>();
        private Hashtable Folderpaths = new Hashtable();
        private string sPrvItem = "";
        private String g_strCmdOptions = "";
        /// <summary>
        /// Keyed by the node Tag string. In traverse, any non-null value stored for a path forces
        /// that node to be excluded, whatever the partial-pattern check returned.
        /// </summary>
        public Hashtable Excludefolderfiles = new Hashtable();
        public List<String> Excludepartialfile = new List<String>();
        public List<String> Excludepartialfolder = new List<String>();
        
        private List<String> lstExcludefolderfiles = new List<String>();

        String m_VersionFileName = "";
        private String m_SreachPath = String.Empty;

        Hashtable HASH_DUPLICATE = new Hashtable();

        private int m_LogFilterDays = 7;
        public String sOutlookExpPath = "";
        public String sOutlookPath = "";
        private System.Resources.ResourceManager resourceManager = global::BriveDor.Properties.Resources.ResourceManager;

        /// <summary>
        /// strArgString equal to "1" switches on installation mode. AppMutex is only stored. If any
        /// step throws, the rest of the setup is skipped and only a trace line is written.
        /// </summary>
        public Main_UI(String strArgString, Mutex AppMutex)
        {
            try
            {
                // Must run first, because every GetResource call below reads from the dictionary
                // loaded here for this application id.
                ResourceDictionary.Resources.LoadResources((int)idata::ApplicationId.BRIVEDOR);
                UserDetails.IDRIVEAPPLICATION = (int)idata::ApplicationId.BRIVEDOR;

                #region InitializeComponent()
                // Wrapped on its own so a designer failure is traced and setup continues. The
                // control accesses that follow would then fail and drop into the outer catch.
                try
                {
                    InitializeComponent();
                }
                catch (Exception ex)
                {
                    Write_Trace("InitializeComponent: " + ex.Message);
                }
                #endregion

                
                // Each optional value is copied only when the resource is non-empty, so a missing
                // entry leaves the field at its String.Empty default.
                if (ResourceDictionary.Resources.GetResource("IBWINSERVERINI").Length > 0)
                {
                    IBWINSERVERINI = ResourceDictionary.Resources.GetResource("IBWINSERVERINI");
                }
                if (ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI").Length > 0)
                {
                    IBWINIDRIVEINI = ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI");
                }
                if (ResourceDictionary.Resources.GetResource("IBACKUPIDRIVE").Length > 0)
                {
                    IBACKUPIDRIVE = ResourceDictionary.Resources.GetResource("IBACKUPIDRIVE");
                }
                if (ResourceDictionary.Resources.GetResource("Version").Length > 0)
                {
                    APP_VERSION = ResourceDictionary.Resources.GetResource("Version");
                }
                
                IBCOMMON = ResourceDictionary.Resources.GetResource("IBCOMMON");
                #region Resource Settings
                // These portable and tray settings go into static UserDetails members rather than
                // fields, so other parts of the program can read them.
                if (ResourceDictionary.Resources.GetResource("StrPortable").Length > 0)
                {
                    UserDetails.strPortable = ResourceDictionary.Resources.GetResource("StrPortable");
                }
                if (ResourceDictionary.Resources.GetResource("StrPortablePath").Length > 0)
                {
                    UserDetails.strPortablePath = ResourceDictionary.Resources.GetResource("StrPortablePath");
                }
                if (ResourceDictionary.Resources.GetResource("StrPrefWindow").Length > 0)
                {
                    UserDetails.strPrefWindow = ResourceDictionary.Resources.GetResource("StrPrefWindow");
                }
                if (ResourceDictionary.Resources.GetResource("StrTrayExeName").Length > 0)
                {
                    UserDetails.strTrayExeName = ResourceDictionary.Resources.GetResource("StrTrayExeName");
                }
                if (UserDetails.IDRIVEAPPLICATION == (int)idata::ApplicationId.EVAULT)
                {
                    this.lbl_VisualHelp.Visible = true;
                }
                if (ResourceDictionary.Resources.GetResource("Title").Length > 0)
                {
                    this.Text = ResourceDictionary.Resources.GetResource("Title");
                }
                // The resource value is the name of an entry in the project resource manager. The
                // result is cast to Icon, so a name that refers to another type throws and ends
                // the constructor early.
                if (ResourceDictionary.Resources.GetResource("Icon").Length > 0)
                {
                    this.Icon = (Icon)global::BriveDor.Properties.Resources.ResourceManager.GetObject(ResourceDictionary.Resources.GetResource("Icon"));
                }
                // int.Parse throws on non-numeric text, which skips the rest of the setup.
                if (ResourceDictionary.Resources.GetResource("MainTabControlType").Length > 0)
                {
                    this.tab_MainTabCntrl.SetControlType(int.Parse(ResourceDictionary.Resources.GetResource("MainTabControlType")));
                }
                if (ResourceDictionary.Resources.GetResource("MainTabControlRemovePage").Length > 0)
                {
                    // RemoveByKey removes the tab page whose Name matches the resource value. A
                    // name that matches no page changes nothing.
                    tab_MainTabCntrl.TabPages.RemoveByKey(ResourceDictionary.Resources.GetResource("MainTabControlRemovePage"));
                }
                if (ResourceDictionary.Resources.GetResource("RefreshTooltipImage").Length > 0)
                {
                    pic_RefreshTooltip.Image = (Image)global::BriveDor.Properties.Resources.ResourceManager.GetObject(ResourceDictionary.Resources.GetResource("RefreshTooltipImage"));
                }
                if (ResourceDictionary.Resources.GetResource("BriveDorOnlineBackupImage").Length > 0)
                {
                    pic_BriveDorOnlineBackup.Image = (Image)global::BriveDor.Properties.Resources.ResourceManager.GetObject(ResourceDictionary.Resources.GetResource("BriveDorOnlineBackupImage"));
                }
                #endregion Resource Settings

                m_AppMutex = AppMutex;

                this.splitContainer2.Panel2Collapsed = true;
                this.m_threadExcute = new ExecuteThread();
                m_OperComplete = new OperationCompleteStatus();

                // Only the exact string "1" sets the flag. Any other argument, including null,
                // leaves it unchanged.
                if (strArgString == "1")
                {
                    this.bIsInstallation = true;
                }

                #region Searchbaar

                // The search bar exposes its inner text box, so key, click and mouse handlers are
                // attached to that box directly.
                SearchBar.txt_KeyPress += new KeyPressEventHandler(this.SearchBar_txt_KeyPress);
                this.SearchBar.m_RoundTextbox.Click += new System.EventHandler(this.m_RoundTextbox_Click);
                this.SearchBar.m_RoundTextbox.MouseDown += new MouseEventHandler(this.m_RoundTextbox_MouseDown);
                this.SearchBar.m_RoundTextbox.KeyDown += new KeyEventHandler(this.m_RoundTextbox_KeyDown);
                this.sliderBandwidth.Scroll += new EventHandler(this.sliderBandwidth_Scroll);

                if (ResourceDictionary.Resources.GetResource("UpdateSearchBarText").Length > 0)
                {
                    UpdateSearchBarText(ResourceDictionary.Resources.GetResource("UpdateSearchBarText"));
                }
                #endregion Searchbaar
                
                #region Events

                this.listview_VersionHistory.m_ListViewControl.MouseDown += new MouseEventHandler(this.m_ListViewControl_MouseDown);
                this.listView_Search.m_ListViewControl.MouseDown += new MouseEventHandler(this.Search_MouseDown);
                // Centres the label horizontally in the restore tab page and then shifts it 54
                // pixels right. For a page 800 wide and a label 200 wide: (800 - 200) / 2 + 54 =
                // 354.
                this.lblNoItems.Left = ((Restoretabpage.Width - lblNoItems.Width) / 2) + 54;
                this.lblNoItems.Top = (Restoretabpage.Height - lblNoItems.Height) / 2;
                // Keeps the starting location of the progress panel so it can be restored after
                // the panel is moved.
                this.m_PrvPrgsPnl = this.pnl_BkpMainUI_Progress.Location;

                this.DoubleBuffered = true;

                // ResizeRedraw repaints the whole form on every resize. UserPaint with
                // AllPaintingInWmPaint and the double buffer draws in one pass, which cuts
                // flicker.
                this.SetStyle(ControlStyles.ResizeRedraw, true);
                this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                this.SetStyle(ControlStyles.UserPaint |
                                    ControlStyles.SupportsTransparentBackColor |
                                    ControlStyles.AllPaintingInWmPaint, true);

                // Snapshot of the initial size, taken after InitializeComponent has set it.
                this.Last_formsize = this.Size;
                #endregion

                #region UI
                if (ResourceDictionary.Resources.GetResource("Logo").Length > 0)
                {
                    // The chained assignment also keeps the logo image in m_BriveDorLogo.
                    this.pic_Logo.Image = this.m_BriveDorLogo = (Image)global::BriveDor.Properties.Resources.ResourceManager.GetObject(ResourceDictionary.Resources.GetResource("Logo"));
                }
                // bool.Parse has no length guard here, so each of these keys must exist and hold
                // "True" or "False". Otherwise the exception skips the login form, the tree setup
                // and everything after it.
                this.pnl_SelectDrive.Visible = bool.Parse(ResourceDictionary.Resources.GetResource("PnlSelectDriveVisible"));
                this.cmbbox_PortableDrive.Visible = bool.Parse(ResourceDictionary.Resources.GetResource("CmbBoxPortableDriveVisible"));
                this.lblStorageSpace.Visible = bool.Parse(ResourceDictionary.Resources.GetResource("LblStorageSpaceVisible"));
                this.pic_BriveDorOnlineBackup.Visible = bool.Parse(ResourceDictionary.Resources.GetResource("PicBriveDorOnlineBackupVisible"));
                // Places the version label a set offset below the logo. A logo bottom of 60 with
                // LblVersionTop "5" gives a Top of 65.
                this.lbl_Version.Top = this.pic_Logo.Bottom + int.Parse(ResourceDictionary.Resources.GetResource("LblVersionTop"));
                this.pnl_NextSchTime.Visible = bool.Parse(ResourceDictionary.Resources.GetResource("PnlNextSchTimeVisible"));
                this.lbl_Quota.Visible = bool.Parse(ResourceDictionary.Resources.GetResource("LblQuotaVisible"));
                this.prgs_Quota.Visible = bool.Parse(ResourceDictionary.Resources.GetResource("PrgsQuotaVisible"));
                this.pnl_Upgrade.Visible = bool.Parse(ResourceDictionary.Resources.GetResource("PnlUpgradeVisible"));
                this.pictSearchShare.Visible = bool.Parse(ResourceDictionary.Resources.GetResource("PictSearchShareVisible"));
                this.pnl_BandwidthThrottle.Visible = bool.Parse(ResourceDictionary.Resources.GetResource("PnlBandWidthVisible"));
                pictBackupNow.Image = global::BriveDor.Properties.Resources.ide_main_btn_backup_nor;
                shadowdown = global::BriveDor.Properties.Resources.tshadowdown;
                shadowRight = global::BriveDor.Properties.Resources.tshadowright;
                #endregion
                #region Service Initialization
                // The login form is created here and re-parented under this window further down,
                // once its handle exists.
                frmLogin = new Login();
                objGlobal = new EVSGlobals();

                m_XmlParser = new Parser();
                m_LocalBrowser = new LocalBrowse();

                // Drops the third column of the local tree, so the designer must define at least
                // three columns or RemoveAt throws.
                this.TreeView_Local.m_treeViewAdv.Columns.RemoveAt(2);
                // The handlers below are shared with the remote tree, which attaches the same
                // methods apart from KeyUp and the drag events.
                _treeView_Local = TreeView_Local.m_treeViewAdv;                
                _treeView_Local.MouseClick += new MouseEventHandler(_treeView_MouseClick1);
                _treeView_Local.Expanded += new EventHandler<TreeViewAdvEventArgs>(_treeView_Expanded);
                _treeView_Local.MouseDown += new MouseEventHandler(_treeView_MouseDown);
                _treeView_Local.KeyUp += new KeyEventHandler(_treeView_KeyUp);
                _treeView_Local.NodeCheck += new EventHandler<TreeNodeAdvMouseEventArgs>(NodeCheck);
                _treeView_Local.NodeMouseClick += new EventHandler<TreeNodeAdvMouseEventArgs>(NodeMouseClick);
                _treeView_Local.DragEnter += new DragEventHandler(this._treeView_Local_DragEnter);
                _treeView_Local.DragDrop += new DragEventHandler(this._treeView_Local_DragDrop);
                #endregion Service Initialization

                // Keeps the inner ListView of the wrapper control so later code can reach items
                // and events without going through the wrapper.
                this.Sch_LV_bkset = this.Sch_LV_bkset_Ctrl.m_ListViewControl;
                this.Sch_LV_bkset.CheckBoxes = false;
                this.Sch_LV_bkset.SmallImageList = this.imageListFilesDir;

                this.Sch_LV_bkset.DragDrop += new DragEventHandler(this.Sch_LV_bkset_DragDrop);
                this.Sch_LV_bkset.DragEnter += new DragEventHandler(this.Sch_LV_bkset_DragEnter);
                this.Sch_LV_bkset.KeyDown += new KeyEventHandler(this.Sch_LV_bkset_KeyDown);
                this.Sch_LV_bkset.MouseClick += new MouseEventHandler(this.Sch_LV_bkset_MouseClick);
                this.Sch_LV_bkset.MouseDown += new MouseEventHandler(this.Sch_LV_bkset_MouseDown);
                this.Sch_LV_bkset.MouseUp += new MouseEventHandler(this.Sch_LV_bkset_MouseUp);
                
                // m_FBModel and m_FBLocalModel point to the same local model here.
                // InitializeRemoteTree later replaces m_FBModel with a remote model, while
                // m_FBLocalModel keeps the local one.
                EnumBksetFilesTmpCont = new List<string>();
                TVControl             = new TreeViewControl();
                m_FBModel             = new FolderBrowserModel("Local");//Create a TreeModel                
                m_FBLocalModel        = m_FBModel;

                // Runs after the local model is created and before that model is attached to the
                // tree below.
                GetMyFilesSet();

                //Associate browser with model
                _treeView_Local.Model = new SortedTreeModel(m_FBModel);
                
                #region Restore

                EnumCriticalDatasetTmp = new List<string>();
                LoadRefPath();
                _treeView_Remote = TreeView_Remote.m_treeViewAdv;
                // Given its own Name, distinct from the local tree's, since both trees share the
                // same event handlers.
                _treeView_Remote.Name = "_treeViewRemote";
                _treeView_Remote.MouseClick += new MouseEventHandler(_treeView_MouseClick1);
                _treeView_Remote.Expanded += new EventHandler<TreeViewAdvEventArgs>(_treeView_Expanded);
                _treeView_Remote.MouseDown += new MouseEventHandler(_treeView_MouseDown);
                _treeView_Remote.NodeCheck += new EventHandler<TreeNodeAdvMouseEventArgs>(NodeCheck);
                _treeView_Remote.NodeMouseClick += new EventHandler<TreeNodeAdvMouseEventArgs>(NodeMouseClick);

                #endregion Restore


                
                // Runs after all the resource-driven Visible flags above have been applied.
                AlignMainUIComponents();

                // Re-parents the login form's window under this form. Reading Handle on both forms
                // makes sure their window handles exist first.
                SetParent(this.frmLogin.Handle, this.Handle);

                StopBackupTransfer(true);
                StopRestoreTransfer(true);

                // Replaces the first column header text with a fixed string, overriding any value
                // set in the designer.
                this.Sch_LV_bkset_Ctrl.m_ListViewControl.Columns[0].Text = "Contents of my Backup set";
                // Separate stopwatches for backup and restore elapsed time. Both start from zero
                // and are not running.
                bkp_elapsed = new Stopwatch();
                rst_elapsed = new Stopwatch();
                bkp_elapsed.Reset();
                rst_elapsed.Reset();

                
            }
            catch (Exception ex)
            {
                Write_Trace("Main_UI: " + ex.Message);
            }
        }
        
        private void LogDetailtextBox_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void AdvanceLogTree_MouseDown(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Like the search list, backup-set list and click handlers below, any mouse press here
        /// calls CloseDisconnectForm.
        /// </summary>
        private void m_ListViewControl_MouseDown(object sender, MouseEventArgs e)
        {
            this.CloseDisconnectForm();
        }

        private void Search_MouseDown(object sender, MouseEventArgs e)
        {
            this.CloseDisconnectForm();
        }

        private void Sch_LV_bkset_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                CloseDisconnectForm();
            }
            catch (Exception ex)
            {
                Write_Trace("Sch_LV_bkset_Click: " + ex.Message);
            }
        }

        private void Sch_LV_bkset_MouseClick(object sender, MouseEventArgs e)
        {
            CloseDisconnectForm();
        }

        /// <summary>
        /// If the list is still empty when the watermark is visible, a mouse release restores the
        /// default backup set by calling SetDefaultBackupSet(false).
        /// </summary>
        private void Sch_LV_bkset_MouseUp(object sender, MouseEventArgs e)
        {
            if (this.lbl_WaterMarkBkpset.Visible && Sch_LV_bkset.Items.Count == 0)
            {
                SetDefaultBackupSet(false);
            }
        }

        /// <summary>
        /// strBackupRestore is matched case-insensitively against "backup", "restore" and
        /// "schedule"; any other value does nothing. A null value throws on ToLower and is only
        /// traced. Showing turns on timer_Demo only for a logged-in user, and hiding always turns
        /// it off.
        /// </summary>
        public void ShowHideVisualImg(bool bShow, String strBackupRestore, bool bVisualClick)
        {
            #region variables

            GlobalOperation globalOperation = new GlobalOperation();
            Util util = new Util(globalOperation.sAppPath, globalOperation.sEXEPath);

            #endregion variables

            try
            {
                #region Backup

                if (strBackupRestore.ToLower() == "backup")
                {
                    if (bShow)
                    {
                        // A default backup set is built, loaded and marked only when the list is
                        // empty and the call did not come from a visual-help click.
                        if (this.Sch_LV_bkset.Items.Count == 0 && !bVisualClick)
                        {
                            CreateDefaultBackupsetforsplfolder();
                            LoadBackupSet();
                            traverse();
                        }

                        this.pict_VisualBkp1.Image = (Image)global::BriveDor.Properties.Resources.ide_visualbackup01;
                        this.pict_VisualBkp2.Image = (Image)global::BriveDor.Properties.Resources.ide_visualbackup02;
                        if (ResourceDictionary.Resources.GetResource("VisualBkp3Image").Length > 0)
                        {
                            this.pict_VisualBkp3.Image = (Image)global::BriveDor.Properties.Resources.ResourceManager.GetObject(ResourceDictionary.Resources.GetResource("VisualBkp3Image"));
                        }
                        // The first two images are placed at fixed offsets from the local tree and
                        // the schedule panel. With the tree at (20, 100), image 1 lands at (330,
                        // 320).
                        this.pict_VisualBkp1.Location = new Point(this.TreeView_Local.Left + 310, TreeView_Local.Top + 220);
                        this.pict_VisualBkp2.Location = new Point(this.pnl_NextSchTime.Left + 10, this.pnl_NextSchTime.Top - 125);
                        // Moved only when both offsets are present. Left is added and Top is
                        // subtracted, so pictBackupNow at (600, 400) with "20" and "90" gives
                        // (620, 310).
                        if (ResourceDictionary.Resources.GetResource("VisualBkp3LocationLeft").Length > 0 && ResourceDictionary.Resources.GetResource("VisualBkp3LocationTop").Length > 0)
                        {
                            this.pict_VisualBkp3.Location = new Point(this.pictBackupNow.Left + int.Parse(ResourceDictionary.Resources.GetResource("VisualBkp3LocationLeft")), this.pictBackupNow.Top - int.Parse(ResourceDictionary.Resources.GetResource("VisualBkp3LocationTop")));
                        }
                        this.pict_VisualBkp1.Visible = true;
                        if (ResourceDictionary.Resources.GetResource("VisualBkp2Visible").Length > 0)
                        {
                            this.pict_VisualBkp2.Visible = bool.Parse(ResourceDictionary.Resources.GetResource("VisualBkp2Visible"));
                        }
                        this.pict_VisualBkp3.Visible = true;

                        if (UserDetails.GetUserDetailsObj().bLogedin)
                        {
                            this.timer_Demo.Enabled = true;
                        }
                    }
                    else
                    {
                        this.pict_VisualBkp1.Visible = false;
                        this.pict_VisualBkp2.Visible = false;
                        this.pict_VisualBkp3.Visible = false;
                        this.timer_Demo.Enabled = false;
                    }
                }

                #endregion Backup

                #region Restore

                else if (strBackupRestore.ToLower() == "restore")
                {
                    if (bShow)
                    {
                        this.bIsRstDemoShown = true;
                        this.pict_VisualRest2.BackColor = Color.White;
                        this.pict_VisualRest1.Image = (Image)global::BriveDor.Properties.Resources.ide_visualrestore01;
                        this.pict_VisualRest2.Image = (Image)global::BriveDor.Properties.Resources.ide_visualrestore03;
                        this.pict_VisualRest3.Image = (Image)global::BriveDor.Properties.Resources.ide_visualrestore02;
                        this.pict_VisualRest1.Location = new Point(this.TreeView_Local.Left + 350, this.TreeView_Local.Top + 150);
                        this.pict_VisualRest2.Location = new Point(this.TreeView_Local.Left + 750, this.TreeView_Local.Top + 150);
                        if (UserDetails.IDRIVEAPPLICATION == (int)idata::ApplicationId.EVAULT)
                        {
                            // For the EVAULT application id, this overrides the position set two
                            // lines above and anchors the image to the restore icon panel.
                            this.pict_VisualRest2.Location = new Point(this.pnl_RestoreIcons.Left + 200, this.TreeView_Local.Top + 150);
                        }
                        this.pict_VisualRest3.Location = new Point(this.pictBackupNow.Left + 115, this.pictBackupNow.Top - 5);
                        this.pict_VisualRest1.Visible = true;
                        if (ResourceDictionary.Resources.GetResource("VisualRest2").Length > 0)
                        {
                            this.pict_VisualRest2.Visible = bool.Parse(ResourceDictionary.Resources.GetResource("VisualRest2"));
                        }
                        this.pict_VisualRest3.Visible = true;

                        if (UserDetails.GetUserDetailsObj().bLogedin)
                        {
                            this.timer_Demo.Enabled = true;
                        }
                    }
                    else
                    {
                        this.bIsRstDemoShown = false;
                        this.pict_VisualRest1.Visible = false;
                        this.pict_VisualRest2.Visible = false;
                        this.pict_VisualRest3.Visible = false;
                        this.timer_Demo.Enabled = false;
                        this.bShowRestoreDemo = false;

                        // Writes ShowRestoreDemo as "0" to the profile under the application path
                        // plus IBCOMMON. Here the write goes to the IBWINIDRIVEINI file, whereas
                        // the reads in this file use IBWINSERVERINI under the log path.
                        util.WriteUserProfile(globalOperation.sAppPath + this.IBCOMMON + "\\", this.IBWINIDRIVEINI, this.IBACKUPIDRIVE, "ShowRestoreDemo", "0");
                    }
                }

                #endregion Restore

                #region Schedule

                else if (strBackupRestore.ToLower() == "schedule")
                {
                    if (bShow)
                    {
                        this.pic_VisHlpSch1.Show();

                        this.pic_VisHlpSch2.Show();
                        this.pic_VisHlpSch3.Show();
                        this.pic_VisHlpSch4.Show();
                        if (UserDetails.GetUserDetailsObj().bLogedin)
                        {
                            this.timer_Demo.Enabled = true;
                        }
                    }
                    else
                    {
                        this.pic_VisHlpSch1.Hide();

                        this.pic_VisHlpSch2.Hide();
                        this.pic_VisHlpSch3.Hide();
                        this.pic_VisHlpSch4.Hide();
                        this.timer_Demo.Enabled = false;
                    }
                }

                #endregion Schedule
            }
            catch (Exception ex)
            {
                Write_Trace("Error in function - ShowHideVisualImg: " + ex.Message);
            }
        }
        #region Backup

        /// <summary>
        /// Only the direct children of the first root node are visited, and TraverseColtree takes
        /// each one from there. A tree with no root child throws on Children[0], and the exception
        /// is only traced.
        /// </summary>
        private void traverse()
        {
            try
            {
                //Get drives of root node
                TreeNodeAdv node = _treeView_Local.Root.Children[0];
                BaseItem c = (BaseItem)node.Tag;
                for (int i = 0; i < node.Children.Count; i++)
                {
                    bool b = false;
                    BaseItem init = (BaseItem)node.Children[i].Tag;

                    // Files and folders use separate partial-pattern checks, chosen by the first
                    // argument to GetExcludepartialitem. The result sets IsExclude either way, so
                    // an earlier mark is cleared when the item no longer matches.
                    if (init.IsFile)
                    {
                        b = this.GetExcludepartialitem(false, node.Children[i].Tag.ToString());
                    }
                    else
                    {
                        b = this.GetExcludepartialitem(true, node.Children[i].Tag.ToString());
                    }

                    if (b)
                    {
                        node.Children[i].IsExclude = true;
                    }
                    else
                    {
                        node.Children[i].IsExclude = false;
                    }

                    // The Hashtable indexer returns null for a missing key rather than throwing,
                    // so only paths stored in Excludefolderfiles are forced to excluded here.
                    object file = this.Excludefolderfiles[node.Children[i].Tag.ToString()];
                    if (file != null)
                    {
                        node.Children[i].IsExclude = true;
                    }

                    TVControl.TraverseColtree(node.Children[i]);
                }
                // Collapsing and then expanding the node makes the tree redraw the children with
                // their new exclude marks.
                node.Collapse();
                node.Expand();
            }
            catch (Exception ex)
            {
                Write_Trace("traverse: " + ex.Message);
            }
        }

        #endregion Backup

     

        /// <summary>
        /// To check Quota Exceed
        /// </summary>
        /// <param name="strUserName">Username</param>
        /// <returns>"bool value" </returns>
        private bool CheckforQuotaExceed(String strUserName)
        {
            // The strUserName argument is not used. The path is built from the log path, IBCOMMON
            // and GlobalOperation's sUsername, so an empty username reads from the IBCOMMON folder
            // itself.
            GlobalOperation globalOperation = new GlobalOperation();
            Util util = new Util(globalOperation.sLogPath, globalOperation.sEXEPath);
            String strValue = "";

            try
            {
                util.ReadUserProfile(globalOperation.sLogPath + this.IBCOMMON + "\\" + globalOperation.sUsername + "\\", this.IBWINSERVERINI, this.IBACKUPIDRIVE, "QUOTALIMIT", ref strValue);

                // Only a trimmed value of exactly "1" counts as over quota. Empty, missing or any
                // other text returns false, and so does a failed read.
                if (strValue.Trim() == "1")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Write_Trace("Main_UI.CheckforQuotaExceed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Function to Show and hide upgrade panel & icon
        /// </summary>
        private bool IsShowUpgradeSubAcc()
        {
            // Returns true when the upgrade prompt should stay visible. It also lays out
            // pnl_Upgrade and lbl_Quota as a side effect, so it must run on the UI thread.
            String strValue = "";
            String strSubAccValue = "";
            bool bExceedValue = false;
            bool blReturnValue = true;
            GlobalOperation globalOperation = new GlobalOperation();
            Util util = new Util(globalOperation.sLogPath, globalOperation.sEXEPath);

            try
            {
                // With no logged-in user there is no profile to read, so the prompt stays shown
                // and the layout is left unchanged.
                if (globalOperation.sUsername == "")
                {
                    return true;
                }
                util.ReadUserProfile(globalOperation.sLogPath + this.IBCOMMON + "\\" + globalOperation.sUsername + "\\", this.IBWINSERVERINI, this.IBACKUPIDRIVE, "SUBACC", ref strSubAccValue);
                // A sub-account hides the upgrade icon before the plan is read, whatever the plan
                // or the quota state.
                if (strSubAccValue.Trim().ToLower() == "true")
                {
                    pic_Upgrade.Hide();
                    // With the icon hidden, the panel ends 10 pixels past the quota bar. It is
                    // right-aligned with a 6-pixel margin, so a form 1000 wide and a panel 250
                    // wide give X = 744, with lbl_Quota placed directly to its left.
                    pnl_Upgrade.Width = this.prgs_Quota.Location.X + this.prgs_Quota.Width + 10;
                    pnl_Upgrade.Location = new Point(this.Width - (this.pnl_Upgrade.Width + 6), pnl_TopRight.Bottom + 15);
                    this.lbl_Quota.Left = this.pnl_Upgrade.Left - this.lbl_Quota.Width;
                    return false;
                }

                util.ReadUserProfile(globalOperation.sLogPath + this.IBCOMMON + "\\" + globalOperation.sUsername + "\\", this.IBWINSERVERINI, this.IBACKUPIDRIVE, "PLAN", ref strValue);

                // Read for every plan, but it only changes the outcome when the plan is Personal.
                bExceedValue = CheckforQuotaExceed(globalOperation.sUsername);

                if (strValue.Trim().ToLower() == "BUSINESS".ToLower())
                {
                    pic_Upgrade.Hide();
                    pnl_Upgrade.Width = this.prgs_Quota.Location.X + this.prgs_Quota.Width + 10;

                    pnl_Upgrade.Location = new Point(this.Width - (this.pnl_Upgrade.Width + 6), pnl_TopRight.Bottom + 15);
                    this.lbl_Quota.Left = this.pnl_Upgrade.Left - this.lbl_Quota.Width;
                    blReturnValue = false;

                }
                else if (strValue.Trim().ToLower() == "Personal".ToLower() && bExceedValue == false)
                {
                    pic_Upgrade.Hide();
                    pnl_Upgrade.Width = this.prgs_Quota.Location.X + this.prgs_Quota.Width + 10;

                    pnl_Upgrade.Location = new Point(this.Width - (this.pnl_Upgrade.Width + 6), pnl_TopRight.Bottom + 15);
                    this.lbl_Quota.Left = this.pnl_Upgrade.Left - this.lbl_Quota.Width;
                    blReturnValue = false;

                }
                else if (strValue.Trim().ToLower() == "Personal".ToLower() && bExceedValue != false)
                {
                    pic_Upgrade.Show();
                    // With the icon shown, the panel ends 2 pixels past the icon instead of past
                    // the quota bar.
                    pnl_Upgrade.Width = this.pic_Upgrade.Location.X + this.pic_Upgrade.Width + 2;
                    pnl_Upgrade.Location = new Point(this.Width - (this.pnl_Upgrade.Width + 6), pnl_TopRight.Bottom + 15);
                    this.lbl_Quota.Left = this.pnl_Upgrade.Left - this.lbl_Quota.Width;
                    blReturnValue = true;
                }
                else if (strValue.Trim().ToLower() == "Unpaid".ToLower())
                {
                    pic_Upgrade.Show();
                    pnl_Upgrade.Width = this.pic_Upgrade.Location.X + this.pic_Upgrade.Width + 2;
                    pnl_Upgrade.Location = new Point(this.Width - (this.pnl_Upgrade.Width + 6), pnl_TopRight.Bottom + 15);
                    this.lbl_Quota.Left = this.pnl_Upgrade.Left - this.lbl_Quota.Width;
                    blReturnValue = true;
                }

                // A plan value matching none of the four branches leaves the layout untouched and
                // returns true.
                return blReturnValue;
            }
            catch (System.Exception)
            {
                // Any failure keeps the upgrade prompt shown.
                return true;
            }
        }

        /// <summary>
        /// To LoadUserDetails on login success
        /// </summary>
        public void LoadUserDetails()
        {
            try
            {
                // Cleared first so that LoadBackupSet refills the list for the user who just
                // logged in instead of appending to the previous user's items.
                this.Sch_LV_bkset.Items.Clear();

                this.lbl_UserName.Text = UserDetails.GetUserDetailsObj().sUsername;

                schControl.SetUserDetails(UserDetails.GetUserDetailsObj().sUsername, UserDetails.GetUserDetailsObj().sAppPath, UserDetails.GetUserDetailsObj().sEXEPath);

                // Runs before the backup set is loaded and before traverse applies exclude marks
                // to the local tree.
                DoFirstLogin();

                this.LoadBackupSet();
                this.traverse();

                // The return value is ignored here; only the layout and icon visibility it sets
                // are used.
                IsShowUpgradeSubAcc();
                lbl_Quota.Enabled = true;
                pnl_Upgrade.Enabled = true;

                this.ClearLogs(UserDetails.GetUserDetailsObj().sUsername);

                // InitializeRemoteTree marshals its model creation back to the UI thread, so this
                // thread only waits on Invoke. These threads are foreground by default and keep
                // the process alive until they finish.
                Thread threadRemoteTreeView = new Thread(InitializeRemoteTree);
                threadRemoteTreeView.Start();

                Thread threadCalculateQuota = new Thread(CalculateQuota);
                threadCalculateQuota.Start();

                // bool.Parse requires this key to hold "True" or "False"; otherwise the log viewer
                // settings below are never assigned.
                this.timer_SchStatus.Enabled = bool.Parse(ResourceDictionary.Resources.GetResource("TimerSchStatusEnabled"));

                SchPanelResize();
                logViewer.AppPath = UserDetails.GetUserDetailsObj().sAppPath;
                logViewer.ExePath = UserDetails.GetUserDetailsObj().sEXEPath;
                logViewer.UserName = UserDetails.GetUserDetailsObj().sUsername;
            }
            catch (Exception ex)
            {
                Write_Trace("LoadUserDetails: " + ex.Message);
            }
        }

        /// <summary>
        /// To truncate the trace log
        /// </summary>
        /// <param name="sUserName"></param>
        private void ClearLogs(String sUserName)
        {
            // The sUserName argument is not used. Only Tracefile.txt under the log path is
            // truncated.
            try
            {
                GlobalOperation globalOperation = new GlobalOperation();
                Util util = new Util(globalOperation.sLogPath, globalOperation.sEXEPath);
                util.TruncateLogTrace("Tracefile.txt");
            }
            catch (Exception ex)
            {
                Write_Trace("ClearLogs: " + ex.Message);
            }
        }

        /// <summary>
        /// To Terminate All Operations
        /// </summary>
        /// <returns>bool value</returns>
        public bool TerminateAllOperations()
        {
            // Returns false when the user declines to stop a running transfer. In that case
            // nothing is collapsed and the folder model is kept.
            bool bRetValue = true;
            try
            {

                if (this.bBackupIsRunning || this.bRestoreIsRunning)
                {
                    bRetValue = this.BackupRestoreTerminationMsg();
                    if (bRetValue == false)
                    {
                        return bRetValue;
                    }
                }
                // Only the first root node of the remote tree is collapsed, and only if one
                // exists.
                if (this._treeView_Remote.Root.Children.Count > 0)
                {
                    this._treeView_Remote.Root.Children[0].Collapse();
                }

                // At this point m_FBModel may be the remote model that InitializeRemoteTree
                // created. It is left null, so it must be created again, as InitializeRemoteTree
                // does, before it is used.
                m_FBModel._cache.Clear();
                m_FBModel = null;
                return bRetValue;
            }
            catch (Exception ex)
            {
                Write_Trace("ClearLogs: " + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// To Set UserName
        /// </summary>
        /// <param name="strUserName"></param>
        public void SetUserName(String strUserName)
        {
            try
            {
                this.lbl_UserName.Text = strUserName;
            }
            catch (Exception ex)
            {
                Write_Trace("SetUserName: " + ex.Message);
            }
        }
        /// <summary>
        /// To Enable/Disable controls
        /// </summary>
        /// <param name="bEnable"></param>        
        public void EnableControls(bool bEnable)
        {
            try
            {
                // Disabling also resets the state tied to the session: it selects the first tab,
                // empties the backup set, sets the quota bar to 0%, hides the MPC label and edit
                // icon, and sets bShowQuotaExceed.
                if (!bEnable)
                {
                    this.tab_MainTabCntrl.SelectTab(0);
                    UpdateBackupTabPage();
                    this.Sch_LV_bkset.Items.Clear();
                    bShowQuotaExceed = true;
                    this.prgs_Quota.Value = 0;
                    prgs_Quota.ProgressText = "0%";
                    this.lbl_MPC.Visible = bEnable;
                    this.pictEditMPC.Visible = bEnable;
                }
                // These lines run for both values, so each control's Enabled simply follows
                // bEnable.
                this.cmbbox_PortableDrive.Enabled = bEnable;
                this.TreeView_Local.Enabled = bEnable;
                this.TreeView_Remote.Enabled = bEnable;
                pictBackupNow.Enabled = bEnable;
                pictRestore.Enabled = bEnable;
                pnl_Upgrade.Enabled = bEnable;
                prgs_Quota.Enabled = bEnable;
                pnl_NextSchTime.Enabled = bEnable;
                pnl_SchBackup.Enabled = bEnable;

                // The search bar text is refreshed from the resource on both enable and disable.
                if (ResourceDictionary.Resources.GetResource("UpdateSearchBarText").Length > 0)
                {
                    UpdateSearchBarText(ResourceDictionary.Resources.GetResource("UpdateSearchBarText"));
                }

                if (bEnable)
                {
                    this.TreeView_Local.Focus();
                }
                if (bEnable)
                {
                    // The portable drive quota is fetched only for the BACKUP and BRIVEDOR
                    // application ids.
                    if (UserDetails.IDRIVEAPPLICATION == (int)idata::ApplicationId.BACKUP || UserDetails.IDRIVEAPPLICATION == (int)idata::ApplicationId.BRIVEDOR)
                    {
                        GetPortableQuato();
                    }
                }
            }
            catch (Exception ex)
            {
                Write_Trace("EnableControls: " + ex.Message);
            }
        }

        //Initialize RemoteTree
        private void InitializeRemoteTree()
        {
            // del is always null on entry, so the anonymous delegate is created on every call that
            // needs marshalling.
            MethodInvoker del = null;
            try
            {
                // When called from the worker thread started in LoadUserDetails, this is true and
                // the model is built on the UI thread through the synchronous Invoke. A direct
                // call from the UI thread takes the else branch and does the same work inline.
                if (this._treeView_Remote.InvokeRequired)
                {
                    if (del == null)
                        del = delegate()
                        {
                            ShowProcessing(true, "Listing");
                            // Replaces m_FBModel with a remote model; the local model stays
                            // reachable through m_FBLocalModel.
                            this.m_FBModel = new FolderBrowserModel(0, "Remote");//Create a TreeModel
                            this._treeView_Remote.Model = new SortedTreeModel(this.m_FBModel);//Associate browser with model
                        };
                    this.Invoke(del);
                }
                else
                {
                    ShowProcessing(true, "Listing");
                    this.m_FBModel = new FolderBrowserModel(0, "Remote");//Create a TreeModel
                    this._treeView_Remote.Model = new SortedTreeModel(this.m_FBModel);//Associate browser with model
                }
            }
            catch (Exception ex)
            {
                Write_Trace("InitializeRemoteTree: " + ex.Message);
            }
        }
    }
}
