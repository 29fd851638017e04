/*
 * Implements the borderless, top-most account window, which holds three panels: login,
 * encryption-key choice, and a post-login panel with links, a bandwidth test and disconnect.
 * InitialPanelSettings decides which panel is visible and sizes the window to it. A login click
 * validates the boxes and, for an email address, resolves it to a username on a worker thread. It
 * then runs the login call on a second worker thread while the UI thread keeps pumping messages,
 * and uses SetGetPvtKey's return code either to finish the login or to open the key panel.
 * btnContinue_Click completes a key choice, and SetUserDetails and SetLogin persist the session to
 * profile values, encrypted files and the registry, then notify the main window. State carried
 * between these steps lives in fields such as strPvtUserName, bAutoLogin and the worker result
 * fields.
 */
namespace BriveDor
{
    using obrovex;
    using BriveDor.Properties;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Threading;
    using System.Web;
    using System.Windows.Forms;

    /// <summary>
    /// Most methods run on the UI thread. ExecutePost and Execute_Cont_Login run on worker threads
    /// started by ConnectServer, and Click_AccountSettings runs on a thread-pool thread; these
    /// three pass results back through fields or open pages themselves instead of touching
    /// controls. Several methods reach the main window through Application.OpenForms["Main_UI"].
    /// Without that form the cast yields null, and the resulting exception is caught and logged.
    /// </summary>
    public class Login : Form
    {
        /// <summary>
        /// Application folder followed by a backslash. Login_Click sets it on every click, and
        /// ProceedWithOperation looks for the support marker there; before the first click it is
        /// empty.
        /// </summary>
        private string FILEPATHNAME = "";
        /// <summary>
        /// Second root that ProceedWithOperation searches for the support marker file, both
        /// directly and under IBCOMMON.
        /// </summary>
        private string LOCALPATH = "";
        /// <summary>
        /// The four strings below are filled in the constructor from the resource dictionary.
        /// IBWINSERVERINI names the profile read from each user's folder, which holds KEYSTATUS,
        /// KEYTYPE, ACCSTATUS and WebManage. IBWINIDRIVEINI names the shared profile, which holds
        /// StatusKey, UserName, EmailUserName and Loggedin. ELMERAIDRIVE goes in the third argument
        /// of the profile calls, except the ErrVal writes, which use "OLWA". IBCOMMON is the folder
        /// name appended to the log or application path.
        /// </summary>
        private string IBWINSERVERINI = "";
        private string IBWINIDRIVEINI = "";
        private string ELMERAIDRIVE = "";
        private string IBCOMMON = "";
        /// <summary>
        /// Message number sent to the running preferences window; it must match the value that
        /// window handles.
        /// </summary>
        public const int WM_PREF = 0x9abc;
        /// <summary>
        /// Sent by lblMessage_LinkClicked to a running preferences window after the WM_PREF_PROXY
        /// profile flag is set. When no such window exists, the tray program is started with
        /// "proxytab" instead.
        /// </summary>
        public const int WM_PREF_PROXY = 0x8abc;
        /// <summary>
        /// File name of the encrypted private key in each user's folder; SetUserDetails writes the
        /// same name as a literal.
        /// </summary>
        private string PVT_KEY = "ibwtemptxt";
        public const int WM_ERR_REP = 0x1abc;
        /// <summary>
        /// Registry subkey under Software, used in both hives. It holds a per-user encrypted key
        /// copy, named by the trimmed username plus "encw", and the CurrLogin value. It is read in
        /// the constructor after InitializeComponent, inside the try.
        /// </summary>
        private string IDREGPATH = "";
        /// <summary>
        /// Marker file name. When ProceedWithOperation finds it, SetUserDetails sets WebManage to
        /// "0" and stops the web process at login.
        /// </summary>
        private string SUPPORT_FILE = "avoidbackupforsupport";
        private const int SW_SHOWNORMAL = 1;
        private const int SW_SHOWMINIMIZED = 2;
        private const int SW_SHOWMAXIMIZED = 3;
        /// <summary>
        /// The resolved username used by the key screens; it differs from the username box when
        /// logging in by email.
        /// </summary>
        private string strPvtUserName = "";
        /// <summary>
        /// Raw reply of the email lookup. ExecutePost writes it on its worker thread, and
        /// ConnectServer reads it only after that thread has ended, which keeps the write and the
        /// read in order.
        /// </summary>
        private string m_EmailUserName = "";
        /// <summary>
        /// This error text and the result flag declared after it are written together by
        /// Execute_Cont_Login on its worker thread. ConnectServer reads both after the thread ends:
        /// the flag decides success or failure and the text builds the message.
        /// </summary>
        private string m_ContLogin_Error = "";
        private bool bBWTest;
        private bool m_bContLogin_retVal;
        /// <summary>
        /// After InitialPanelSettings this holds "Login", "PrivateKey" or "DisConnect"; any other
        /// argument leaves it unchanged. Before the first call it is empty, and SetWinSizeProper
        /// and ResetSetWinSizes then change no window size.
        /// </summary>
        public string g_strWindowType = "";
        /// <summary>
        /// Created in the constructor from the log and executable paths. Handlers log caught
        /// exceptions through it, while methods that build their own helper log through that helper
        /// instead.
        /// </summary>
        private obrovex.Util objUtil;
        private Label lblNote;
        private TextBox textBox_PvtKey;
        private Label lblPrivateKeyMsg;
        private RadioButton rbPrivateKey;
        private RadioButton rbDefaultKey;
        private Label lblDefaultKeyMsg;
        private Label lblEncKeyTitle;
        private Panel panel_DisConnect;
        /// <summary>
        /// Set only through setLoginDetails and cleared on disconnect. Login_Click copies it into
        /// bEmailLogin, and a name chosen from cmbUserNames can still set that flag to true
        /// afterwards.
        /// </summary>
        private bool bAutoLogin;
        private TextBox textBox_PvtKeyCnf;
        private Button btnContinue;
        public TextBox textBox_Password;
        public TextBox textBox_Username;
        private Label lblSendErrReport;
        private Label lblHelp;
        private Label lblPreferences;
        private Label lblMessage_Old;
        private Label lblAccSettings;
        private PictureBox pictHelp;
        private PictureBox pict_close;
        private Panel panel_Login;
        private Button btnLogin;
        private Label lblWarning;
        private Label lblConnecting;
        /// <summary>
        /// The form's single message label. InitialPanelSettings moves it into whichever panel is
        /// visible, and its LinkArea marks the one phrase that lblMessage_LinkClicked acts on.
        /// </summary>
        private LinkLabel lblMessage;
        private ComboBox cmbUserNames;
        private PictureBox pictArrowCap;
        private PictureBox pictConnecting;
        private Label lblNewSignup;
        private Label lblForgotPassword;
        private CheckBox checkBox_RememberMe;
        private Label lblPassword;
        private Label lblUsername;
        private Panel panel_PrivateKey;
        private PictureBox pictDisconnect;
        private PictureBox pic_ShowBW;
        private Label lblBWDnRate;
        private Label lblBWRate;
        private Label lblBWUpRate;
        private Label lblBWTestProgress;
        private PictureBox pictSeperator2;
        private PictureBox pictSeperator1;
        private ToolTip toolTips;
        private IContainer components;
        private PictureBox pictSeperator3;
        private ContextMenuStrip Menu_Empty;
        private ContextMenuStrip Menu_PwdPaste;
        private ToolStripMenuItem mnu_Paste;
        private ContextMenuStrip Menu_PvtPaste;
        private ToolStripMenuItem mnu_pvtPaste;

        /// <summary>
        /// objUtil is created outside the try so the catch can always log.
        /// </summary>
        public Login()
        {
            // GlobalOperation supplies the log and executable paths for the helper. Most methods
            // in this form create a new GlobalOperation instead of keeping one in a field.
            GlobalOperation global = new GlobalOperation();
            this.objUtil = new obrovex.Util(global.sLogPath, global.sEXEPath);

            // These four lookups sit outside the try, so an exception from them leaves the
            // constructor instead of being logged.
            this.IBWINSERVERINI = obrovex.ResourceDictionary.Resources.GetResource("IBWINSERVERINI");
            this.IBWINIDRIVEINI = obrovex.ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI");
            this.ELMERAIDRIVE = obrovex.ResourceDictionary.Resources.GetResource("ELMERAIDRIVE");
            this.IBCOMMON = obrovex.ResourceDictionary.Resources.GetResource("IBCOMMON");

            try
            {
                // Controls exist only after InitializeComponent, so the placements below must
                // follow it.
                this.InitializeComponent();

                this.IDREGPATH = obrovex.ResourceDictionary.Resources.GetResource("IDREGPATH");

                // lblConnecting is AutoSize, so its Right follows the text width, and the animated
                // indicator starts exactly where "Connecting " ends.
                this.pictConnecting.Left = this.lblConnecting.Right;
                this.FormBorderStyle = FormBorderStyle.None;

                this.DoubleBuffered = true;
                // UserPaint with AllPaintingInWmPaint and double buffering lets OnPaintBackground
                // draw the gradient without flicker. ResizeRedraw repaints on every size change,
                // since the gradient and outline depend on the size.
                SetStyle(
                    ControlStyles.ResizeRedraw |
                    ControlStyles.OptimizedDoubleBuffer |
                    ControlStyles.UserPaint |
                    ControlStyles.SupportsTransparentBackColor |
                    ControlStyles.AllPaintingInWmPaint, true);

                // The system password character takes precedence over the '*' PasswordChar set in
                // the designer.
                this.textBox_Password.UseSystemPasswordChar = true;
                this.textBox_PvtKey.UseSystemPasswordChar = true;
                this.textBox_PvtKeyCnf.UseSystemPasswordChar = true;

                // The arrow is placed right after the AutoSize "Bandwidth Test" label in the same
                // way; clicking either the arrow or the label toggles the Download and Upload
                // links.
                this.pic_ShowBW.Left = this.lblBWRate.Right;

                // Replaces the designer resource text of the warning.
                this.lblWarning.Text = "WARNING: ElmeRa does not store your private encryption key on its servers. It is recommended that you archive it safely. Without your private encryption key, you will  NOT  be able to retrieve your data.";
            }
            catch (Exception exception)
            {
                // A failure in any step is logged and the form is still constructed, but without
                // the placements that come after the failing step.
                this.objUtil.Write_Trace("Error in Login.Login(): " + exception.Message);
            }
        }

        /// <summary>
        /// Disposing the designer container also disposes the two paste menus, the empty menu and
        /// the tooltip, all of which were created with it. The base call disposes the child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The confirmation key box has ShortcutsEnabled off, so it cannot be pasted into. The
        /// password and key boxes use paste menus that enforce a 255-character limit. cmbUserNames
        /// starts hidden and appears only for multi-account email replies.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Login));
            this.panel_Login = new Panel();
            this.pictHelp = new PictureBox();
            this.pictConnecting = new PictureBox();
            this.lblConnecting = new Label();
            this.btnLogin = new Button();
            this.cmbUserNames = new ComboBox();
            this.lblNewSignup = new Label();
            this.lblForgotPassword = new Label();
            this.checkBox_RememberMe = new CheckBox();
            this.textBox_Password = new TextBox();
            this.Menu_PwdPaste = new ContextMenuStrip(this.components);
            this.mnu_Paste = new ToolStripMenuItem();
            this.lblPassword = new Label();
            this.textBox_Username = new TextBox();
            this.lblUsername = new Label();
            this.Menu_Empty = new ContextMenuStrip(this.components);
            this.panel_PrivateKey = new Panel();
            this.pictSeperator3 = new PictureBox();
            this.btnContinue = new Button();
            this.textBox_PvtKeyCnf = new TextBox();
            this.lblWarning = new Label();
            this.lblNote = new Label();
            this.textBox_PvtKey = new TextBox();
            this.Menu_PvtPaste = new ContextMenuStrip(this.components);
            this.mnu_pvtPaste = new ToolStripMenuItem();
            this.lblPrivateKeyMsg = new Label();
            this.rbPrivateKey = new RadioButton();
            this.rbDefaultKey = new RadioButton();
            this.lblDefaultKeyMsg = new Label();
            this.lblEncKeyTitle = new Label();
            this.panel_DisConnect = new Panel();
            this.pictSeperator2 = new PictureBox();
            this.pictSeperator1 = new PictureBox();
            this.lblBWTestProgress = new Label();
            this.pictDisconnect = new PictureBox();
            this.pic_ShowBW = new PictureBox();
            this.lblBWDnRate = new Label();
            this.lblBWRate = new Label();
            this.lblBWUpRate = new Label();
            this.lblSendErrReport = new Label();
            this.lblHelp = new Label();
            this.lblPreferences = new Label();
            this.lblAccSettings = new Label();
            this.lblMessage_Old = new Label();
            this.pict_close = new PictureBox();
            this.lblMessage = new LinkLabel();
            this.pictArrowCap = new PictureBox();
            this.toolTips = new ToolTip(this.components);
            this.panel_Login.SuspendLayout();
            ((ISupportInitialize)(this.pictHelp)).BeginInit();
            ((ISupportInitialize)(this.pictConnecting)).BeginInit();
            this.Menu_PwdPaste.SuspendLayout();
            this.panel_PrivateKey.SuspendLayout();
            ((ISupportInitialize)(this.pictSeperator3)).BeginInit();
            this.Menu_PvtPaste.SuspendLayout();
            this.panel_DisConnect.SuspendLayout();
            ((ISupportInitialize)(this.pictSeperator2)).BeginInit();
            ((ISupportInitialize)(this.pictSeperator1)).BeginInit();
            ((ISupportInitialize)(this.pictDisconnect)).BeginInit();
            ((ISupportInitialize)(this.pic_ShowBW)).BeginInit();
            ((ISupportInitialize)(this.pict_close)).BeginInit();
            ((ISupportInitialize)(this.pictArrowCap)).BeginInit();
            this.SuspendLayout();
            // 
            // panel_Login
            // 
            this.panel_Login.BackColor = Color.Transparent;
            this.panel_Login.Controls.Add(this.pictHelp);
            this.panel_Login.Controls.Add(this.pictConnecting);
            this.panel_Login.Controls.Add(this.lblConnecting);
            this.panel_Login.Controls.Add(this.btnLogin);
            this.panel_Login.Controls.Add(this.cmbUserNames);
            this.panel_Login.Controls.Add(this.lblNewSignup);
            this.panel_Login.Controls.Add(this.lblForgotPassword);
            this.panel_Login.Controls.Add(this.checkBox_RememberMe);
            this.panel_Login.Controls.Add(this.textBox_Password);
            this.panel_Login.Controls.Add(this.lblPassword);
            this.panel_Login.Controls.Add(this.textBox_Username);
            this.panel_Login.Controls.Add(this.lblUsername);
            this.panel_Login.Location = new Point(410, 27);
            this.panel_Login.Margin = new Padding(2, 3, 2, 3);
            this.panel_Login.Name = "panel_Login";
            this.panel_Login.Size = new Size(362, 225);
            this.panel_Login.TabIndex = 21;
            this.panel_Login.Visible = false;
            this.panel_Login.MouseMove += new MouseEventHandler(this.MouseMove_DefaultCursor);
            // 
            // pictHelp
            // 
            this.pictHelp.BackColor = Color.Transparent;
            this.pictHelp.Cursor = Cursors.Hand;
            this.pictHelp.Image = BriveDor.Properties.Resources.ide_ico_helpsm_nor;
            this.pictHelp.Location = new Point(340, 5);
            this.pictHelp.Margin = new Padding(2, 3, 2, 3);
            this.pictHelp.Name = "pictHelp";
            this.pictHelp.Size = new Size(16, 16);
            this.pictHelp.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictHelp.TabIndex = 68;
            this.pictHelp.TabStop = false;
            this.toolTips.SetToolTip(this.pictHelp, "Online Help");
            this.pictHelp.MouseLeave += new EventHandler(this.pictHelp_MouseLeave);
            this.pictHelp.Click += new EventHandler(this.pictHelp_Click);
            this.pictHelp.MouseDown += new MouseEventHandler(this.pictHelp_MouseDown);
            this.pictHelp.MouseHover += new EventHandler(this.pictHelp_MouseHover);
            this.pictHelp.MouseUp += new MouseEventHandler(this.pictHelp_MouseUp);
            // 
            // pictConnecting
            // 
            this.pictConnecting.Image = BriveDor.Properties.Resources.ide_connecting2;
            this.pictConnecting.Location = new Point(96, 160);
            this.pictConnecting.Margin = new Padding(2, 3, 2, 3);
            this.pictConnecting.Name = "pictConnecting";
            this.pictConnecting.Size = new Size(23, 5);
            this.pictConnecting.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictConnecting.TabIndex = 42;
            this.pictConnecting.TabStop = false;
            this.pictConnecting.Visible = false;
            // 
            // lblConnecting
            // 
            this.lblConnecting.AutoSize = true;
            this.lblConnecting.Font = new System.Drawing.Font(Program.strFontName, 13F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.lblConnecting.ForeColor = Color.FromArgb(0, 113, 188);
            this.lblConnecting.Location = new Point(12, 152);
            this.lblConnecting.Margin = new Padding(2, 0, 2, 0);
            this.lblConnecting.Name = "lblConnecting";
            this.lblConnecting.Size = new Size(77, 16);
            this.lblConnecting.TabIndex = 39;
            this.lblConnecting.Text = "Connecting ";
            this.lblConnecting.Visible = false;
            // 
            // btnLogin
            // 
            this.btnLogin.AutoSize = true;
            this.btnLogin.FlatAppearance.BorderColor = Color.FromArgb(217, 230, 241);
            this.btnLogin.FlatAppearance.BorderSize = 0;
            this.btnLogin.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnLogin.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnLogin.FlatStyle = FlatStyle.Flat;
            this.btnLogin.Font = new System.Drawing.Font(Program.strFontName, 12F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(0)));
            this.btnLogin.ForeColor = SystemColors.Window;
            this.btnLogin.Image = BriveDor.Properties.Resources.ide_btn_small_nor;
            this.btnLogin.Location = new Point(241, 173);
            this.btnLogin.Margin = new Padding(2, 3, 2, 3);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new Size(93, 33);
            this.btnLogin.TabIndex = 38;
            this.btnLogin.Text = "Login";
            this.btnLogin.UseVisualStyleBackColor = true;
            this.btnLogin.MouseLeave += new EventHandler(this.btnLogin_MouseLeave);
            this.btnLogin.Click += new EventHandler(this.btnLogin_Click);
            this.btnLogin.MouseDown += new MouseEventHandler(this.btnLogin_MouseDown);
            this.btnLogin.MouseHover += new EventHandler(this.btnLogin_MouseHover);
            this.btnLogin.MouseUp += new MouseEventHandler(this.btnLogin_MouseUp);
            // 
            // cmbUserNames
            // 
            this.cmbUserNames.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbUserNames.FormattingEnabled = true;
            this.cmbUserNames.Location = new Point(11, 52);
            this.cmbUserNames.Margin = new Padding(2, 3, 2, 3);
            this.cmbUserNames.Name = "cmbUserNames";
            this.cmbUserNames.Size = new Size(329, 23);
            this.cmbUserNames.TabIndex = 29;
            this.cmbUserNames.Visible = false;
            // 
            // lblNewSignup
            // 
            this.lblNewSignup.AutoSize = true;
            this.lblNewSignup.BackColor = Color.Transparent;
            this.lblNewSignup.Cursor = Cursors.Hand;
            this.lblNewSignup.Font = new System.Drawing.Font(Program.strFontName, 13F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.lblNewSignup.ForeColor = Color.FromArgb(0, 113, 188);
            this.lblNewSignup.Location = new Point(8, 181);
            this.lblNewSignup.Margin = new Padding(2, 0, 2, 0);
            this.lblNewSignup.Name = "lblNewSignup";
            this.lblNewSignup.Size = new Size(154, 16);
            this.lblNewSignup.TabIndex = 27;
            this.lblNewSignup.Text = "Signup for a new account";
            this.lblNewSignup.MouseLeave += new EventHandler(this.Labels_MouseLeave);
            this.lblNewSignup.MouseDown += new MouseEventHandler(this.Labels_MouseDown);
            this.lblNewSignup.MouseHover += new EventHandler(this.Labels_MouseHover);
            this.lblNewSignup.MouseUp += new MouseEventHandler(this.Labels_MouseUp);
            // 
            // lblForgotPassword
            // 
            this.lblForgotPassword.AutoSize = true;
            this.lblForgotPassword.BackColor = Color.Transparent;
            this.lblForgotPassword.Cursor = Cursors.Hand;
            this.lblForgotPassword.Font = new System.Drawing.Font(Program.strFontName, 12F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.lblForgotPassword.ForeColor = Color.FromArgb(0, 113, 188);
            this.lblForgotPassword.Location = new Point(238, 121);
            this.lblForgotPassword.Margin = new Padding(2, 0, 2, 0);
            this.lblForgotPassword.Name = "lblForgotPassword";
            this.lblForgotPassword.Size = new Size(107, 15);
            this.lblForgotPassword.TabIndex = 25;
            this.lblForgotPassword.Text = "Forgot password?";
            this.lblForgotPassword.MouseLeave += new EventHandler(this.Labels_MouseLeave);
            this.lblForgotPassword.MouseDown += new MouseEventHandler(this.Labels_MouseDown);
            this.lblForgotPassword.MouseHover += new EventHandler(this.Labels_MouseHover);
            this.lblForgotPassword.MouseUp += new MouseEventHandler(this.Labels_MouseUp);
            // 
            // checkBox_RememberMe
            // 
            this.checkBox_RememberMe.AutoSize = true;
            this.checkBox_RememberMe.BackColor = Color.Transparent;
            this.checkBox_RememberMe.Font = new System.Drawing.Font(Program.strFontName, 12F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.checkBox_RememberMe.Location = new Point(11, 118);
            this.checkBox_RememberMe.Margin = new Padding(2, 3, 2, 3);
            this.checkBox_RememberMe.Name = "checkBox_RememberMe";
            this.checkBox_RememberMe.Size = new Size(110, 19);
            this.checkBox_RememberMe.TabIndex = 24;
            this.checkBox_RememberMe.Text = "Remember me";
            this.checkBox_RememberMe.UseVisualStyleBackColor = false;
            this.checkBox_RememberMe.Click += new EventHandler(this.checkBox_RememberMe_Click);
            this.checkBox_RememberMe.MouseHover += new EventHandler(this.checkBox_RememberMe_MouseHover);
            // 
            // textBox_Password
            // 
            this.textBox_Password.ContextMenuStrip = this.Menu_PwdPaste;
            this.textBox_Password.Font = new System.Drawing.Font(Program.strFontName, 12F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.textBox_Password.Location = new Point(11, 82);
            this.textBox_Password.Margin = new Padding(2, 3, 2, 3);
            this.textBox_Password.MaxLength = 128;
            this.textBox_Password.Name = "textBox_Password";
            this.textBox_Password.PasswordChar = '*';
            this.textBox_Password.Size = new Size(329, 21);
            this.textBox_Password.TabIndex = 23;
            this.textBox_Password.KeyDown += new KeyEventHandler(this.textBox_Password_KeyDown);
            // 
            // Menu_PwdPaste
            // 
            this.Menu_PwdPaste.Items.AddRange(new ToolStripItem[] { this.mnu_Paste });
            this.Menu_PwdPaste.Name = "Menu_Paste";
            this.Menu_PwdPaste.Size = new Size(102, 26);
            // 
            // mnu_Paste
            // 
            this.mnu_Paste.Image = BriveDor.Properties.Resources.paste;
            this.mnu_Paste.Name = "mnu_Paste";
            this.mnu_Paste.Size = new Size(101, 22);
            this.mnu_Paste.Text = "Paste";
            this.mnu_Paste.Click += new EventHandler(this.mnu_Paste_Click);
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.BackColor = Color.Transparent;
            this.lblPassword.Font = new System.Drawing.Font(Program.strFontName, 12F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.lblPassword.Location = new Point(8, 64);
            this.lblPassword.Margin = new Padding(2, 0, 2, 0);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new Size(63, 15);
            this.lblPassword.TabIndex = 22;
            this.lblPassword.Text = "Password";
            // 
            // textBox_Username
            // 
            this.textBox_Username.Font = new System.Drawing.Font(Program.strFontName, 12F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.textBox_Username.Location = new Point(11, 27);
            this.textBox_Username.Margin = new Padding(2, 3, 2, 3);
            this.textBox_Username.MaxLength = 128;
            this.textBox_Username.Name = "textBox_Username";
            this.textBox_Username.Size = new Size(329, 21);
            this.textBox_Username.TabIndex = 21;
            this.textBox_Username.KeyDown += new KeyEventHandler(this.textBox_Username_KeyDown);
            // 
            // lblUsername
            // 
            this.lblUsername.AutoSize = true;
            this.lblUsername.BackColor = Color.Transparent;
            this.lblUsername.Font = new System.Drawing.Font(Program.strFontName, 12F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.lblUsername.Location = new Point(8, 9);
            this.lblUsername.Margin = new Padding(2, 0, 2, 0);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Size = new Size(156, 15);
            this.lblUsername.TabIndex = 20;
            this.lblUsername.Text = "Username / Email Address";
            // 
            // Menu_Empty
            // 
            this.Menu_Empty.Name = "Menu_Empty";
            this.Menu_Empty.Size = new Size(61, 4);
            // 
            // panel_PrivateKey
            // 
            this.panel_PrivateKey.BackColor = Color.Transparent;
            this.panel_PrivateKey.Controls.Add(this.pictSeperator3);
            this.panel_PrivateKey.Controls.Add(this.btnContinue);
            this.panel_PrivateKey.Controls.Add(this.textBox_PvtKeyCnf);
            this.panel_PrivateKey.Controls.Add(this.lblWarning);
            this.panel_PrivateKey.Controls.Add(this.lblNote);
            this.panel_PrivateKey.Controls.Add(this.textBox_PvtKey);
            this.panel_PrivateKey.Controls.Add(this.lblPrivateKeyMsg);
            this.panel_PrivateKey.Controls.Add(this.rbPrivateKey);
            this.panel_PrivateKey.Controls.Add(this.rbDefaultKey);
            this.panel_PrivateKey.Controls.Add(this.lblDefaultKeyMsg);
            this.panel_PrivateKey.Controls.Add(this.lblEncKeyTitle);
            this.panel_PrivateKey.Location = new Point(5, 39);
            this.panel_PrivateKey.Margin = new Padding(2, 3, 2, 3);
            this.panel_PrivateKey.Name = "panel_PrivateKey";
            this.panel_PrivateKey.Size = new Size(395, 355);
            this.panel_PrivateKey.TabIndex = 23;
            this.panel_PrivateKey.Visible = false;
            this.panel_PrivateKey.MouseMove += new MouseEventHandler(this.MouseMove_DefaultCursor);
            // 
            // pictSeperator3
            // 
            this.pictSeperator3.BackColor = Color.Transparent;
            this.pictSeperator3.Image = BriveDor.Properties.Resources.ide_menuseprtr01;
            this.pictSeperator3.Location = new Point(20, 280);
            this.pictSeperator3.Margin = new Padding(2, 3, 2, 3);
            this.pictSeperator3.Name = "pictSeperator3";
            this.pictSeperator3.Size = new Size(288, 1);
            this.pictSeperator3.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictSeperator3.TabIndex = 63;
            this.pictSeperator3.TabStop = false;
            // 
            // btnContinue
            // 
            this.btnContinue.AutoSize = true;
            this.btnContinue.FlatAppearance.BorderColor = Color.FromArgb(226, 236, 244);
            this.btnContinue.FlatAppearance.BorderSize = 0;
            this.btnContinue.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnContinue.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnContinue.FlatStyle = FlatStyle.Flat;
            this.btnContinue.Font = new System.Drawing.Font(Program.strFontName, 12F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(0)));
            this.btnContinue.ForeColor = SystemColors.Window;
            this.btnContinue.Image = BriveDor.Properties.Resources.ide_btn_small_nor;
            this.btnContinue.Location = new Point(241, 204);
            this.btnContinue.Margin = new Padding(2, 3, 2, 3);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new Size(93, 33);
            this.btnContinue.TabIndex = 37;
            this.btnContinue.Text = "Continue";
            this.btnContinue.UseVisualStyleBackColor = true;
            this.btnContinue.MouseLeave += new EventHandler(this.btnLogin_MouseLeave);
            this.btnContinue.Click += new EventHandler(this.btnContinue_Click);
            this.btnContinue.MouseDown += new MouseEventHandler(this.btnContinue_MouseDown);
            this.btnContinue.MouseHover += new EventHandler(this.btnLogin_MouseHover);
            this.btnContinue.MouseUp += new MouseEventHandler(this.btnContinue_MouseUp);
            // 
            // textBox_PvtKeyCnf
            // 
            this.textBox_PvtKeyCnf.ForeColor = Color.LightGray;
            this.textBox_PvtKeyCnf.Location = new Point(35, 178);
            this.textBox_PvtKeyCnf.Margin = new Padding(2, 3, 2, 3);
            this.textBox_PvtKeyCnf.MaxLength = 255;
            this.textBox_PvtKeyCnf.Name = "textBox_PvtKeyCnf";
            this.textBox_PvtKeyCnf.PasswordChar = '*';
            this.textBox_PvtKeyCnf.ShortcutsEnabled = false;
            this.textBox_PvtKeyCnf.Size = new Size(297, 21);
            this.textBox_PvtKeyCnf.TabIndex = 36;
            this.textBox_PvtKeyCnf.MouseDown += new MouseEventHandler(this.textBox_PvtKeyCnf_MouseDown);
            this.textBox_PvtKeyCnf.KeyPress += new KeyPressEventHandler(this.textBox_PvtKeyCnf_KeyPress);
            // 
            // lblWarning
            // 
            this.lblWarning.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.lblWarning.BackColor = Color.Transparent;
            this.lblWarning.Font = new System.Drawing.Font(Program.strFontName, 11F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.lblWarning.Location = new Point(14, 295);
            this.lblWarning.Margin = new Padding(2, 0, 2, 0);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new Size(361, 42);
            this.lblWarning.TabIndex = 34;
            this.lblWarning.Text = resources.GetString("lblWarning.Text");
            this.lblWarning.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.BackColor = Color.Transparent;
            this.lblNote.Font = new System.Drawing.Font(Program.strFontName, 11F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.lblNote.Location = new Point(14, 251);
            this.lblNote.Margin = new Padding(2, 0, 2, 0);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new Size(313, 14);
            this.lblNote.TabIndex = 33;
            this.lblNote.Text = "Note: Files / folders sharing allowed only for default encryption.";
            // 
            // textBox_PvtKey
            // 
            this.textBox_PvtKey.ContextMenuStrip = this.Menu_PvtPaste;
            this.textBox_PvtKey.ForeColor = Color.LightGray;
            this.textBox_PvtKey.Location = new Point(35, 152);
            this.textBox_PvtKey.Margin = new Padding(2, 3, 2, 3);
            this.textBox_PvtKey.MaxLength = 255;
            this.textBox_PvtKey.Name = "textBox_PvtKey";
            this.textBox_PvtKey.PasswordChar = '*';
            this.textBox_PvtKey.Size = new Size(297, 21);
            this.textBox_PvtKey.TabIndex = 32;
            this.textBox_PvtKey.KeyDown += new KeyEventHandler(this.textBox_PvtKeyClick);
            // 
            // Menu_PvtPaste
            // 
            this.Menu_PvtPaste.Items.AddRange(new ToolStripItem[] { this.mnu_pvtPaste });
            this.Menu_PvtPaste.Name = "Menu_Paste";
            this.Menu_PvtPaste.Size = new Size(102, 26);
            // 
            // mnu_pvtPaste
            // 
            this.mnu_pvtPaste.Image = BriveDor.Properties.Resources.paste;
            this.mnu_pvtPaste.Name = "mnu_pvtPaste";
            this.mnu_pvtPaste.Size = new Size(101, 22);
            this.mnu_pvtPaste.Text = "Paste";
            this.mnu_pvtPaste.Click += new EventHandler(this.mnu_pvtPaste_Click);
            // 
            // lblPrivateKeyMsg
            // 
            this.lblPrivateKeyMsg.AutoSize = true;
            this.lblPrivateKeyMsg.BackColor = Color.Transparent;
            this.lblPrivateKeyMsg.Font = new System.Drawing.Font(Program.strFontName, 12F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.lblPrivateKeyMsg.Location = new Point(31, 124);
            this.lblPrivateKeyMsg.Margin = new Padding(2, 0, 2, 0);
            this.lblPrivateKeyMsg.Name = "lblPrivateKeyMsg";
            this.lblPrivateKeyMsg.Size = new Size(305, 15);
            this.lblPrivateKeyMsg.TabIndex = 31;
            this.lblPrivateKeyMsg.Text = "Enter your private encryption key to encrypt all your data";
            // 
            // rbPrivateKey
            // 
            this.rbPrivateKey.AutoSize = true;
            this.rbPrivateKey.BackColor = Color.Transparent;
            this.rbPrivateKey.Font = new System.Drawing.Font(Program.strFontName, 12F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.rbPrivateKey.Location = new Point(14, 100);
            this.rbPrivateKey.Margin = new Padding(2, 3, 2, 3);
            this.rbPrivateKey.Name = "rbPrivateKey";
            this.rbPrivateKey.Size = new Size(142, 19);
            this.rbPrivateKey.TabIndex = 30;
            this.rbPrivateKey.Text = "Private encryption key";
            this.rbPrivateKey.UseVisualStyleBackColor = false;
            this.rbPrivateKey.CheckedChanged += new EventHandler(this.rbPrivateKey_CheckedChanged);
            // 
            // rbDefaultKey
            // 
            this.rbDefaultKey.AutoSize = true;
            this.rbDefaultKey.BackColor = Color.Transparent;
            this.rbDefaultKey.Checked = true;
            this.rbDefaultKey.Font = new System.Drawing.Font(Program.strFontName, 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbDefaultKey.Location = new Point(14, 39);
            this.rbDefaultKey.Margin = new Padding(2, 3, 2, 3);
            this.rbDefaultKey.Name = "rbDefaultKey";
            this.rbDefaultKey.Size = new Size(144, 19);
            this.rbDefaultKey.TabIndex = 29;
            this.rbDefaultKey.TabStop = true;
            this.rbDefaultKey.Text = "Default encryption key";
            this.rbDefaultKey.UseVisualStyleBackColor = false;
            this.rbDefaultKey.CheckedChanged += new EventHandler(this.rbDefaultKey_CheckedChanged);
            // 
            // lblDefaultKeyMsg
            // 
            this.lblDefaultKeyMsg.AutoSize = true;
            this.lblDefaultKeyMsg.BackColor = Color.Transparent;
            this.lblDefaultKeyMsg.Font = new System.Drawing.Font(Program.strFontName, 12F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.lblDefaultKeyMsg.Location = new Point(31, 64);
            this.lblDefaultKeyMsg.Margin = new Padding(2, 0, 2, 0);
            this.lblDefaultKeyMsg.Name = "lblDefaultKeyMsg";
            this.lblDefaultKeyMsg.Size = new Size(300, 15);
            this.lblDefaultKeyMsg.TabIndex = 28;
            this.lblDefaultKeyMsg.Text = "BriveDor will set an encryption key to encrypt all your data";
            // 
            // lblEncKeyTitle
            // 
            this.lblEncKeyTitle.AutoSize = true;
            this.lblEncKeyTitle.BackColor = Color.Transparent;
            this.lblEncKeyTitle.Font = new System.Drawing.Font(Program.strFontName, 15F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(0)));
            this.lblEncKeyTitle.ForeColor = Color.FromArgb(0, 113, 188);
            this.lblEncKeyTitle.Location = new Point(11, 4);
            this.lblEncKeyTitle.Margin = new Padding(2, 0, 2, 0);
            this.lblEncKeyTitle.Name = "lblEncKeyTitle";
            this.lblEncKeyTitle.Size = new Size(115, 18);
            this.lblEncKeyTitle.TabIndex = 27;
            this.lblEncKeyTitle.Text = "Encryption Key";
            // 
            // panel_DisConnect
            // 
            this.panel_DisConnect.BackColor = Color.Transparent;
            this.panel_DisConnect.Controls.Add(this.pictSeperator2);
            this.panel_DisConnect.Controls.Add(this.pictSeperator1);
            this.panel_DisConnect.Controls.Add(this.lblBWTestProgress);
            this.panel_DisConnect.Controls.Add(this.pictDisconnect);
            this.panel_DisConnect.Controls.Add(this.pic_ShowBW);
            this.panel_DisConnect.Controls.Add(this.lblBWDnRate);
            this.panel_DisConnect.Controls.Add(this.lblBWRate);
            this.panel_DisConnect.Controls.Add(this.lblBWUpRate);
            this.panel_DisConnect.Controls.Add(this.lblSendErrReport);
            this.panel_DisConnect.Controls.Add(this.lblHelp);
            this.panel_DisConnect.Controls.Add(this.lblPreferences);
            this.panel_DisConnect.Controls.Add(this.lblAccSettings);
            this.panel_DisConnect.Location = new Point(410, 269);
            this.panel_DisConnect.Margin = new Padding(2, 3, 2, 3);
            this.panel_DisConnect.Name = "panel_DisConnect";
            this.panel_DisConnect.Size = new Size(334, 158);
            this.panel_DisConnect.TabIndex = 24;
            this.panel_DisConnect.Visible = false;
            this.panel_DisConnect.MouseMove += new MouseEventHandler(this.MouseMove_DefaultCursor);
            // 
            // pictSeperator2
            // 
            this.pictSeperator2.BackColor = Color.Transparent;
            this.pictSeperator2.Image = BriveDor.Properties.Resources.ide_menuseprtr01;
            this.pictSeperator2.Location = new Point(15, 107);
            this.pictSeperator2.Margin = new Padding(2, 3, 2, 3);
            this.pictSeperator2.Name = "pictSeperator2";
            this.pictSeperator2.Size = new Size(288, 1);
            this.pictSeperator2.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictSeperator2.TabIndex = 62;
            this.pictSeperator2.TabStop = false;
            // 
            // pictSeperator1
            // 
            this.pictSeperator1.BackColor = Color.Transparent;
            this.pictSeperator1.Image = BriveDor.Properties.Resources.ide_menuseprtr02;
            this.pictSeperator1.Location = new Point(152, 19);
            this.pictSeperator1.Margin = new Padding(2, 3, 2, 3);
            this.pictSeperator1.Name = "pictSeperator1";
            this.pictSeperator1.Size = new Size(1, 69);
            this.pictSeperator1.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictSeperator1.TabIndex = 61;
            this.pictSeperator1.TabStop = false;
            // 
            // lblBWTestProgress
            // 
            this.lblBWTestProgress.AutoSize = true;
            this.lblBWTestProgress.Cursor = Cursors.Hand;
            this.lblBWTestProgress.Font = new System.Drawing.Font(Program.strFontName, 13F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.lblBWTestProgress.ForeColor = Color.Red;
            this.lblBWTestProgress.Location = new Point(18, 125);
            this.lblBWTestProgress.Margin = new Padding(2, 0, 2, 0);
            this.lblBWTestProgress.Name = "lblBWTestProgress";
            this.lblBWTestProgress.Size = new Size(156, 16);
            this.lblBWTestProgress.TabIndex = 60;
            this.lblBWTestProgress.Text = "Speed test is underway...";
            this.lblBWTestProgress.Visible = false;
            // 
            // pictDisconnect
            // 
            this.pictDisconnect.Cursor = Cursors.Hand;
            this.pictDisconnect.Image = BriveDor.Properties.Resources.ide_ico_disconnect;
            this.pictDisconnect.Location = new Point(218, 126);
            this.pictDisconnect.Name = "pictDisconnect";
            this.pictDisconnect.Size = new Size(89, 15);
            this.pictDisconnect.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictDisconnect.TabIndex = 59;
            this.pictDisconnect.TabStop = false;
            this.pictDisconnect.MouseUp += new MouseEventHandler(this.pictDisconnect_MouseUp);
            // 
            // pic_ShowBW
            // 
            this.pic_ShowBW.Image = BriveDor.Properties.Resources.ide_win_arrow01;
            this.pic_ShowBW.Location = new Point(274, 43);
            this.pic_ShowBW.Margin = new Padding(2, 3, 2, 3);
            this.pic_ShowBW.Name = "pic_ShowBW";
            this.pic_ShowBW.Size = new Size(8, 4);
            this.pic_ShowBW.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pic_ShowBW.TabIndex = 58;
            this.pic_ShowBW.TabStop = false;
            this.pic_ShowBW.MouseUp += new MouseEventHandler(this.pic_ShowBW_MouseUp);
            // 
            // lblBWDnRate
            // 
            this.lblBWDnRate.AutoSize = true;
            this.lblBWDnRate.Cursor = Cursors.Hand;
            this.lblBWDnRate.Font = new System.Drawing.Font(Program.strFontName, 11F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.lblBWDnRate.ForeColor = Color.FromArgb(0, 113, 188);
            this.lblBWDnRate.Location = new Point(217, 62);
            this.lblBWDnRate.Margin = new Padding(2, 0, 2, 0);
            this.lblBWDnRate.Name = "lblBWDnRate";
            this.lblBWDnRate.Size = new Size(56, 14);
            this.lblBWDnRate.TabIndex = 57;
            this.lblBWDnRate.Text = "Download";
            this.lblBWDnRate.Visible = false;
            this.lblBWDnRate.MouseLeave += new EventHandler(this.Labels_MouseLeave);
            this.lblBWDnRate.MouseDown += new MouseEventHandler(this.Labels_MouseDown);
            this.lblBWDnRate.MouseHover += new EventHandler(this.Labels_MouseHover);
            this.lblBWDnRate.MouseUp += new MouseEventHandler(this.Labels_MouseUp);
            // 
            // lblBWRate
            // 
            this.lblBWRate.AutoSize = true;
            this.lblBWRate.Cursor = Cursors.Hand;
            this.lblBWRate.Font = new System.Drawing.Font(Program.strFontName, 13F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.lblBWRate.ForeColor = Color.FromArgb(0, 113, 188);
            this.lblBWRate.Location = new Point(176, 37);
            this.lblBWRate.Margin = new Padding(2, 0, 2, 0);
            this.lblBWRate.Name = "lblBWRate";
            this.lblBWRate.Size = new Size(97, 16);
            this.lblBWRate.TabIndex = 56;
            this.lblBWRate.Text = "Bandwidth Test";
            this.lblBWRate.MouseLeave += new EventHandler(this.Labels_MouseLeave);
            this.lblBWRate.MouseDown += new MouseEventHandler(this.Labels_MouseDown);
            this.lblBWRate.MouseHover += new EventHandler(this.Labels_MouseHover);
            this.lblBWRate.MouseUp += new MouseEventHandler(this.Labels_MouseUp);
            // 
            // lblBWUpRate
            // 
            this.lblBWUpRate.AutoSize = true;
            this.lblBWUpRate.Cursor = Cursors.Hand;
            this.lblBWUpRate.Font = new System.Drawing.Font(Program.strFontName, 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblBWUpRate.ForeColor = Color.FromArgb(0, 113, 188);
            this.lblBWUpRate.Location = new Point(232, 82);
            this.lblBWUpRate.Margin = new Padding(2, 0, 2, 0);
            this.lblBWUpRate.Name = "lblBWUpRate";
            this.lblBWUpRate.Size = new Size(40, 14);
            this.lblBWUpRate.TabIndex = 55;
            this.lblBWUpRate.Text = "Upload";
            this.lblBWUpRate.Visible = false;
            this.lblBWUpRate.MouseLeave += new EventHandler(this.Labels_MouseLeave);
            this.lblBWUpRate.MouseDown += new MouseEventHandler(this.Labels_MouseDown);
            this.lblBWUpRate.MouseHover += new EventHandler(this.Labels_MouseHover);
            this.lblBWUpRate.MouseUp += new MouseEventHandler(this.Labels_MouseUp);
            // 
            // lblSendErrReport
            // 
            this.lblSendErrReport.AutoSize = true;
            this.lblSendErrReport.Cursor = Cursors.Hand;
            this.lblSendErrReport.Font = new System.Drawing.Font(Program.strFontName, 13F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.lblSendErrReport.ForeColor = Color.FromArgb(0, 113, 188);
            this.lblSendErrReport.Location = new Point(18, 42);
            this.lblSendErrReport.Margin = new Padding(2, 0, 2, 0);
            this.lblSendErrReport.Name = "lblSendErrReport";
            this.lblSendErrReport.Size = new Size(112, 16);
            this.lblSendErrReport.TabIndex = 50;
            this.lblSendErrReport.Text = "Send Error Report";
            this.lblSendErrReport.MouseLeave += new EventHandler(this.Labels_MouseLeave);
            this.lblSendErrReport.MouseDown += new MouseEventHandler(this.Labels_MouseDown);
            this.lblSendErrReport.MouseHover += new EventHandler(this.Labels_MouseHover);
            this.lblSendErrReport.MouseUp += new MouseEventHandler(this.Labels_MouseUp);
            // 
            // lblHelp
            // 
            this.lblHelp.AutoSize = true;
            this.lblHelp.Cursor = Cursors.Hand;
            this.lblHelp.Font = new System.Drawing.Font(Program.strFontName, 13F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.lblHelp.ForeColor = Color.FromArgb(0, 113, 188);
            this.lblHelp.Location = new Point(18, 10);
            this.lblHelp.Margin = new Padding(2, 0, 2, 0);
            this.lblHelp.Name = "lblHelp";
            this.lblHelp.Size = new Size(75, 16);
            this.lblHelp.TabIndex = 49;
            this.lblHelp.Text = "Online Help";
            this.lblHelp.MouseLeave += new EventHandler(this.Labels_MouseLeave);
            this.lblHelp.MouseDown += new MouseEventHandler(this.Labels_MouseDown);
            this.lblHelp.MouseHover += new EventHandler(this.Labels_MouseHover);
            this.lblHelp.MouseUp += new MouseEventHandler(this.Labels_MouseUp);
            // 
            // lblPreferences
            // 
            this.lblPreferences.AutoSize = true;
            this.lblPreferences.Cursor = Cursors.Hand;
            this.lblPreferences.Font = new System.Drawing.Font(Program.strFontName, 13F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.lblPreferences.ForeColor = Color.FromArgb(0, 113, 188);
            this.lblPreferences.Location = new Point(176, 7);
            this.lblPreferences.Margin = new Padding(2, 0, 2, 0);
            this.lblPreferences.Name = "lblPreferences";
            this.lblPreferences.Size = new Size(77, 16);
            this.lblPreferences.TabIndex = 48;
            this.lblPreferences.Text = "Preferences";
            this.lblPreferences.MouseLeave += new EventHandler(this.Labels_MouseLeave);
            this.lblPreferences.MouseDown += new MouseEventHandler(this.Labels_MouseDown);
            this.lblPreferences.MouseHover += new EventHandler(this.Labels_MouseHover);
            this.lblPreferences.MouseUp += new MouseEventHandler(this.Labels_MouseUp);
            // 
            // lblAccSettings
            // 
            this.lblAccSettings.AutoSize = true;
            this.lblAccSettings.Cursor = Cursors.Hand;
            this.lblAccSettings.Font = new System.Drawing.Font(Program.strFontName, 13F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.lblAccSettings.ForeColor = Color.FromArgb(0, 113, 188);
            this.lblAccSettings.Location = new Point(18, 74);
            this.lblAccSettings.Margin = new Padding(2, 0, 2, 0);
            this.lblAccSettings.Name = "lblAccSettings";
            this.lblAccSettings.Size = new Size(108, 16);
            this.lblAccSettings.TabIndex = 47;
            this.lblAccSettings.Text = "Account Settings";
            this.lblAccSettings.MouseLeave += new EventHandler(this.Labels_MouseLeave);
            this.lblAccSettings.MouseDown += new MouseEventHandler(this.Labels_MouseDown);
            this.lblAccSettings.MouseHover += new EventHandler(this.Labels_MouseHover);
            this.lblAccSettings.MouseUp += new MouseEventHandler(this.Labels_MouseUp);
            // 
            // lblMessage_Old
            // 
            this.lblMessage_Old.BackColor = Color.Transparent;
            this.lblMessage_Old.Font = new System.Drawing.Font(Program.strFontName, 13F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.lblMessage_Old.ForeColor = Color.Red;
            this.lblMessage_Old.Location = new Point(17, 426);
            this.lblMessage_Old.Margin = new Padding(2, 0, 2, 0);
            this.lblMessage_Old.Name = "lblMessage_Old";
            this.lblMessage_Old.Size = new Size(350, 27);
            this.lblMessage_Old.TabIndex = 31;
            this.lblMessage_Old.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pict_close
            // 
            this.pict_close.BackColor = Color.Transparent;
            this.pict_close.Image = BriveDor.Properties.Resources.ide_ico_miniclose;
            this.pict_close.Location = new Point(354, 19);
            this.pict_close.Margin = new Padding(2, 3, 2, 3);
            this.pict_close.Name = "pict_close";
            this.pict_close.Size = new Size(16, 16);
            this.pict_close.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pict_close.TabIndex = 17;
            this.pict_close.TabStop = false;
            this.pict_close.MouseHover += new EventHandler(this.pict_close_MouseHover);
            this.pict_close.MouseUp += new MouseEventHandler(this.pict_close_MouseUp);
            // 
            // lblMessage
            // 
            this.lblMessage.BackColor = Color.Transparent;
            this.lblMessage.Font = new System.Drawing.Font(Program.strFontName, 13F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.lblMessage.ForeColor = Color.Red;
            this.lblMessage.Location = new Point(20, 413);
            this.lblMessage.Margin = new Padding(2, 0, 2, 0);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(350, 27);
            this.lblMessage.TabIndex = 32;
            this.lblMessage.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lblMessage_LinkClicked);
            // 
            // pictArrowCap
            // 
            this.pictArrowCap.BackColor = Color.Transparent;
            this.pictArrowCap.Image = ((System.Drawing.Image)(resources.GetObject("pictArrowCap.Image")));
            this.pictArrowCap.Location = new Point(258, 3);
            this.pictArrowCap.Margin = new Padding(2, 3, 2, 3);
            this.pictArrowCap.Name = "pictArrowCap";
            this.pictArrowCap.Size = new Size(41, 11);
            this.pictArrowCap.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictArrowCap.TabIndex = 34;
            this.pictArrowCap.TabStop = false;
            // 
            // toolTips
            // 
            this.toolTips.ShowAlways = true;
            // 
            // Login
            // 
            this.AcceptButton = this.btnLogin;
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.ClientSize = new Size(778, 438);
            this.ControlBox = false;
            this.Controls.Add(this.pictArrowCap);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lblMessage_Old);
            this.Controls.Add(this.panel_DisConnect);
            this.Controls.Add(this.panel_Login);
            this.Controls.Add(this.panel_PrivateKey);
            this.Controls.Add(this.pict_close);
            this.Font = new System.Drawing.Font(Program.strFontName, 12F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(2, 3, 2, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Login";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Login";
            this.TopMost = true;
            this.Load += new EventHandler(this.Login_Load);
            this.Activated += new EventHandler(this.Login_Activated);
            this.VisibleChanged += new EventHandler(this.Login_VisibleChanged);
            this.MouseMove += new MouseEventHandler(this.MouseMove_DefaultCursor);
            this.panel_Login.ResumeLayout(false);
            this.panel_Login.PerformLayout();
            ((ISupportInitialize)(this.pictHelp)).EndInit();
            ((ISupportInitialize)(this.pictConnecting)).EndInit();
            this.Menu_PwdPaste.ResumeLayout(false);
            this.panel_PrivateKey.ResumeLayout(false);
            this.panel_PrivateKey.PerformLayout();
            ((ISupportInitialize)(this.pictSeperator3)).EndInit();
            this.Menu_PvtPaste.ResumeLayout(false);
            this.panel_DisConnect.ResumeLayout(false);
            this.panel_DisConnect.PerformLayout();
            ((ISupportInitialize)(this.pictSeperator2)).EndInit();
            ((ISupportInitialize)(this.pictSeperator1)).EndInit();
            ((ISupportInitialize)(this.pictDisconnect)).EndInit();
            ((ISupportInitialize)(this.pic_ShowBW)).EndInit();
            ((ISupportInitialize)(this.pict_close)).EndInit();
            ((ISupportInitialize)(this.pictArrowCap)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Switches the window between three modes, "Login", "PrivateKey" and "DisConnect"; case
        /// and surrounding spaces are ignored. Each mode shows one panel and resizes the window to
        /// fit it. Any other value only repositions the arrow and close button. g_strWindowType
        /// records the mode for SetWinSizeProper and ResetSetWinSizes.
        /// </summary>
        public void InitialPanelSettings(string strWinType, string encSet)
        {
            // A null strWinType throws before anything changes. A null encSet in the PrivateKey
            // branch throws only after the mode, size and panels have already changed. Both cases
            // are only logged.
            try
            {
                // The left side is trimmed and both sides are lowered, so " login " or "LOGIN"
                // choose this branch just as "Login" does.
                if (strWinType.Trim().ToLower() == "Login".ToLower())
                {
                    this.g_strWindowType = "Login";
                    // 263 is the base login height that SetWinSizeProper grows from and
                    // ResetSetWinSizes restores.
                    this.Size = new Size(375, 260 + 3);
                    this.panel_Login.Visible = true;
                    this.panel_PrivateKey.Visible = false;
                    this.panel_DisConnect.Visible = false;
                    // The 17 px top keeps the panel below the 12 px strip that OnPaintBackground
                    // leaves free for the arrow cap.
                    this.panel_Login.Location = new Point(10, 18 - 1);
                    // The login screen has no close button; the key and disconnect screens show it
                    // again.
                    this.pict_close.Visible = false;
                    // lblMessage moves into the visible panel. A control has one parent, so
                    // leaving it inside a hidden panel would hide the message too.
                    this.lblMessage.Parent = this.panel_Login;
                    // With the designer sizes the remember-me box spans y = 118 to 137. The
                    // message therefore lands at left 11 - 4 = 7 and top 137 + 15 = 152, the same
                    // top as lblConnecting.
                    this.lblMessage.Left = this.checkBox_RememberMe.Left - 4;
                    this.lblMessage.Top = this.checkBox_RememberMe.Bottom + 15;
                    // While this screen is shown, Enter in either text box runs btnLogin_Click;
                    // the key screen switches AcceptButton to Continue.
                    this.AcceptButton = this.btnLogin;
                    // TabIndex 0 makes the Login button the first tab stop in the panel.
                    this.btnLogin.TabIndex = 0;
                }
                else if (strWinType.Trim().ToLower() == "PrivateKey".ToLower())
                {
                    this.g_strWindowType = "PrivateKey";
                    this.Size = new Size(375, 395);
                    this.panel_Login.Visible = false;
                    this.panel_PrivateKey.Visible = true;
                    this.panel_DisConnect.Visible = false;
                    this.panel_PrivateKey.Location = new Point(4, 35);
                    // On this screen Enter triggers Continue instead of Login.
                    this.AcceptButton = this.btnContinue;
                    // Both key boxes are emptied on every entry, so no key typed earlier stays
                    // behind.
                    this.textBox_PvtKey.Text = "";
                    this.textBox_PvtKeyCnf.Text = "";

                    // "private" means the account already has a private key, so only key entry is
                    // offered, without confirmation.
                    if (encSet.ToLower() == "private")
                    {
                        // This block repeats LoadPrivateKeyScreen: the confirmation box is hidden,
                        // only the private option is enabled and selected, and Continue moves up
                        // into the gap the hidden box leaves.
                        this.textBox_PvtKeyCnf.Visible = false;
                        this.rbPrivateKey.Enabled = true;
                        this.rbDefaultKey.Enabled = false;
                        this.rbPrivateKey.Checked = true;
                        this.btnContinue.Location = new Point(this.textBox_PvtKey.Right - this.btnContinue.Width, this.textBox_PvtKey.Top + 38);
                        this.panel_Login.Visible = false;
                        this.panel_PrivateKey.Visible = true;
                        this.panel_DisConnect.Visible = false;
                        this.textBox_PvtKey.Focus();
                        this.panel_DisConnect.Visible = false;
                        this.panel_PrivateKey.Location = new Point(4, 35);
                    }
                    // The close button is shown whatever encSet is, so the user can close the key
                    // screen.
                    this.pict_close.Visible = true;
                    // The message is placed 15 px under the confirmation box's position even when
                    // that box is hidden; with designer values that is 178 + 21 + 15 = 214.
                    this.lblMessage.Parent = this.panel_PrivateKey;
                    this.lblMessage.Left = this.rbPrivateKey.Left;
                    this.lblMessage.Top = this.textBox_PvtKeyCnf.Bottom + 15;
                }
                else if (strWinType.Trim().ToLower() == "DisConnect".ToLower())
                {
                    this.g_strWindowType = "DisConnect";
                    this.Size = new Size(325, 200);
                    this.panel_Login.Visible = false;
                    this.panel_PrivateKey.Visible = false;
                    this.panel_DisConnect.Visible = true;
                    this.panel_DisConnect.Location = new Point(5, 35);
                    this.pict_close.Visible = true;
                    this.pict_close.Visible = true;
                    // The progress text and both direction links start hidden on every entry, so
                    // the panel opens with the bandwidth section collapsed.
                    this.lblBWTestProgress.Visible = false;
                    this.lblBWDnRate.Visible = false;
                    this.lblBWUpRate.Visible = false;
                }

                // Placed after the resize so both follow the new width. The close button ends 8 px
                // from the right edge.
                this.pictArrowCap.Left = this.Width - 120;
                // For the 375 px login width and the 16 px icon, the close button lands at 375 -
                // 16 - 8 = 351 and the arrow cap at 375 - 120 = 255.
                this.pict_close.Left = (this.Width - this.pict_close.Width) - 8;

                // Update repaints the invalidated areas immediately, so the new panel and size
                // appear before the caller goes on with other work.
                this.Update();
            }
            catch (Exception exception)
            {
                this.objUtil.Write_Trace("Error in Login.InitialPanelSettings: " + exception.Message);
            }
        }

        [DllImport("user32.dll", EntryPoint = "SetParent")]
        internal static extern int SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

        /// <summary>
        /// Sends Msg with wParam and lParam both zero. SendMessage waits until the target window
        /// has processed the message, so this call can block while that window is busy.
        /// </summary>
        public static int SendMessage(int hWnd, int Msg)
        {
            return SendMessage(hWnd, Msg, 0, 0);
        }

        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage(int hWnd, int Msg, int wParam, int lParam);

        /// <summary>
        /// Returns 0 when no window matches; callers use that to decide whether to start the tray
        /// program.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "FindWindow")]
        public static extern int FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool BringWindowToTop(int hWnd);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern bool ShowWindowAsync(int hWnd, int nCmdShow);

        /// <summary>
        /// Used after WM_PREF to raise the preferences window. Windows can decline the request, for
        /// example when this process is not in the foreground.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool SetForegroundWindow(int hWnd);

        /// <summary>
        /// Fills and outlines a rectangle with rounded corners. CornerRadius is passed as the arc's
        /// width and height, so it is the corner diameter: 10 gives corners with a 5 px radius.
        /// </summary>
        private void DrawRoundedRectangle(Graphics gfx, Rectangle Bounds, int CornerRadius, Pen DrawPen, Color FillColor)
        {
            try
            {
                // The pen width rounded up to whole pixels: a 1 px pen gives 1 and a 1.5 px pen
                // gives 2.
                int strokeOffset = Convert.ToInt32(Math.Ceiling(DrawPen.Width));
                // Shrinks the bounds by the pen width, rounded up, on every side so the stroke is
                // not clipped. With a 1 px pen a 375 x 251 rectangle becomes 373 x 249.
                Bounds = Rectangle.Inflate(Bounds, -strokeOffset, -strokeOffset);

                DrawPen.EndCap = DrawPen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
                GraphicsPath gfxPath = new GraphicsPath();

                // Arcs run top-left, top-right, bottom-right, bottom-left, 90 degrees each;
                // CloseAllFigures joins them with straight edges.
                gfxPath.AddArc(Bounds.X, Bounds.Y, CornerRadius, CornerRadius, 180, 90);
                gfxPath.AddArc(Bounds.X + Bounds.Width - CornerRadius, Bounds.Y, CornerRadius, CornerRadius, 270, 90);
                gfxPath.AddArc(Bounds.X + Bounds.Width - CornerRadius, Bounds.Y + Bounds.Height - CornerRadius, CornerRadius, CornerRadius, 0, 90);
                gfxPath.AddArc(Bounds.X, Bounds.Y + Bounds.Height - CornerRadius, CornerRadius, CornerRadius, 90, 90);
                gfxPath.CloseAllFigures();

                // The fill is drawn first and the outline on top of it, so the stroke stays
                // visible whatever the fill colour.
                gfx.FillPath(new SolidBrush(FillColor), gfxPath);
                gfx.DrawPath(DrawPen, gfxPath);
            }
            catch (Exception exception)
            {
                this.objUtil.Write_Trace("Error in Login.DrawRoundedRectangle: " + exception.Message);
            }
        }

        /// <summary>
        /// Paints a vertical gradient over the whole client area, then the outlined box from y = 12
        /// down. This leaves the top strip for the arrow cap image, which sits at y = 3 and is 11
        /// px high.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            try
            {
                // Built from the client area, so the gradient covers everything inside the
                // borderless window.
                Rectangle bounds = new Rectangle(0, 0, this.ClientRectangle.Width, this.ClientRectangle.Height);
                Rectangle rectangle2 = new Rectangle(0, this.Height - 1, this.Width, 1);
                Rectangle rectangle3 = new Rectangle(0, 0, 1, this.Height);
                Rectangle rectangle4 = new Rectangle(0, 0, this.Width, 1);
                Rectangle rectangle5 = new Rectangle(this.Width - 1, 0, 1, this.Height);
                // LinearGradientBrush throws on a rectangle with zero width or height.
                if ((bounds.Width > 0) && (bounds.Height > 0))
                {
                    // Vertical mode blends from the first colour at the top to the second at the
                    // bottom, so each row has a single colour.
                    LinearGradientBrush brush = new LinearGradientBrush(bounds, Color.FromArgb(0xff, 0xfb, 0xfd, 0xfe), Color.FromArgb(0xff, 210, 226, 238), LinearGradientMode.Vertical);
                    e.Graphics.FillRectangle(brush, bounds);
                }

                Graphics graphics = e.Graphics;
                // Starts at x = -1 so that, after the 1 px inset in DrawRoundedRectangle, the left
                // edge of the outline falls on x = 0.
                Rectangle rectangle6 = new Rectangle(-1, 12, this.Width, this.Height - 12);
                // For a 375 x 263 window the box passed below is (-1, 12, 375, 251). After the
                // inset it is drawn at (0, 13, 373, 249).
                Pen drawPen = new Pen(Color.FromArgb(120, 150, 166));
                Graphics graphics2 = base.CreateGraphics();
                // A transparent fill keeps the gradient visible, so only the outline shows.
                this.DrawRoundedRectangle(graphics, rectangle6, 10, drawPen, Color.Transparent);
                // The pen is disposed here because DrawRoundedRectangle uses it only for the
                // duration of the call.
                drawPen.Dispose();
                graphics2.Dispose();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Wired to the form and all three panels. It resets the form's cursor whenever the pointer
        /// moves over a background area; controls that set their own hand cursor keep it.
        /// </summary>
        private void MouseMove_DefaultCursor(object sender, MouseEventArgs e)
        {
            try
            {
                this.Cursor = Cursors.Default;
            }
            catch (Exception exception)
            {
                this.objUtil.Write_Trace("Error in Login.MouseMove_DefaultCursor: " + exception.Message);
            }
        }

        /// <summary>
        /// Looks up the stored key state for a user and returns what the caller must do next. 0
        /// means ready to log in: a stored private key was read into strPvtKey, or KEYSTATUS holds
        /// neither SET nor NOT SET. 1 means the user must enter the private key, because the
        /// username or password is blank or no readable stored key exists. 2 means no key has been
        /// chosen yet (KEYSTATUS is NOT SET). 3 means the account uses the default key. strPvtKey
        /// is cleared first, so only the private-key branch fills it.
        /// </summary>
        public int SetGetPvtKey(string strUserName, string strPassword, obrovex.Util objUtil, ref string strPvtKey)
        {
            string profileValue = "";
            string str2 = "";
            strPvtKey = "";
            try
            {
                // Created only for its log path, which is the root of the user's profile folder.
                GlobalOperation args = new GlobalOperation();

                if ((strUserName.Trim() == "") || (strPassword.Trim() == ""))
                {
                    return 1;
                }
                // An email address typed by the user stays in the box so SetUserDetails can save
                // it as EmailUserName. Only a plain username is replaced by the resolved name.
                if (!this.textBox_Username.Text.Contains("@"))
                {
                    this.textBox_Username.Text = strUserName;
                }
                // The box receives the trimmed password passed in, replacing what the user typed.
                this.textBox_Password.Text = strPassword;

                // Per-user profile values live under sLogPath + IBCOMMON + "\" + username + "\".
                // The comparisons below ignore case and surrounding spaces.
                objUtil.ReadUserProfile(args.sLogPath + this.IBCOMMON + @"\" + strUserName + @"\", this.IBWINSERVERINI, this.ELMERAIDRIVE, "KEYSTATUS", ref str2);
                if (str2.Trim().ToLower() == "SET".ToLower())
                {
                    objUtil.ReadUserProfile(args.sLogPath + this.IBCOMMON + @"\" + strUserName + @"\", this.IBWINSERVERINI, this.ELMERAIDRIVE, "KEYTYPE", ref profileValue);
                    // A KEYTYPE that is neither PRIVATE nor DEFAULT falls through to code 0 with
                    // strPvtKey still empty.
                    if (profileValue.Trim().ToLower() == "PRIVATE".Trim().ToLower())
                    {
                        // The key file is tried first, then the current-user registry hive, then
                        // the machine hive. The first source found wins even if it decrypts to
                        // empty, and that result sends the user to key entry.
                        if (File.Exists(args.sLogPath + this.IBCOMMON + @"\" + strUserName + @"\" + this.PVT_KEY))
                        {
                            // The file content is read into strPvtKey and then replaced by its
                            // decryption on the next line.
                            objUtil.Read_File(args.sLogPath + this.IBCOMMON + @"\" + strUserName + @"\", this.PVT_KEY, ref strPvtKey);
                            strPvtKey = objUtil.DecryptPwd(strPvtKey);
                            if (strPvtKey == "")
                            {
                                return 1;
                            }
                        }
                        else
                        {
                            // obj2 holds the registry value, or null when it is absent. The
                            // machine hive is tried only when the current-user lookup gives null.
                            object obj2 = null;
                            strPvtKey = "";
                            // The value name is the trimmed username plus "encw", the same name
                            // btnContinue_Click writes in both hives.
                            obj2 = objUtil.ReadFromRegistry("HKEY_CURRENT_USER", "Software\\" + this.IDREGPATH, strUserName.Trim() + "encw");
                            if (obj2 == null)
                            {
                                // Registry key names ignore case, so "Software" here and
                                // "SOFTWARE" in the writers name the same key.
                                obj2 = objUtil.ReadFromRegistry("HKEY_LOCAL_MACHINE", "SOFTWARE\\" + this.IDREGPATH, strUserName.Trim() + "encw");
                            }
                            if (obj2 != null)
                            {
                                strPvtKey = obj2.ToString();
                                strPvtKey = objUtil.DecryptPwd(strPvtKey);
                                obj2 = null;
                                if (strPvtKey == "")
                                {
                                    return 1;
                                }
                            }
                            else
                            {
                                return 1;
                            }
                        }
                    }
                    else if (profileValue.Trim().ToLower() == "DEFAULT".Trim().ToLower())
                    {
                        // Default-key accounts need no key here; the caller stores the literal
                        // "DEFAULTACCOUNT" in place of one.
                        return 3;
                    }
                }
                else if (str2.Trim().ToLower() == "NOT SET".ToLower())
                {
                    // No key has been chosen yet; the caller opens the key screen with both
                    // options enabled.
                    return 2;
                }

                return 0;
            }
            catch (Exception exception)
            {
                objUtil.Write_Trace("Error in Login.SetGetPvtKey: " + exception.Message);
                return 0;
            }
        }

        /// <summary>
        /// Requires a non-blank username and password. On failure it shows the message, grows the
        /// window to fit it and focuses the empty box.
        /// </summary>
        private bool CheckLoginData()
        {
            try
            {
                if (this.textBox_Username.Text.Trim() == "")
                {
                    this.lblMessage.Text = "Enter your ElmeRa username/email address. If you do not have an account, visit www.bkp.example to subscribe.";
                    // The address is found inside this fixed text and is never at index 0, so the
                    // check below passes and the link covers only the address.
                    int index = this.lblMessage.Text.IndexOf("www.bkp.example");
                    if ((index > 0) && (index <= this.lblMessage.Text.Length))
                    {
                        // 15 is the length of the site address, so only that text becomes a link.
                        this.lblMessage.LinkArea = new LinkArea(index, 15);
                    }
                    this.lblMessage.Visible = true;
                    // Runs after the text is set, because it measures the new text to decide how
                    // much to grow the window.
                    this.SetWinSizeProper();
                    this.textBox_Username.Focus();
                    return false;
                }
                if (this.textBox_Password.Text.Trim() == "")
                {
                    this.lblMessage.Text = "Enter your  password.";
                    // An empty LinkArea removes any link left by an earlier message, so this text
                    // has no clickable part.
                    this.lblMessage.LinkArea = new LinkArea(0, 0);
                    this.lblMessage.Visible = true;
                    this.SetWinSizeProper();
                    this.textBox_Password.Focus();
                    return false;
                }

                return true;
            }
            catch (Exception exception)
            {
                this.objUtil.Write_Trace("Error in Login.CheckLoginData: " + exception.Message);
                return false;
            }
        }

        private bool ValidateMailId(string strMailId)
        {
            int index = 0;
            string str = "";
            try
            {
                index = strMailId.IndexOf('@');
                if (index == 0)
                {
                    return false;
                }
                str = strMailId.Substring(index + 1, 1);
                if (str == ".")
                {
                    return false;
                }
                str = strMailId.Substring(index + 1);
                if (!str.Contains("."))
                {
                    return false;
                }
                return true;
            }
            catch (Exception exception)
            {
                this.objUtil.Write_Trace("Error in Login.ValidateMailId: " + exception.Message);
                return false;
            }
        }

        /// <summary>
        /// Handles the Login button. It validates the input, connects, then picks the next screen
        /// from SetGetPvtKey's return code. On failure the login panel is shown again with the
        /// error. A multi-account reply fills cmbUserNames, so the next click logs in with the
        /// chosen name.
        /// </summary>
        public void Login_Click()
        {
            // Receives the decrypted stored key from SetGetPvtKey, which is passed on to
            // SetUserDetails for code 0.
            string str = "";
            bool bEmailLogin = false;

            GlobalOperation objGlobalOperation = new GlobalOperation();

            // A helper for this click only; all profile writes and login calls below use it.
            obrovex.Util objUtilExtn = new obrovex.Util(objGlobalOperation.sLogPath, objGlobalOperation.sEXEPath);

            try
            {
                // Clears the previous user's _QuotaFrom entry before connecting; after a
                // successful connect the new user's entry is cleared too.
                objUtilExtn.WriteUserProfile(objGlobalOperation.sAppPath + this.IBCOMMON + @"\", this.IBWINIDRIVEINI, this.ELMERAIDRIVE, objGlobalOperation.sUsername + "_QuotaFrom", "");

                // ResetSetWinSizes also hides the label and returns the window to its base login
                // height, undoing any growth left by an earlier error.
                this.lblMessage.Text = "";
                this.ResetSetWinSizes();
                // Lets the cleared message and the window resize paint before the connecting
                // indicator appears.
                System.Windows.Forms.Application.DoEvents();
                this.lblConnecting.Visible = true;
                this.pictConnecting.Visible = true;
                // The second pump paints the connecting text and indicator before the blocking
                // work begins.
                System.Windows.Forms.Application.DoEvents();

                this.lblMessage.Visible = false;

                // With the designer sizes, lblMessage sits at the same top, 152, inside this
                // panel, so bringing the label to the front keeps the connecting text above it.
                this.lblConnecting.BringToFront();
                base.Cursor = Cursors.WaitCursor;

                // Read by ProceedWithOperation once SetUserDetails runs at the end of a successful
                // login.
                this.FILEPATHNAME = objGlobalOperation.sAppPath + @"\";

                // Auto-login skips the email lookup in ConnectServer.
                bEmailLogin = this.bAutoLogin;

                // A name picked from the multi-account list replaces the typed email and is logged
                // in directly.
                if (this.cmbUserNames.Text != "")
                {
                    this.textBox_Username.Text = this.cmbUserNames.Text.Trim();
                    bEmailLogin = true;
                }

                // A name taken from the list has already replaced the box text, so it is checked
                // like typed input.
                if (!this.CheckLoginData())
                {
                    this.lblConnecting.Visible = false;
                    this.pictConnecting.Visible = false;
                    base.Cursor = Cursors.Default;
                    return;
                }

                // errUserName carries the username actually logged in with on success, or the
                // email lookup reply on failure.
                string tmpErrorMMsg = "", errUserName = "";
                if (!this.ConnectServer(objUtilExtn, objGlobalOperation, this.textBox_Username.Text.Trim(), this.textBox_Password.Text.Trim(), ref tmpErrorMMsg, ref errUserName, bEmailLogin))
                {
                    // Error texts about an unknown error or multiple rows are not taken as
                    // usernames.
                    if ((errUserName != "") && (!errUserName.Contains("An Unknown error occured")) && (!errUserName.Contains("too many rows")))
                    {
                        // More than one token means the server sent several usernames for the
                        // email address. They are offered in cmbUserNames, placed over the
                        // username box, with the first preselected. A single token is kept as the
                        // resolved name for the key screens.
                        string[] split = errUserName.Split(new string[] { "\r", "\n", " " }, StringSplitOptions.RemoveEmptyEntries);
                        if (split.Length > 1)
                        {
                            this.cmbUserNames.Items.Clear();
                            // Each token becomes one list item, in the order the reply lists them.
                            int length = split.Length;
                            for (int j = 0; j < length; j++)
                            {
                                cmbUserNames.Items.Add(split[j]);
                            }
                            // With the DropDownList style, setting Text to an item's text selects
                            // that item, so the first name is preselected.
                            this.cmbUserNames.Text = this.cmbUserNames.Items[0].ToString();
                            // Given the same top as the username box, so the list sits over it
                            // while shown.
                            this.cmbUserNames.Top = this.textBox_Username.Top;
                            this.cmbUserNames.Visible = true;
                        }
                        else
                        {
                            this.strPvtUserName = errUserName;
                        }
                    }

                    this.textBox_Username.Focus();
                    this.lblConnecting.Visible = false;
                    this.pictConnecting.Visible = false;
                    base.Cursor = Cursors.Default;
                    // If ConnectServer ends in an exception before setting a message, the text is
                    // empty and the label is hidden below.
                    this.lblMessage.Text = tmpErrorMMsg;
                    if ((tmpErrorMMsg != null) && tmpErrorMMsg != "")
                    {
                        this.lblMessage.Visible = true;
                    }
                    else
                    {
                        this.lblMessage.Visible = false;
                    }

                    // Only the first matching phrase becomes clickable. lblMessage_LinkClicked
                    // tests the same phrases in the same order, so the two lists must change
                    // together. The link lengths are the phrase lengths: 11 for "Preferences", 14
                    // for the site address, 10 for "Click here".
                    int ind = 0;
                    if (tmpErrorMMsg.Contains("Preferences"))
                    {
                        ind = tmpErrorMMsg.IndexOf("Preferences");
                        // Example: in the proxy hint ending "... under Preferences." the phrase is
                        // found near the end, and only its 11 characters become the link. A phrase
                        // at index 0 is not linked by this check.
                        if ((ind > 0) && (ind <= tmpErrorMMsg.Length))
                        {
                            this.lblMessage.LinkArea = new LinkArea(ind, 11);
                        }
                    }
                    else if (tmpErrorMMsg.Contains("www.bk.example"))
                    {
                        ind = tmpErrorMMsg.IndexOf("www.bk.example");
                        if ((ind > 0) && (ind <= tmpErrorMMsg.Length))
                        {
                            this.lblMessage.LinkArea = new LinkArea(ind, 14);
                        }
                    }
                    else if (tmpErrorMMsg.Contains("Click here"))
                    {
                        ind = tmpErrorMMsg.IndexOf("Click here");
                        if ((ind > 0) && (ind <= tmpErrorMMsg.Length))
                        {
                            this.lblMessage.LinkArea = new LinkArea(ind, 10);
                        }
                    }
                    else
                    {
                        this.lblMessage.LinkArea = new LinkArea(0, 0);
                    }
                    Main_UI oMainInstance = (Main_UI)Application.OpenForms["Main_UI"];
                    // The login panel is set up again because a key screen or the disconnect panel
                    // may have been showing before this click.
                    this.panel_DisConnect.Visible = false;
                    this.panel_PrivateKey.Visible = false;
                    this.lblConnecting.Visible = false;
                    this.pictConnecting.Visible = false;
                    this.panel_Login.Visible = true;
                    this.InitialPanelSettings("Login", "");
                    this.panel_Login.Location = new Point(10, 18 - 1);
                    oMainInstance.LoginLocation(this);
                    // Must follow InitialPanelSettings, which resets the height to 263; this call
                    // then adds the growth the new message needs.
                    this.SetWinSizeProper();
                    this.Show();
                    // Show and Activate bring the form back if it was hidden; Login_Activated then
                    // focuses the username box.
                    this.Activate();
                }
                else
                {
                    // On success errUserName holds the username ConnectServer actually logged in
                    // with, which is what the profile paths need.
                    int nKeyState = this.SetGetPvtKey(errUserName.Trim(), this.textBox_Password.Text.Trim(), objUtilExtn, ref str);
                    objUtilExtn.WriteUserProfile(objGlobalOperation.sAppPath + this.IBCOMMON + @"\", this.IBWINIDRIVEINI, this.ELMERAIDRIVE, errUserName.Trim() + "_QuotaFrom", "");

                    if (nKeyState == 0)
                    {
                        // The name comes from strPvtUserName, which ConnectServer set to the
                        // resolved username; the key comes from SetGetPvtKey.
                        this.SetUserDetails(this.strPvtUserName, this.textBox_Password.Text.Trim(), str, true, true);
                        // The account list is hidden and cleared on every successful outcome, so
                        // the next click starts from the typed name rather than an old choice.
                        this.cmbUserNames.Visible = false;
                        this.cmbUserNames.Items.Clear();
                        Main_UI oMainInstanceLI = (Main_UI)Application.OpenForms["Main_UI"];
                        oMainInstanceLI.ShowHideVisualImg(false, "backup", false);
                        oMainInstanceLI.IsShowUpgrade();
                        // Hide runs before SetLogin, so the main window enables its controls with
                        // this form already out of view.
                        this.Hide();
                        this.SetLogin(true);
                    }
                    else if (nKeyState == 1)
                    {
                        // An existing private key that is not stored locally. Only the key box is
                        // shown and the default option is disabled. Continue sits 38 px below the
                        // key box top (152 + 38 = 190), where the hidden confirmation box would
                        // be.
                        this.Size = new Size(375, 395);
                        this.textBox_PvtKeyCnf.Visible = false;
                        this.rbPrivateKey.Enabled = true;
                        this.rbDefaultKey.Enabled = false;
                        this.rbPrivateKey.Checked = true;
                        this.btnContinue.Location = new Point(this.textBox_PvtKey.Right - this.btnContinue.Width, this.textBox_PvtKey.Top + 38);
                        this.panel_Login.Visible = false;
                        this.panel_PrivateKey.Visible = true;
                        // With an empty encSet, InitialPanelSettings only clears the key boxes and
                        // places the message. It keeps the radio and button setup made just above.
                        this.InitialPanelSettings("PrivateKey", "");
                        this.panel_DisConnect.Visible = false;
                        this.textBox_PvtKey.Focus();
                        this.panel_DisConnect.Visible = false;
                        this.panel_PrivateKey.Location = new Point(4, 35);
                        this.cmbUserNames.Visible = false;
                        this.cmbUserNames.Items.Clear();
                    }
                    else if (nKeyState == 2)
                    {
                        // First-time choice: the default key is preselected, so both key boxes
                        // start disabled. Continue sits 55 px below the key box top (152 + 55 =
                        // 207), just under the confirmation box, which ends at 178 + 21 = 199.
                        this.Size = new Size(375, 395);
                        // Unlike the code-1 layout, the confirmation box is shown, because a new
                        // key must be typed twice.
                        this.textBox_PvtKeyCnf.Visible = true;
                        // Checking the default option fires both radio handlers, which clear and
                        // disable the key boxes. The explicit disable above also covers the case
                        // where the option was already checked and no event fires.
                        this.rbDefaultKey.Checked = true;
                        this.textBox_PvtKey.Enabled = false;
                        this.textBox_PvtKeyCnf.Enabled = false;
                        this.btnContinue.Location = new Point(this.textBox_PvtKey.Right - this.btnContinue.Width, this.textBox_PvtKey.Top + 55);
                        // Both options are enabled again, because an earlier code-1 layout or
                        // LoadPrivateKeyScreen disables the default one.
                        this.rbDefaultKey.Enabled = true;
                        this.rbPrivateKey.Enabled = true;

                        this.panel_Login.Visible = false;
                        this.panel_PrivateKey.Visible = true;
                        this.InitialPanelSettings("PrivateKey", "");
                        this.panel_DisConnect.Visible = false;
                        this.panel_PrivateKey.Location = new Point(4, 35);
                        this.cmbUserNames.Visible = false;
                        this.cmbUserNames.Items.Clear();
                    }
                    else if (nKeyState == 3)
                    {
                        // Default-key accounts store the literal "DEFAULTACCOUNT" in place of a
                        // key.
                        this.SetUserDetails(errUserName.Trim(), this.textBox_Password.Text.Trim(), "DEFAULTACCOUNT", true, true);
                        this.cmbUserNames.Visible = false;
                        this.cmbUserNames.Items.Clear();

                        Main_UI oMainInstanceLI = (Main_UI)Application.OpenForms["Main_UI"];
                        oMainInstanceLI.ShowHideVisualImg(false, "backup", false);
                        oMainInstanceLI.IsShowUpgrade();
                        this.Hide();
                        this.SetLogin(true);
                    }
                    // Lets the hidden form and the main window repaint before the handler returns.
                    Application.DoEvents();
                }
            }
            catch (Exception exception)
            {
                objUtilExtn.Write_Trace("Error in Login.Login_Click: " + exception.Message);
            }
        }

        /// <summary>
        /// Runs the external encoding operation named by sOptType and stores its output, encrypted,
        /// in the user's folder. The output is "&lt;username&gt;enctxt" for the password and
        /// "ibwtempenctxt" for the key.
        /// </summary>
        private void Encode_EVS(obrovex.Util objUtil, string sOptType)
        {
            string strErr = "";
            obrovex.GlobalType.SearchMethods objsearch = new obrovex.GlobalType.SearchMethods();
            obrovex.GlobalType.RenameDetail objRename = new obrovex.GlobalType.RenameDetail();
            Parser objParser = new Parser();
            ExecuteThread objExecute = new ExecuteThread();
            GlobalOperation objGlobalOperation = new GlobalOperation();
            string fileName = "";
            Main_UI m_MainInstance = ((Main_UI)Application.OpenForms["Main_UI"]);
            try
            {
                // File names for this operation's arguments, terminate request, output and errors;
                // they reach ThreadInterface through objGlobalOperation.
                objGlobalOperation.sArgsFile = "stringencode_Args.txt";
                objGlobalOperation.sSourcePath = "";
                objGlobalOperation.nTotRetryCount = 2;
                objGlobalOperation.frmHandle = 0L;
                objGlobalOperation.pWinProcess = Process.GetCurrentProcess();
                objGlobalOperation.sTerminateFile = "stringencode_term.txt";
                // The output named by sOutData is read afterwards from this folder under sAppPath.
                objGlobalOperation.sLocalTemp = "IDTEMP";
                objGlobalOperation.sOutputLog = "Outfile_stringencode.txt";
                objGlobalOperation.sErrorLog = "ErrorFile_stringencode.txt";

                // Matched after trimming and lowering, so the operation names are accepted in any
                // case.
                if (sOptType.Trim().ToLower() == "stringencodepswd")
                {
                    // Named by the session username, so "user1" gives "user1enctxt" in the user1
                    // folder.
                    fileName = objGlobalOperation.sUsername.Trim() + "enctxt";
                }
                else if (sOptType.Trim().ToLower() == "stringencodekey")
                {
                    fileName = "ibwtempenctxt";
                }

                // Variants 2 and 3 also pass their variant number and a per-user folder under the
                // main window's portable path.
                if (UserDetails.IDRIVEAPPLICATION == 2 || UserDetails.IDRIVEAPPLICATION == 3)
                {
                    objGlobalOperation.nPortable = UserDetails.IDRIVEAPPLICATION;
                    objGlobalOperation.sPortablePath = m_MainInstance.GetPortablePath() + objGlobalOperation.sUsername + @"\";
                }
                objGlobalOperation.OpType = sOptType.Trim();

                // The old output is deleted first, so a failed run leaves no earlier result
                // behind.
                if (File.Exists(objGlobalOperation.sLogPath + this.IBCOMMON + @"\" + objGlobalOperation.sUsername.Trim() + @"\" + fileName))
                {
                    File.Delete(objGlobalOperation.sLogPath + this.IBCOMMON + @"\" + objGlobalOperation.sUsername.Trim() + @"\" + fileName);
                }

                // Output is written only when the thread reports success with no error and the
                // output file holds text.
                if (objExecute.ThreadInterface(objGlobalOperation, objsearch, objRename, ref strErr, false) && (strErr == ""))
                {
                    string lpString = "";
                    AttributeDetails details = new AttributeDetails();
                    // The output is read as ASCII and stored, encrypted, as Unicode text in the
                    // user's folder under sLogPath.
                    if (objUtil.Read_File_ASCII(objGlobalOperation.sAppPath + @"\" + objGlobalOperation.sLocalTemp + @"\", objExecute.sOutData, ref lpString) && (lpString != ""))
                    {
                        objUtil.WriteFile(objGlobalOperation.sLogPath + this.IBCOMMON + @"\" + objGlobalOperation.sUsername.Trim() + @"\", fileName, objUtil.EncryptPwd(lpString), Encoding.Unicode);
                        // The argument file is deleted once the output has been stored.
                        File.Delete(objGlobalOperation.sAppPath + @"\" + objGlobalOperation.sLocalTemp + @"\" + objGlobalOperation.sArgsFile);
                    }
                }
            }
            catch (Exception exception)
            {
                objUtil.Write_Trace("Error in Encode_EVS, Reason: " + exception.Message);
            }
        }

        /// <summary>
        /// Logs in with a username or an email address. For an email, with bEmailLogin false, the
        /// server is first asked which username belongs to it. Returns true only when the login
        /// call succeeds with an empty error text; strEmailUserName then holds the username that
        /// was used. On failure sErrorMsg holds the text to show, and strEmailUserName may still
        /// hold the server's lookup reply, which the caller splits into a choice list.
        /// </summary>
        public bool ConnectServer(obrovex.Util objUtil, GlobalOperation GlobalOp, string sUserName, string sPassword, ref string sErrorMsg, ref string strEmailUserName, bool bEmailLogin)
        {
            ThreadStart start = null;
            ThreadStart start1 = null;
            Thread thread;
            string str2;
            string profileValue;

            // Cleared first, so every early return hands the caller an empty name unless a lookup
            // reply has been stored.
            strEmailUserName = "";

            try
            {
                // bEmailLogin is true for auto-login and for a name picked from the list. In both
                // cases the lookup is skipped, so a name already chosen is not resolved again.
                if (sUserName.Contains("@") && !bEmailLogin)
                {
                    if (!this.ValidateMailId(sUserName))
                    {
                        sErrorMsg = "Enter a valid email address.";
                        return false;
                    }
                    strEmailUserName = "";

                    if (start == null)
                    {
                        start = () => this.ExecutePost(sUserName.Trim());
                    }
                    // The lookup runs on a worker thread while this thread pumps messages every 2
                    // ms, so the window keeps repainting. The worker returns its result through
                    // m_EmailUserName, which is read only after the thread has ended.
                    thread = new Thread(start);
                    thread.Start();
                    do
                    {
                        Thread.Sleep(2);
                        Application.DoEvents();
                    }
                    while (thread.IsAlive);
                    strEmailUserName = this.m_EmailUserName;
                    // This check runs on the raw reply, before newlines are removed.
                    if (strEmailUserName.ToLower().Contains("invalid characters in email"))
                    {
                        sErrorMsg = "Email address contains invalid characters.";
                        return false;
                    }
                    // Once newlines are removed, a reply without spaces is taken as the single
                    // username. A reply with spaces is an error text such as "not found" or "too
                    // many rows", or is left in strEmailUserName for the caller.
                    strEmailUserName = strEmailUserName.Replace("\n", "").Trim();
                    if (strEmailUserName.Contains(" "))
                    {
                        // Compared after trimming and lowering, so "Not Found" also matches; the
                        // name is cleared so Login_Click gets nothing to split.
                        if (strEmailUserName.Trim().ToLower() == "not found")
                        {
                            strEmailUserName = "";
                            sErrorMsg = "Unable to connect to server. Ensure that you have an  account associated with this email address.";
                            return false;
                        }
                        // This message is not returned at once: the method goes on to log in with
                        // the email address itself, and later steps can replace the text.
                        // strEmailUserName keeps the reply, and Login_Click does not offer a reply
                        // containing "too many rows" as a name.
                        if (strEmailUserName.Trim().ToLower().Contains("too many rows"))
                        {
                            sErrorMsg = "There are multiple accounts associated with this email address. Enter the specific username associated with this email address to login.";
                        }
                    }
                    else if (strEmailUserName.Trim() != "")
                    {
                        // Example: a reply of "user1\n" becomes "user1" and replaces the email
                        // address for the status check and the login.
                        sUserName = strEmailUserName;
                    }
                }
                str2 = "";
                profileValue = "";
                // Set before the status check so btnContinue_Click and SetUserDetails later work
                // with the resolved name, not the email address.
                this.strPvtUserName = sUserName;
                // Accounts the profile marks canceled ("C") or expired ("E") are refused before
                // any network call.
                objUtil.ReadUserProfile(GlobalOp.sLogPath + this.IBCOMMON + @"\" + sUserName + @"\", this.IBWINSERVERINI, this.ELMERAIDRIVE, "ACCSTATUS", ref profileValue);
                if ((profileValue == "C") || (profileValue == "E"))
                {
                    if (profileValue == "C")
                    {
                        sErrorMsg = "Unable to connect to the server. Reason: account '" + sUserName + "' has been canceled.";
                    }
                    else if (profileValue == "E")
                    {
                        sErrorMsg = "Unable to connect to the server. Reason: account '" + sUserName + "' has expired.";
                    }
                    return false;
                }
                if (start1 == null)
                {
                    // The lambda reads sUserName when the thread runs. The thread therefore gets
                    // the resolved name only because it starts after that name is assigned above.
                    start1 = () => this.Execute_Cont_Login(sUserName, sPassword);
                }
                // The login call runs on its own thread and is waited for with the same 2 ms
                // pumping loop as the lookup.
                Thread thread2 = new Thread(start1);
                thread2.Start();
                do
                {
                    Thread.Sleep(2);
                    Application.DoEvents();
                }
                while (thread2.IsAlive);

                // The result fields are written by Execute_Cont_Login on the worker thread and
                // read here only after it has ended.
                str2 = this.m_ContLogin_Error;
                if (!this.m_bContLogin_retVal)
                {
                    // After a failed login the account status is reported first: C, E, then M
                    // (maintenance, checked only here). The server's error text comes next, and
                    // the generic message last.
                    objUtil.ReadUserProfile(GlobalOp.sLogPath + this.IBCOMMON + @"\" + sUserName + @"\", this.IBWINSERVERINI, this.ELMERAIDRIVE, "ACCSTATUS", ref profileValue);
                    if (profileValue == "C")
                    {
                        sErrorMsg = "Unable to connect to the server. Reason: account '" + sUserName + "' has been canceled.";
                    }
                    else if (profileValue == "E")
                    {
                        sErrorMsg = "Unable to connect to the server. Reason: account '" + sUserName + "' has expired.";
                    }
                    else if (profileValue == "M")
                    {
                        sErrorMsg = "Unable to connect to the server. Reason: account '" + sUserName + "' is under maintenance. Try later.";
                    }
                    else if (str2 != "")
                    {
                        // Example: a server text "Invalid password" is shown as "Unable to connect
                        // to server. Reason: Invalid password".
                        sErrorMsg = "Unable to connect to server. Reason: " + str2;
                    }
                    else if (str2 == "")
                    {
                        // With no error text, the message depends on the application variant and
                        // on the old-account flag in the shared profile.
                        if (UserDetails.IDRIVEAPPLICATION == 1 || UserDetails.IDRIVEAPPLICATION == 2)
                        {
                            objUtil.ReadUserProfile(GlobalOp.sLogPath + this.IBCOMMON + @"\", this.IBWINIDRIVEINI, this.ELMERAIDRIVE, "OLDIDRIVEUSER", ref profileValue);
                            // A value of 1 adds the "Click here" phrase, which Login_Click turns
                            // into a download link; 2 gives the same notice without it; any other
                            // value gives the general credentials and firewall hint.
                            if (profileValue == "1")
                            {
                                sErrorMsg = "This account has been created prior to 11-23-2011. Click here to download the compatible version of the application.";
                            }
                            else if (profileValue == "2")
                            {
                                sErrorMsg = "This account has been created prior to 11-23-2011.";
                            }
                            else
                            {
                                sErrorMsg = "Unable to connect to server as the username/email address or password is incorrect.\n\nLogin may also fail if the application has not been granted the necessary firewall privileges. If you are behind a proxy server, ensure that you have set the relevant proxy server setting parameters under Preferences.";
                            }
                        }
                        else if (UserDetails.IDRIVEAPPLICATION == 3)
                        {
                            // Variant 3 reads its own flag name and handles only the value 1.
                            objUtil.ReadUserProfile(GlobalOp.sLogPath + this.IBCOMMON + @"\", this.IBWINIDRIVEINI, this.ELMERAIDRIVE, "OLDELMERAUSER", ref profileValue);
                            if (profileValue == "1")
                            {
                                sErrorMsg = "This applicaiotn support only accounts created after 08-10-2011";
                            }
                            else
                            {
                                sErrorMsg = "Unable to connect to server as the username/email address or password is incorrect.\n\nLogin may also fail if the application has not been granted the necessary firewall privileges. If you are behind a proxy server, ensure that you have set the relevant proxy server setting parameters under Preferences.";
                            }
                        }
                    }
                    // A variant other than 1, 2 or 3 with no error text returns false with
                    // sErrorMsg unchanged.
                    return false;
                }
                // A call that succeeds but still returns text counts as a failure, and that text
                // is shown.
                sErrorMsg = str2.Trim();
                if (sErrorMsg == "")
                {
                    strEmailUserName = sUserName;
                    return true;
                }
                return false;
            }
            catch (Exception exception)
            {
                objUtil.Write_Trace("Error in Login.ConnectServer: " + exception.Message);
                // Exceptions return false and leave sErrorMsg as it stood, so the caller shows
                // whatever it held at that point.
                return false;
            }
        }

        /// <summary>
        /// Runs on the worker thread started by ConnectServer and must not touch controls. Results
        /// go only to m_bContLogin_retVal and m_ContLogin_Error.
        /// </summary>
        public void Execute_Cont_Login(string sUserName, string sPassword)
        {
            string sErrorMsg = "";
            bool bProxy = false;
            bool bLoginSuccess = false;
            try
            {
                GlobalOperation GlobalOp = new GlobalOperation();
                obrovex.Authentication objAuth = new obrovex.Authentication(GlobalOp.sLogPath, GlobalOp.sEXEPath);
                bProxy = GlobalOp.GetProxyStatus();
                bLoginSuccess = objAuth.Cont_login(sUserName, sPassword, bProxy, ref sErrorMsg);
                // If Cont_login throws, neither field is written, so both keep the values of the
                // last completed call, which are false and empty before the first.
                this.m_bContLogin_retVal = bLoginSuccess;
                this.m_ContLogin_Error = sErrorMsg;
            }
            catch (Exception exception)
            {
                objUtil.Write_Trace("Error in Login.Execute_Cont_Login: " + exception.Message);
            }
        }

        /// <summary>
        /// Runs on a worker thread and stores the raw reply in m_EmailUserName for ConnectServer.
        /// The address is URL-encoded before being appended to the CGI parameter.
        /// </summary>
        public void ExecutePost(string sUserName)
        {
            string strMsg = "";
            bool bProxy = false;
            try
            {
                GlobalOperation GlobalOp = new GlobalOperation();
                obrovex.Http objHttp = new obrovex.Http(GlobalOp.sLogPath, GlobalOp.sEXEPath);
                bProxy = GlobalOp.GetProxyStatus();
                // The ServerAddress and CGIPath resources form the target, and the CGIParam
                // resource followed by the encoded address is the request data. URL encoding sends
                // '@' as %40 and '+' as %2b.
                objHttp.ExecutePost(obrovex.ResourceDictionary.Resources.GetResource("ServerAddress"), obrovex.ResourceDictionary.Resources.GetResource("CGIPath"), obrovex.ResourceDictionary.Resources.GetResource("CGIParam") + HttpUtility.UrlEncode(sUserName.Trim()), bProxy, "POST", out strMsg);
                // An empty reply keeps the email address in use, because ConnectServer replaces it
                // only with a non-empty reply that has no spaces.
                this.m_EmailUserName = strMsg;
            }
            catch (Exception exception)
            {
                objUtil.Write_Trace("Error in Login.ExecutePost: " + exception.Message);
            }
        }

        private bool ValidatePrivateKey()
        {
            try
            {
                if (this.textBox_PvtKey.Text == "")
                {
                    MessageBoxForm form = new MessageBoxForm();
                    form.SetMessage("Enter the Encryption key.", "OK");
                    form.ShowDialog();
                    this.textBox_PvtKey.Focus();
                    return false;
                }
                if (this.textBox_PvtKey.Text.Length < 4)
                {
                    MessageBoxForm form2 = new MessageBoxForm();
                    form2.SetMessage("The Encryption key must contain 4 or more characters.", "OK");
                    form2.ShowDialog();
                    this.textBox_PvtKey.Focus();
                    return false;
                }
                if (this.textBox_PvtKey.Text.Length >= 255)
                {
                    MessageBoxForm form3 = new MessageBoxForm();
                    form3.SetMessage("The Encryption key can contain upto 255 characters.", "OK");
                    form3.ShowDialog();
                    this.textBox_PvtKey.Focus();
                    return false;
                }

                return true;
            }
            catch (Exception exception)
            {
                this.objUtil.Write_Trace("Error in Login.ValidatePrivateKey: " + exception.Message);
                return false;
            }
        }

        /// <summary>
        /// Runs on every key-down in the key box. It clears the "Encryption Key" placeholder and
        /// switches from the grey designer colour to black.
        /// </summary>
        private void textBox_PvtKeyClick(object sender, KeyEventArgs e)
        {
            try
            {
                this.textBox_PvtKey.ForeColor = Color.Black;
                Application.DoEvents();
                // Only the exact placeholder text is cleared; a key the user typed stays.
                if (this.textBox_PvtKey.Text == "Encryption Key")
                {
                    this.textBox_PvtKey.Text = "";
                }

                // Same 255-character limit as the paste menu.
                if (e.Control && (e.KeyCode == (System.Windows.Forms.Keys.V)) && Clipboard.ContainsText() && (Clipboard.GetText().Length > 255))
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;

                    MessageBoxForm form = new MessageBoxForm();
                    form.SetMessage("Private encryption key cannot exceed more than 255 characters.", "OK");
                    form.ShowDialog();

                    // The box is emptied after a refused paste, so no part of an over-long key
                    // stays in it.
                    textBox_PvtKey.Text = "";
                }

                Application.DoEvents();
            }
            catch (Exception exception)
            {
                this.objUtil.Write_Trace("Error in Login.textBox_PvtKeyClick: " + exception.Message);
            }
        }

        /// <summary>
        /// Clears the "Confirm Encryption Key" placeholder when the box is clicked and turns its
        /// text from grey to black.
        /// </summary>
        private void textBox_PvtKeyCnf_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                this.textBox_PvtKeyCnf.ForeColor = Color.Black;
                Application.DoEvents();
                if (this.textBox_PvtKeyCnf.Text == "Confirm Encryption Key")
                {
                    this.textBox_PvtKeyCnf.Text = "";
                }
            }
            catch (Exception exception)
            {
                this.objUtil.Write_Trace("Error in Login.textBox_PvtKeyCnf_MouseDown: " + exception.Message);
            }
        }

        /// <summary>
        /// Validates the key screen before Continue. The default key needs nothing. A private key
        /// must be 4 to 255 characters. When KEYSTATUS is NOT SET, meaning a new key is being
        /// chosen, it may also not contain spaces and must match the confirmation after trimming.
        /// For an existing key only the length is checked.
        /// </summary>
        private bool OkClick()
        {
            GlobalOperation GlobalOp = new GlobalOperation();
            obrovex.Util objUtilExtn = new obrovex.Util(GlobalOp.sLogPath, GlobalOp.sEXEPath);
            string tmpKeyStatus = "";
            try
            {
                // KEYSTATUS is read from the folder named by the resolved username.
                objUtilExtn.ReadUserProfile(GlobalOp.sLogPath + this.IBCOMMON + @"\" + this.strPvtUserName.Trim() + @"\", this.IBWINSERVERINI, this.ELMERAIDRIVE, "KEYSTATUS", ref tmpKeyStatus);
                if (this.rbDefaultKey.Checked)
                {
                    return true;
                }
                if (this.rbPrivateKey.Checked)
                {
                    if (this.textBox_PvtKey.Text == "")
                    {
                        MessageBoxForm form = new MessageBoxForm();
                        form.SetMessage("Enter the Encryption key.", "OK");
                        form.ShowDialog();
                        this.textBox_PvtKey.Focus();
                        return false;
                    }
                    // Lengths count the untrimmed text: "ab  " has 4 characters and passes, while
                    // "abc" fails.
                    if (this.textBox_PvtKey.Text.Length < 4)
                    {
                        MessageBoxForm form2 = new MessageBoxForm();
                        form2.SetMessage("The Encryption key must contain 4 or more characters.", "OK");
                        form2.ShowDialog();
                        this.textBox_PvtKey.Focus();
                        return false;
                    }
                    // MaxLength 255 stops longer typing; this check also covers text set from
                    // code.
                    if (this.textBox_PvtKey.Text.Length > 255)
                    {
                        MessageBoxForm form3 = new MessageBoxForm();
                        form3.SetMessage("The Encryption key can contain upto 255 characters.", "OK");
                        form3.ShowDialog();
                        if (this.textBox_PvtKeyCnf.Enabled)
                            this.textBox_PvtKeyCnf.Focus();
                        return false;

                    }
                    // A key with spaces clears both boxes so the user retypes both.
                    if (this.textBox_PvtKey.Text.Contains(" ") && tmpKeyStatus.Trim().ToLower() == "not set")
                    {
                        MessageBoxForm form5a = new MessageBoxForm();
                        form5a.SetMessage("Spaces are not allowed for private encryption key.", "OK");
                        form5a.ShowDialog();
                        this.textBox_PvtKey.Text = "";
                        this.textBox_PvtKeyCnf.Text = "";
                        this.textBox_PvtKey.Focus();
                        return false;
                    }
                    if (objUtilExtn.StripNull(tmpKeyStatus, false) == "NOT SET" &&
                        this.textBox_PvtKey.Text.Trim() != this.textBox_PvtKeyCnf.Text.Trim())
                    {
                        MessageBoxForm form4 = new MessageBoxForm();
                        form4.SetMessage("Encryption key and Confirm encryption key must be the same.", "OK");
                        form4.ShowDialog();
                        if (this.textBox_PvtKeyCnf.Enabled)
                            this.textBox_PvtKeyCnf.Focus();
                        return false;
                    }
                }

                return true;
            }
            catch (Exception exception)
            {
                objUtilExtn.Write_Trace("Error in Login.OkClick: " + exception.Message);
                return false;
            }
        }

        /// <summary>
        /// Pulls attributes out of the server reply by searching for name=" prefixes. message and
        /// desc are always required. With bConfig false, configtype, webserver and appserver are
        /// required too, plus configstatus when message is SUCCESS. Any missing value returns
        /// false.
        /// </summary>
        private bool ConfigInfoParsing(string sXMLResponse, out string sMessage, out string sDesc, out string sConfigstatus, out string sConfigtype, out string sWebserver, out string sAppserver, bool bConfig)
        {
            GlobalOperation GlobalOp = new GlobalOperation();
            obrovex.Util objUtilExtn = new obrovex.Util(GlobalOp.sLogPath, GlobalOp.sEXEPath);
            try
            {
                // Every output starts empty, so after a false return the values not yet reached
                // stay empty.
                sMessage = "";
                sDesc = "";
                sConfigstatus = "";
                sConfigtype = "";
                sWebserver = "";
                sAppserver = "";

                sMessage = objUtilExtn.GetAttributeValue("message=\"", sXMLResponse);
                if (sMessage == "")
                {
                    return false;
                }

                sDesc = objUtilExtn.GetAttributeValue("desc=\"", sXMLResponse);
                if (sDesc == "")
                {
                    return false;
                }

                if (sMessage == "SUCCESS" && !bConfig)
                {
                    sConfigstatus = objUtilExtn.GetAttributeValue("configstatus=\"", sXMLResponse);
                    if (sConfigstatus == "")
                    {
                        return false;
                    }
                }

                if (!bConfig)
                {
                    sConfigtype = objUtilExtn.GetAttributeValue("configtype=\"", sXMLResponse);
                    if (sConfigtype == "")
                    {
                        return false;
                    }

                    sWebserver = objUtilExtn.GetAttributeValue("webserver=\"", sXMLResponse);
                    if (sWebserver == "")
                    {
                        return false;
                    }

                    sAppserver = objUtilExtn.GetAttributeValue("appserver=\"", sXMLResponse);
                    if (sAppserver == "")
                    {
                        return false;
                    }
                }

                // With bConfig true, a reply whose message and desc are non-empty returns true
                // even when message is not SUCCESS; the caller checks message itself.
                return true;
            }
            catch (Exception exception)
            {
                // Out parameters must be assigned on every path, including this one.
                sMessage = "";
                sDesc = "";
                sConfigstatus = "";
                sConfigtype = "";
                sWebserver = "";
                sAppserver = "";
                objUtilExtn.Write_Trace("Error in Login.ConfigInfoParsing: " + exception.Message);
                return false;
            }
        }

        /// <summary>
        /// Shows the pressed image; MouseUp and the shared btnLogin_MouseLeave handler put the
        /// normal image back.
        /// </summary>
        private void btnContinue_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                this.btnContinue.Image = BriveDor.Properties.Resources.ide_btn_small_clk;
            }
            catch (Exception exception)
            {
                this.objUtil.Write_Trace("Error in Login.btnContinue_MouseDown: " + exception.Message);
            }
        }

        private void btnContinue_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                this.btnContinue.Image = BriveDor.Properties.Resources.ide_btn_small_nor;
            }
            catch (Exception exception)
            {
                this.objUtil.Write_Trace("Error in Login.btnContinue_MouseUp: " + exception.Message);
            }
        }

        /// <summary>
        /// Completes the key screen. With KEYSTATUS SET, the typed key is only stored locally
        /// (file, current-user hive, machine hive) and the user is logged in. With NOT SET, the
        /// choice is sent to the configureAccount call and saved locally only when the reply says
        /// SUCCESS.
        /// </summary>
        private void btnContinue_Click(object sender, EventArgs e)
        {
            string profileValue = "";
            string str2 = "";
            string strURLParam = "";
            string str4 = "";
            string sMessage = "";
            string sDesc = "";
            string sConfigstatus = "";
            string sConfigtype = "";
            string sWebserver = "";
            string sAppserver = "";
            bool bProxy = false;
            string str13 = "";
            GlobalOperation GlobalOp = new GlobalOperation();
            obrovex.Http objHttp = new obrovex.Http(GlobalOp.sLogPath, GlobalOp.sEXEPath);
            obrovex.Util objUtilExtn = new obrovex.Util(GlobalOp.sLogPath, GlobalOp.sEXEPath);
            try
            {
                Main_UI oMainInstance = (Main_UI)Application.OpenForms["Main_UI"];
                // OkClick shows its own message and focuses a box when it refuses, so the handler
                // only returns.
                if (!this.OkClick())
                {
                    return;
                }
                // The profile folder here is named by strPvtUserName, the resolved username, not
                // by the text in the username box.
                objUtilExtn.ReadUserProfile(GlobalOp.sLogPath + this.IBCOMMON + @"\" + this.strPvtUserName.Trim() + @"\", this.IBWINSERVERINI, this.ELMERAIDRIVE, "KEYSTATUS", ref profileValue);
                bProxy = GlobalOp.GetProxyStatus();
                if (profileValue == "SET")
                {
                    // The key is written to the three places SetGetPvtKey reads, in the order it
                    // reads them: file, current-user hive, machine hive. Each copy is encrypted
                    // with EncryptPwd.
                    objUtilExtn.WriteFile(GlobalOp.sLogPath + this.IBCOMMON + @"\" + this.strPvtUserName.Trim(), this.PVT_KEY, objUtilExtn.EncryptPwd(this.textBox_PvtKey.Text.Trim()), Encoding.Unicode);
                    objUtilExtn.WriteIntoRegistry("HKEY_CURRENT_USER", "SOFTWARE\\" + this.IDREGPATH, this.strPvtUserName.Trim() + "encw", objUtilExtn.EncryptPwd(this.textBox_PvtKey.Text.Trim()), "String");
                    objUtilExtn.WriteIntoRegistry("HKEY_LOCAL_MACHINE", "SOFTWARE\\" + this.IDREGPATH, this.strPvtUserName.Trim() + "encw", objUtilExtn.EncryptPwd(this.textBox_PvtKey.Text.Trim()), "String");
                    string strDecryptedPassword = "";
                    // The saved password file is named by the username plus ".txt", as
                    // SetUserDetails writes it.
                    objUtilExtn.Read_File(GlobalOp.sLogPath + this.IBCOMMON + @"\" + this.strPvtUserName.Trim() + @"\", this.strPvtUserName.Trim() + ".txt", ref strDecryptedPassword);
                    strDecryptedPassword = objUtilExtn.DecryptPwd(strDecryptedPassword);

                    oMainInstance.ShowHideVisualImg(false, "backup", false);
                    oMainInstance.IsShowUpgrade();
                    this.Hide();
                    // SetUserDetails clears the password box after a login. Once logged in, the
                    // saved password file is therefore used instead of the box.
                    if (!UserDetails.GetUserDetailsObj().bLogedin)
                    {
                        str13 = this.textBox_Password.Text.Trim();
                    }
                    else
                    {
                        str13 = strDecryptedPassword.Trim();
                    }
                    this.SetUserDetails(this.strPvtUserName.Trim(), str13, this.textBox_PvtKey.Text.Trim(), true, true);
                    this.SetLogin(true);
                    return;
                }
                else if (profileValue == "NOT SET")
                {
                    if (this.rbDefaultKey.Checked)
                    {
                        // Example for user "user1" choosing the default key:
                        // uid=user1&pwd=<encoded password>&enctype=default, with both values
                        // URL-encoded.
                        strURLParam = "uid=" + HttpUtility.UrlEncode(this.strPvtUserName.Trim()) + "&pwd=" + HttpUtility.UrlEncode(this.textBox_Password.Text.Trim()) + "&enctype=default";
                    }
                    else
                    {
                        // The key is taken from the confirmation box; OkClick has already required
                        // both boxes to match when a new key is set.
                        strURLParam = "uid=" + HttpUtility.UrlEncode(this.strPvtUserName.Trim()) + "&pwd=" + HttpUtility.UrlEncode(this.textBox_Password.Text.Trim()) + "&enctype=private&pvtkey=" + HttpUtility.UrlEncode(this.textBox_PvtKeyCnf.Text.Trim());
                    }
                }

                // Reads the QUOTASERVER value for this user and password into str2. A SET status
                // has already returned above, so only the NOT SET path reaches here.
                objUtilExtn.ReadServerProfile(GlobalOp.sLogPath + this.IBCOMMON + @"\", this.IBWINSERVERINI, this.ELMERAIDRIVE, "QUOTASERVER", this.strPvtUserName.Trim(), this.textBox_Password.Text.Trim(), ref str2);

                // The host comes from the QUOTASERVER profile value. The reply is parsed with
                // bConfig true, so only message and desc are required.
                objHttp.ExecutePost(str2, "/evs/configureAccount?", strURLParam, bProxy, "POST", out str4);

                // If the reply lacks message or desc, neither the success nor the error branch
                // runs, and the code below still hides the form.
                if (this.ConfigInfoParsing(str4, out sMessage, out sDesc, out sConfigstatus, out sConfigtype, out sWebserver, out sAppserver, true))
                {
                    if (sMessage == "SUCCESS")
                    {
                        if (this.rbDefaultKey.Checked)
                        {
                            // Writing SET and DEFAULT makes SetGetPvtKey return 3 on later logins,
                            // so this screen is not shown again.
                            objUtilExtn.WriteUserServerProfile("KEYSTATUS", "SET", this.strPvtUserName.Trim());
                            objUtilExtn.WriteUserServerProfile("KEYTYPE", "DEFAULT", this.strPvtUserName.Trim());
                            this.SetUserDetails(this.strPvtUserName.Trim(), this.textBox_Password.Text.Trim(), "DEFAULTACCOUNT", true, true);
                            this.SetLogin(true);
                        }
                        else
                        {
                            // The local copies are written before KEYSTATUS becomes SET, so
                            // SetGetPvtKey finds a stored key on the next login.
                            objUtilExtn.WriteFile(GlobalOp.sLogPath + this.IBCOMMON + @"\" + this.strPvtUserName.Trim(), this.PVT_KEY, objUtilExtn.EncryptPwd(this.textBox_PvtKeyCnf.Text.Trim()), Encoding.Unicode);
                            objUtilExtn.WriteIntoRegistry("HKEY_CURRENT_USER", "SOFTWARE\\" + this.IDREGPATH, this.strPvtUserName.Trim() + "encw", objUtilExtn.EncryptPwd(this.textBox_PvtKeyCnf.Text.Trim()), "String");
                            objUtilExtn.WriteIntoRegistry("HKEY_LOCAL_MACHINE", "SOFTWARE\\" + this.IDREGPATH, this.strPvtUserName.Trim() + "encw", objUtilExtn.EncryptPwd(this.textBox_PvtKeyCnf.Text.Trim()), "String");
                            objUtilExtn.WriteUserServerProfile("KEYSTATUS", "SET", this.strPvtUserName.Trim());
                            objUtilExtn.WriteUserServerProfile("KEYTYPE", "PRIVATE", this.strPvtUserName.Trim());
                            // The stored key and the session key both use the confirmation box's
                            // text, the value OkClick compared.
                            this.SetUserDetails(this.strPvtUserName.Trim(), this.textBox_Password.Text.Trim(), this.textBox_PvtKeyCnf.Text.Trim(), true, true);
                            this.SetLogin(true);
                        }
                    }
                    else
                    {
                        MessageBoxForm form = new MessageBoxForm();
                        form.SetMessage("Unable to set the private encryption key for the account. Try again.", "OK");
                        form.ShowDialog();
                        // Returns with the key screen still showing, so the user can try again.
                        return;
                    }
                }
                oMainInstance.ShowHideVisualImg(false, "backup", false);
                oMainInstance.IsShowUpgrade();
                this.Hide();
            }
            catch (Exception exception)
            {
                objUtilExtn.Write_Trace("Error in Login.btnContinue_Click: " + exception.Message);
            }
        }

        /// <summary>
        /// Records the session in UserDetails. When bWrittoINIFile is true it also persists it:
        /// names in the shared profile, password and key in encrypted files, the remember-me state,
        /// and the current login in both registry hives. On disconnect it is called with empty
        /// values and false, false, which only resets the session and clears the boxes.
        /// </summary>
        private void SetUserDetails(string strUsername, string strPassword, string pvtkey, bool bLogin, bool bWrittoINIFile)
        {
            GlobalOperation GlobalOp = new GlobalOperation();
            obrovex.Util objUtilExtn = new obrovex.Util(GlobalOp.sLogPath, GlobalOp.sEXEPath);
            try
            {
                // The four session fields are set first on every call, including the disconnect
                // call with empty values.
                UserDetails.GetUserDetailsObj().sUsername = strUsername;
                UserDetails.GetUserDetailsObj().sPassword = strPassword;
                UserDetails.GetUserDetailsObj().sPvtKey = pvtkey;
                UserDetails.GetUserDetailsObj().bLogedin = bLogin;

                // The main window is used only when persisting, for LoadUserDetails and
                // SetUserName.
                Main_UI m_MainInstance = ((Main_UI)Application.OpenForms["Main_UI"]);

                if (bWrittoINIFile)
                {
                    // Must run before the boxes are cleared at the end, because the typed username
                    // or email is read from the box here.
                    objUtilExtn.WriteUserProfile(GlobalOp.sLogPath + this.IBCOMMON + @"\", this.IBWINIDRIVEINI, this.ELMERAIDRIVE, "EmailUserName", this.textBox_Username.Text.Trim());
                    objUtilExtn.WriteUserProfile(GlobalOp.sLogPath + this.IBCOMMON + @"\", this.IBWINIDRIVEINI, this.ELMERAIDRIVE, "UserName", strUsername);
                    // Password and key are each encrypted with EncryptPwd; Login_Load and
                    // disconnect read the password file back with DecryptPwd.
                    objUtilExtn.WriteFile(GlobalOp.sLogPath + this.IBCOMMON + @"\" + strUsername.Trim() + @"\", strUsername.Trim() + ".txt", objUtilExtn.EncryptPwd(strPassword), Encoding.Unicode);
                    // This file name must equal PVT_KEY, which SetGetPvtKey and btnContinue_Click
                    // read and write.
                    objUtilExtn.WriteFile(GlobalOp.sLogPath + this.IBCOMMON + @"\" + strUsername.Trim() + @"\", "ibwtemptxt", objUtilExtn.EncryptPwd(pvtkey), Encoding.Unicode);
                    // "1" makes Login_Load and disconnect prefill the saved credentials; "0"
                    // leaves the boxes empty.
                    if (this.checkBox_RememberMe.Checked)
                    {
                        objUtilExtn.WriteUserProfile(GlobalOp.sLogPath + this.IBCOMMON + @"\", this.IBWINIDRIVEINI, this.ELMERAIDRIVE, "StatusKey", "1");
                    }
                    else
                    {
                        objUtilExtn.WriteUserProfile(GlobalOp.sLogPath + this.IBCOMMON + @"\", this.IBWINIDRIVEINI, this.ELMERAIDRIVE, "StatusKey", "0");
                    }

                    m_MainInstance.LoadUserDetails();
                    m_MainInstance.SetUserName(strUsername);

                    // MultiPC and LocalDBVer are set to "1" on every persisted login.
                    objUtilExtn.WriteUserProfile(GlobalOp.sLogPath + this.IBCOMMON + @"\", this.IBWINIDRIVEINI, this.ELMERAIDRIVE, "MultiPC", "1");
                    objUtilExtn.WriteUserProfile(GlobalOp.sLogPath + this.IBCOMMON + @"\", this.IBWINIDRIVEINI, this.ELMERAIDRIVE, "LocalDBVer", "1");
                    // CurrLogin in both hives records the trimmed username of this login.
                    objUtilExtn.WriteIntoRegistry("HKEY_CURRENT_USER", "SOFTWARE\\" + this.IDREGPATH, "CurrLogin", strUsername.Trim(), "String");
                    objUtilExtn.WriteIntoRegistry("HKEY_LOCAL_MACHINE", "SOFTWARE\\" + this.IDREGPATH, "CurrLogin", strUsername.Trim(), "String");
                }

                // With bLogin false, as on disconnect, all web process handling is skipped.
                if (bLogin)
                {
                    string sValue = "";
                    // With the support marker file present, WebManage is set to "0" and the web
                    // process is stopped, so the check below does not start it again.
                    if (ProceedWithOperation())
                    {
                        objUtilExtn.WriteUserProfile(GlobalOp.sLogPath + this.IBCOMMON + @"\", this.IBWINIDRIVEINI, "OLWA", "ErrVal", "0");
                        objUtilExtn.WriteUserProfile(GlobalOp.sLogPath + this.IBCOMMON + @"\" + strUsername.Trim() + @"\", this.IBWINSERVERINI, this.ELMERAIDRIVE, "WebManage", "0");
                        objUtilExtn.IsExeRunning("idw_web.exe", true);
                    }
                    objUtilExtn.ReadUserProfile(GlobalOp.sLogPath + this.IBCOMMON + @"\" + strUsername.Trim() + @"\", this.IBWINSERVERINI, this.ELMERAIDRIVE, "WebManage", ref sValue);
                    // An empty WebManage counts as enabled.
                    if ((sValue == "") || (sValue == "1"))
                    {
                        // The launch happens only when the executable is present in sEXEPath;
                        // WebManage is first set to "1" so the setting stays on.
                        if (File.Exists(GlobalOp.sEXEPath + "idw_web.exe"))
                        {
                            objUtilExtn.WriteUserProfile(GlobalOp.sLogPath + this.IBCOMMON + @"\", this.IBWINIDRIVEINI, "OLWA", "ErrVal", "0");
                            objUtilExtn.WriteUserProfile(GlobalOp.sLogPath + this.IBCOMMON + @"\" + strUsername.Trim() + @"\", this.IBWINSERVERINI, this.ELMERAIDRIVE, "WebManage", "1");
                            //kill before launching
                            objUtilExtn.IsExeRunning("idw_web.exe", true);
                            // Waits 100 ms after the stop request before starting a new instance.
                            Thread.Sleep(100);
                            Application.DoEvents();

                            ProcessStartInfo startinfo = new ProcessStartInfo();
                            startinfo.FileName = GlobalOp.sEXEPath + "idw_web.exe";
                            startinfo.Arguments = "";
                            // Started hidden, without a console window and without the shell.
                            startinfo.CreateNoWindow = true;
                            startinfo.UseShellExecute = false;
                            startinfo.WindowStyle = ProcessWindowStyle.Hidden;
                            if (File.Exists(startinfo.FileName))
                            {
                                Process.Start(startinfo);
                            }
                        }
                    }
                }

                // Encoding needs a username and password, so the disconnect call skips it.
                if (strUsername != "" && strPassword != "")
                {
                    this.Encode_EVS(objUtilExtn, "stringencodepswd");
                    // Checks for the output of Encode_EVS("stringencodekey"), named
                    // "ibwtempenctxt". The key is therefore encoded only while that file is
                    // missing.
                    if (!File.Exists(GlobalOp.sLogPath + this.IBCOMMON + @"\" + strUsername.Trim() + "\\ibwtempenctxt"))
                    {
                        this.Encode_EVS(objUtilExtn, "stringencodekey");
                    }
                }
                // Credentials are cleared from the form on every call.
                this.textBox_Username.Text = "";
                this.textBox_Password.Text = "";
                this.textBox_PvtKey.Text = "";
                this.textBox_PvtKeyCnf.Text = "";
            }
            catch (Exception exception)
            {
                objUtilExtn.Write_Trace("Error in Login.SetUserDetails: " + exception.Message);
            }
        }

        /// <summary>
        /// Records the logged-in state in the shared profile under sAppPath and enables or disables
        /// the main window's controls.
        /// </summary>
        public void SetLogin(bool bLogin)
        {
            GlobalOperation GlobalOp = new GlobalOperation();
            obrovex.Util objUtilExtn = new obrovex.Util(GlobalOp.sLogPath, GlobalOp.sEXEPath);
            try
            {
                Main_UI m_MainInstance = ((Main_UI)Application.OpenForms["Main_UI"]);
                if (bLogin)
                {
                    // Loggedin is kept under sAppPath, like the _QuotaFrom entries, rather than
                    // under sLogPath, where StatusKey and UserName live.
                    objUtilExtn.WriteUserProfile(GlobalOp.sAppPath + this.IBCOMMON + @"\", this.IBWINIDRIVEINI, this.ELMERAIDRIVE, "Loggedin", "1");
                    m_MainInstance.EnableControls(true);
                }
                else
                {
                    objUtilExtn.WriteUserProfile(GlobalOp.sAppPath + this.IBCOMMON + @"\", this.IBWINIDRIVEINI, this.ELMERAIDRIVE, "Loggedin", "0");
                    m_MainInstance.EnableControls(false);
                }
            }
            catch (Exception exception)
            {
                objUtilExtn.Write_Trace("Error in Login.SetLogin: " + exception.Message);
            }
        }

        /// <summary>
        /// Prefills the form from the shared profile. A StatusKey of "1" or missing means remember
        /// me; "0" clears the boxes. The username is filled only when no EmailUserName is saved.
        /// </summary>
        private void Login_Load(object sender, EventArgs e)
        {
            string profileValue = "";
            string str2 = "";
            string str3 = "";

            GlobalOperation GlobalOp = new GlobalOperation();
            obrovex.Util objUtilExtn = new obrovex.Util(GlobalOp.sLogPath, GlobalOp.sEXEPath);

            try
            {
                // Variants 2 and 3 have no bandwidth test.
                if (UserDetails.IDRIVEAPPLICATION == 2 || UserDetails.IDRIVEAPPLICATION == 3)
                {
                    this.lblBWRate.Hide();
                    this.pic_ShowBW.Hide();
                }

                objUtilExtn.ReadUserProfile(GlobalOp.sLogPath + this.IBCOMMON + @"\", this.IBWINIDRIVEINI, this.ELMERAIDRIVE, "StatusKey", ref profileValue);

                if (profileValue == "1" || profileValue == "")
                {
                    profileValue = "";
                    // With an email saved, neither the username nor the password box is filled
                    // here, but remember me is still checked.
                    objUtilExtn.ReadUserProfile(GlobalOp.sLogPath + this.IBCOMMON + @"\", this.IBWINIDRIVEINI, this.ELMERAIDRIVE, "EmailUserName", ref str2);
                    if (str2 == "")
                    {
                        str2 = "";
                        objUtilExtn.ReadUserProfile(GlobalOp.sLogPath + this.IBCOMMON + @"\", this.IBWINIDRIVEINI, this.ELMERAIDRIVE, "UserName", ref str2);
                        if (str2.Trim() != "")
                        {
                            this.textBox_Username.Text = str2.Trim();
                            // The password file is in the user's own folder and is decrypted only
                            // when it has text.
                            objUtilExtn.Read_File(GlobalOp.sLogPath + this.IBCOMMON + @"\" + str2.Trim() + @"\", str2.Trim() + ".txt", ref str3);
                            if (str3.Trim() != "")
                            {
                                this.textBox_Password.Text = objUtilExtn.DecryptPwd(str3);
                            }
                        }
                    }
                    this.checkBox_RememberMe.Checked = true;
                }
                else if (profileValue == "0")
                {
                    // An explicit "0" clears both boxes and unchecks remember me; any other value
                    // leaves the form as designed.
                    this.checkBox_RememberMe.Checked = false;
                    this.textBox_Username.Text = "";
                    this.textBox_Password.Text = "";
                }
            }
            catch (Exception exception)
            {
                objUtilExtn.Write_Trace("Error in Login.Login_Load: " + exception.Message);
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            try
            {
                this.Hide();
            }
            catch (Exception exception)
            {
                this.objUtil.Write_Trace("Error in Login.btnExit_Click: " + exception.Message);
            }
        }

        private void panel_DisConnect_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Measures the label's wrapped text at its current width. The height limit is
        /// int.MaxValue, so only the width constrains wrapping. The result is never less than one
        /// line of the font, and vertical padding is added.
        /// </summary>
        public int CalcLabelHeight(Label lbl)
        {
            Size proposedSize = new Size(lbl.ClientSize.Width, 0x7fffffff);
            // WordBreak wraps at the proposed width and TextBoxControl formats as a text box
            // would, so the height fits the wrapped message.
            proposedSize = TextRenderer.MeasureText(lbl.Text, lbl.Font, proposedSize, TextFormatFlags.TextBoxControl | TextFormatFlags.WordBreak);
            int height = proposedSize.Height;
            if (height < lbl.Font.Height)
            {
                height = lbl.Font.Height;
            }
            return (height + lbl.Padding.Vertical);
        }

        /// <summary>
        /// Grows the login window by however much the message label had to grow. A 27 px label that
        /// needs 42 px gives nGrowth = 15 and a 375 x 278 window. It never shrinks; ResetSetWinSizes
        /// restores the base size.
        /// </summary>
        private void SetWinSizeProper()
        {
            try
            {
                int nGrowth = 0;
                int height = this.lblMessage.Height;
                this.lblMessage.Height = this.CalcLabelHeight(this.lblMessage);
                nGrowth = this.lblMessage.Height - height;
                // Only the login mode grows the window; on the key screen the label height changes
                // but the window keeps its size.
                if (this.g_strWindowType.Trim().ToLower() == "Login".ToLower())
                {
                    if (nGrowth > 0)
                    {
                        // The signup link and Login button move below the message so it does not
                        // cover them.
                        this.lblNewSignup.Top = this.lblMessage.Bottom + 10;

                        // Example: with the message top at 152 and a 42 px label, the button moves
                        // to 194 + 5 = 199 and the signup link to 194 + 10 = 204.
                        this.btnLogin.Top = this.lblMessage.Bottom + 5;
                        this.Size = new Size(375, 263 + nGrowth);
                        // The panel grows by the same amount, so the moved controls stay inside
                        // it.
                        this.panel_Login.Height += nGrowth;
                    }
                }
            }
            catch (Exception exception)
            {
                this.objUtil.Write_Trace("Error in Login.SetWinSizeProper: " + exception.Message);
            }
        }

        /// <summary>
        /// Restores the base sizes, 375 x 263 for login and 375 x 395 for the key screen, then
        /// empties and hides the message.
        /// </summary>
        private void ResetSetWinSizes()
        {
            try
            {
                this.lblMessage.Height = this.CalcLabelHeight(this.lblMessage);
                if (this.g_strWindowType.Trim().ToLower() == "Login".ToLower())
                {
                    this.Size = new Size(375, 263);
                    // The link and button go back under the label's measured bottom.
                    this.lblNewSignup.Top = this.lblMessage.Bottom + 10;
                    this.btnLogin.Top = this.lblMessage.Bottom + 5;
                }
                else if (this.g_strWindowType.Trim().ToLower() == "PrivateKey".ToLower())
                {
                    this.Size = new Size(375, 395);
                }
                this.lblMessage.Text = "";
                this.lblMessage.Visible = false;
            }
            catch (Exception exception)
            {
                this.objUtil.Write_Trace("Error in Login.ResetSetWinSizes: " + exception.Message);
            }
        }

        /// <summary>
        /// If no preferences window is found by its title, the tray program is started with
        /// "senderr". Otherwise the WM_ERR_REP flag is set in the shared profile for the running
        /// process.
        /// </summary>
        private void lblSendErrReportClick()
        {
            try
            {
                // The pumps around Hide let the form disappear before the window lookup and
                // process start.
                Application.DoEvents();
                this.Hide();
                Application.DoEvents();

                GlobalOperation GlobalOp = new GlobalOperation();
                int wHandle = 0;
                string sExeName = "";
                // FindWindow with a null class matches any window whose title equals
                // strPrefWindow.
                wHandle = FindWindow(null, UserDetails.strPrefWindow);
                sExeName = UserDetails.strTrayExeName;
                if (wHandle == 0)
                {
                    if (File.Exists(GlobalOp.sEXEPath + sExeName))
                    {
                        Application.DoEvents();
                        Process.Start(objUtil.GetShortPath(GlobalOp.sEXEPath) + sExeName, "senderr");
                        Application.DoEvents();
                    }
                }
                else
                {
                    obrovex.Util obj = new obrovex.Util(GlobalOp.sAppPath, GlobalOp.sEXEPath);
                    // This branch writes the flag under sAppPath and a literal IBCOMMON folder,
                    // and sends no window message.
                    obj.WriteUserProfile(GlobalOp.sAppPath + "IBCOMMON\\", this.IBWINIDRIVEINI, this.ELMERAIDRIVE, "WM_ERR_REP", "1");
                    Application.DoEvents();
                }
            }
            catch (Exception exception)
            {
                this.objUtil.Write_Trace("Error in Login.lblSendErrReport_Click: " + exception.Message);
                this.Hide();
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread and must not touch controls; the argument is unused. It
        /// asks the server for an account token and opens the account page with it. Any failure
        /// opens the fallback home page instead.
        /// </summary>
        private void Click_AccountSettings(object ignored)
        {
            GlobalOperation GlobalOp = new GlobalOperation();
            string sStatus = "";
            bool bProxy = false;
            try
            {
                string sServer = obrovex.ResourceDictionary.Resources.GetResource("Server");
                string sURLParam = obrovex.ResourceDictionary.Resources.GetResource("ServerParameters") + GlobalOp.sUsername + "&pwd=" + HttpUtility.UrlEncode(GlobalOp.sPassword) + "&op_type=account";

                bProxy = GlobalOp.GetProxyStatus();

                obrovex.Http objHttp = new obrovex.Http(GlobalOp.sLogPath, GlobalOp.sEXEPath);
                // The query, which holds the password, is sent as the POST body, not in the address.
                int nQuery = sURLParam.IndexOf('?') + 1;
                if (objHttp.ExecutePost(sServer, sURLParam.Substring(0, nQuery), sURLParam.Substring(nQuery), bProxy, "POST", out sStatus))
                {
                    // Only newlines and carriage returns are trimmed, so spaces around the token
                    // remain.
                    sStatus = sStatus.Trim(new char[] { '\n', '\r' });
                    // A "SUCCESS:<token>" reply has its token appended to the SuccessLink
                    // resource. Only an absolute http or https result is opened.
                    if (sStatus.Contains("SUCCESS:"))
                    {
                        // Every "SUCCESS:" is removed, so "SUCCESS:abc" leaves the token "abc".
                        sStatus = sStatus.Replace("SUCCESS:", "");
                        Uri accountUri;
                        if (Uri.TryCreate(obrovex.ResourceDictionary.Resources.GetResource("SuccessLink") + sStatus, UriKind.Absolute, out accountUri) &&
                            (accountUri.Scheme == Uri.UriSchemeHttp || accountUri.Scheme == Uri.UriSchemeHttps))
                        {
                            System.Diagnostics.Process.Start(accountUri.AbsoluteUri);
                        }
                        else
                        {
                            System.Diagnostics.Process.Start("http://www.bk.example/index.html");
                        }
                    }
                    else
                    {
                        System.Diagnostics.Process.Start("http://www.bk.example/index.html");
                    }
                }
                else
                {
                    System.Diagnostics.Process.Start("http://www.bk.example/index.html");
                }
            }
            catch (Exception exception)
            {
                this.objUtil.Write_Trace("Error in Login.Click_AccountSettings: " + exception.Message);
            }
        }

        /// <summary>
        /// Uses the same lookup as error reporting. A running preferences window gets the WM_PREF
        /// flag and message and is brought to the front.
        /// </summary>
        private void lblPreferencesClick()
        {
            try
            {
                Application.DoEvents();
                this.Hide();
                Application.DoEvents();

                GlobalOperation GlobalOp = new GlobalOperation();
                int wHandle = 0;
                string sExeName = "";
                wHandle = FindWindow(null, UserDetails.strPrefWindow);
                sExeName = UserDetails.strTrayExeName;
                if (wHandle == 0)
                {
                    if (File.Exists(GlobalOp.sEXEPath + sExeName))
                    {
                        Application.DoEvents();
                        // With no preferences window running, the tray program is started without
                        // arguments.
                        Process.Start(objUtil.GetShortPath(GlobalOp.sEXEPath) + sExeName);
                        Application.DoEvents();
                    }
                }
                else
                {
                    obrovex.Util objUtilExtn1 = new obrovex.Util(GlobalOp.sAppPath, GlobalOp.sEXEPath);
                    // The flag is written before the message is sent, so it is already in the
                    // profile while the window handles WM_PREF.
                    objUtilExtn1.WriteUserProfile(GlobalOp.sAppPath + "IBCOMMON\\", this.IBWINIDRIVEINI, this.ELMERAIDRIVE, "WM_PREF", "1");
                    SendMessage(wHandle, WM_PREF);
                    SetForegroundWindow(wHandle);
                    Application.DoEvents();
                }
            }
            catch (Exception exception)
            {
                this.objUtil.Write_Trace("Error in Login.lblPreferences_Click: " + exception.Message);
            }
        }

        private void Login_VisibleChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Prefills the form; this overload also turns auto-login off.
        /// </summary>
        public void setLoginDetails(string strUserNameParam, string strPasswordParam, bool bRememberMe)
        {
            try
            {
                this.textBox_Username.Text = strUserNameParam;
                // strPvtUserName is set too, so a key screen opened without a new login finds this
                // user's profile folder.
                this.strPvtUserName = strUserNameParam;
                this.textBox_Password.Text = strPasswordParam;
                this.checkBox_RememberMe.Checked = bRememberMe;
                this.bAutoLogin = false;
            }
            catch (Exception exception)
            {
                this.objUtil.Write_Trace("Error in Login.setLoginDetails: " + exception.Message);
            }
        }

        /// <summary>
        /// bAutoLoginParam true makes Login_Click skip the email lookup.
        /// </summary>
        public void setLoginDetails(string strUserNameParam, string strPasswordParam, bool bRememberMe, bool bAutoLoginParam)
        {
            try
            {
                this.textBox_Username.Text = strUserNameParam;
                this.strPvtUserName = strUserNameParam;
                this.textBox_Password.Text = strPasswordParam;
                this.checkBox_RememberMe.Checked = bRememberMe;
                this.bAutoLogin = bAutoLoginParam;
            }
            catch (Exception exception)
            {
                this.objUtil.Write_Trace("Error in Login.setLoginDetails: " + exception.Message);
            }
        }

        /// <summary>
        /// Focuses the username box every time the window is activated.
        /// </summary>
        private void Login_Activated(object sender, EventArgs e)
        {
            try
            {
                this.textBox_Username.Focus();
                Application.DoEvents();
            }
            catch (Exception exception)
            {
                this.objUtil.Write_Trace("Error in Login.Login_Activated: " + exception.Message);
            }
        }

        /// <summary>
        /// Picks the action from the phrases the message contains, in the same order in which
        /// Login_Click sets the link area. "Preferences" opens the proxy tab, either in a new tray
        /// process or through a flag and message to the running window.
        /// </summary>
        private void lblMessage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                GlobalOperation GlobalOp = new GlobalOperation();
                // The tests use the whole message text, not the clicked link, so the first branch
                // that matches decides the action.
                if (this.lblMessage.Text.Contains("Preferences"))
                {
                    int wHandle = 0;
                    wHandle = FindWindow(null, UserDetails.strPrefWindow);
                    if (wHandle == 0)
                    {
                        Process.Start(objUtil.GetShortPath(GlobalOp.sEXEPath) + UserDetails.strTrayExeName, "proxytab");
                    }
                    else
                    {
                        obrovex.Util objUtilExtn = new obrovex.Util(GlobalOp.sAppPath, GlobalOp.sEXEPath);
                        objUtilExtn.WriteUserProfile(GlobalOp.sAppPath + "IBCOMMON\\", this.IBWINIDRIVEINI, this.ELMERAIDRIVE, "WM_PREF_PROXY", "1");
                        // Unlike lblPreferencesClick, the window is not brought to the foreground
                        // here.
                        SendMessage(wHandle, WM_PREF_PROXY);
                    }
                }
                else if (this.lblMessage.Text.Contains("www.bk.example"))
                {
                    string sURL = "http://www.bk.example/index.html";
                    Process.Start(sURL);
                }
                else if (this.lblMessage.Text.Contains("Click here"))
                {
                    string sURL = "http://www.bk.example/downloads/ClientSetup.exe";
                    Process.Start(sURL);
                }
            }
            catch (Exception exception)
            {
                this.objUtil.Write_Trace("Error in Login.lblMessage_LinkClicked: " + exception.Message);
            }
        }

        private void textBox_Password_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Spaces are never accepted from the keyboard in the password.
                if (e.KeyCode == Keys.Space)
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }

                // Ctrl+V with more than 255 characters on the clipboard is blocked and the box is
                // cleared.
                if (e.Control && (e.KeyCode == Keys.V) && Clipboard.ContainsText() && (Clipboard.GetText().Length > 255))
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;

                    MessageBoxForm form = new MessageBoxForm();
                    form.SetMessage("Password cannot exceed more than 255 characters.", "OK");
                    form.ShowDialog();

                    // The box is cleared after the refusal, as in the key box handler.
                    textBox_Password.Text = "";
                }

                if (e.Control && e.KeyData == Keys.A)
                {
                    this.textBox_Password.SelectAll();
                }
            }
            catch (Exception exception)
            {
                this.objUtil.Write_Trace("Error in Login.textBox_Password_KeyDown: " + exception.Message);
            }
        }

        /// <summary>
        /// Paste for the context menus of the password and key boxes; clipboard text over 255
        /// characters is refused. The message is chosen by control name, so renaming
        /// textBox_Password changes which message is shown.
        /// </summary>
        private void PasswordPaste(TextBox textbox)
        {
            string strClipboard = "";

            try
            {
                if (Clipboard.ContainsText())
                {
                    strClipboard = Clipboard.GetText();
                    // Exactly 255 characters are accepted; 256 are refused.
                    if (strClipboard.Length <= 255)
                    {
                        textbox.ForeColor = Color.Black;
                        // TextBox.Paste inserts at the caret and replaces any selected text.
                        textbox.Paste();
                    }
                    else
                    {
                        MessageBoxForm form = new MessageBoxForm();

                        if (textbox.Name == "textBox_Password")
                            form.SetMessage("Password cannot exceed more than 255 characters.", "OK");
                        else
                            form.SetMessage("Private encryption key cannot exceed more than 255 characters.", "OK");

                        form.ShowDialog();
                    }
                }
            }
            catch (Exception exception)
            {
                this.objUtil.Write_Trace("Error in PasswordPaste: " + exception.Message);
            }
        }

        /// <summary>
        /// Same layout as code 1 from SetGetPvtKey: an existing private key is entered without
        /// confirmation, and the default option is disabled.
        /// </summary>
        public void LoadPrivateKeyScreen()
        {
            try
            {
                this.Size = new Size(375, 395);
                this.textBox_PvtKeyCnf.Visible = false;
                this.rbPrivateKey.Enabled = true;
                this.rbDefaultKey.Enabled = false;
                this.rbPrivateKey.Checked = true;
                this.btnContinue.Location = new Point(this.textBox_PvtKey.Right - this.btnContinue.Width, this.textBox_PvtKey.Top + 38);
                this.panel_Login.Visible = false;
                this.panel_PrivateKey.Visible = true;
                this.InitialPanelSettings("PrivateKey", "");
                this.panel_DisConnect.Visible = false;
                this.textBox_PvtKey.Focus();
                this.panel_DisConnect.Visible = false;
                this.panel_PrivateKey.Location = new Point(4, 35);
                this.cmbUserNames.Visible = false;
                this.cmbUserNames.Items.Clear();
            }
            catch (Exception exception)
            {
                this.objUtil.Write_Trace("Error in Login.LoadPrivateKeyScreen: " + exception.Message);
            }
        }

        /// <summary>
        /// Same placeholder handling as the mouse-down handler, for keyboard entry.
        /// </summary>
        private void textBox_PvtKeyCnf_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                this.textBox_PvtKeyCnf.ForeColor = Color.Black;
                Application.DoEvents();
                if (this.textBox_PvtKeyCnf.Text == "Confirm Encryption Key")
                {
                    this.textBox_PvtKeyCnf.Text = "";
                }
                Application.DoEvents();
            }
            catch (Exception exception)
            {
                this.objUtil.Write_Trace("Error in Login.textBox_PvtKeyCnf_KeyPress: " + exception.Message);
            }
        }

        /// <summary>
        /// Runs the bandwidth test of the given direction. "BW in Progress" is not treated as an
        /// error. A failed key verification reopens the key screen with a new Login form, keeping
        /// remember me from StatusKey.
        /// </summary>
        private void SpeedTest(string sType)
        {
            string strErrMsg = "";
            this.lblBWTestProgress.Visible = true;
            obrovex.EVSGlobals evsGlobals = new obrovex.EVSGlobals();
            GlobalOperation GlobalOp = new GlobalOperation();
            obrovex.Util objUtilExtn = new obrovex.Util(GlobalOp.sAppPath, GlobalOp.sEXEPath);
            string stat = "";
            try
            {
                Main_UI oMain = (Main_UI)Application.OpenForms["Main_UI"];
                oMain.WriteTerminateFile("BWTest_term.txt", "0");

                EVSBWTest objBWTest = new EVSBWTest();
                strErrMsg = objBWTest.cont_BWTest(sType.ToLower());
                if ((strErrMsg != "") && (strErrMsg != "BW in Progress"))
                {
                    // Errors are reported only while a user is logged in; otherwise they are
                    // dropped and the progress text is hidden.
                    if (UserDetails.GetUserDetailsObj().bLogedin)
                    {
                        Application.DoEvents();
                        this.Hide();
                        Application.DoEvents();
                        // LastIndexOf > 0 needs the phrase to appear after the first character of
                        // the lowered message; a message that starts with it takes the general
                        // branch.
                        if (strErrMsg.ToLower().LastIndexOf("encryption key verification has failed") > 0)
                        {
                            Application.DoEvents();
                            // A new Login form carries the key screen, while this form stays
                            // hidden.
                            Login objLogin = new Login();
                            MessageBoxForm form = new MessageBoxForm();
                            form.SetMessage(strErrMsg, "OK");
                            form.ShowDialog();
                            objUtilExtn.ReadUserProfile(GlobalOp.sLogPath + this.IBCOMMON + @"\", this.IBWINIDRIVEINI, this.ELMERAIDRIVE, "StatusKey", ref stat);
                            // A StatusKey of "1" or missing counts as remember me, as in
                            // Login_Load.
                            if (stat == "1" || stat == "" || stat == null)
                                oMain.ShowPrivateKeyScreen(oMain, objLogin, GlobalOp.sUsername, GlobalOp.sPassword, true);
                            else if (stat == "0")
                                oMain.ShowPrivateKeyScreen(oMain, objLogin, GlobalOp.sUsername, GlobalOp.sPassword, false);
                            Application.DoEvents();
                        }
                        else
                        {
                            Application.DoEvents();
                            if (UserDetails.GetUserDetailsObj().bLogedin)
                            {
                                MessageBoxForm form = new MessageBoxForm();
                                form.SetMessage(strErrMsg, "OK");
                                form.ShowDialog();
                                Application.DoEvents();
                            }
                        }
                    }
                }
                this.lblBWTestProgress.Visible = false;
            }
            catch (Exception exception)
            {
                objUtilExtn.Write_Trace("Error in Login.SpeedTest: " + exception.Message);
            }
        }

        /// <summary>
        /// Toggles the Download and Upload links; bBWTest tracks whether they are shown.
        /// </summary>
        private void pic_ShowBWClick()
        {
            try
            {
                if (!this.bBWTest)
                {
                    this.lblBWUpRate.Visible = true;
                    this.lblBWDnRate.Visible = true;
                    this.bBWTest = true;
                }
                else
                {
                    this.lblBWUpRate.Visible = false;
                    this.lblBWDnRate.Visible = false;
                    this.bBWTest = false;
                }
            }
            catch (Exception exception)
            {
                this.objUtil.Write_Trace("Error in Login.pic_ShowBW_Click: " + exception.Message);
            }
        }

        /// <summary>
        /// Both radio handlers fire on every switch and each clears both key boxes, so text never
        /// carries over between options.
        /// </summary>
        private void rbDefaultKey_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                //clear the text values
                this.textBox_PvtKey.Text = "";
                this.textBox_PvtKeyCnf.Text = "";

                if (this.rbDefaultKey.Checked)
                {
                    this.textBox_PvtKey.Enabled = false;
                    this.textBox_PvtKeyCnf.Enabled = false;
                }
                else
                {
                    this.textBox_PvtKey.Enabled = true;
                    this.textBox_PvtKeyCnf.Enabled = true;
                }
            }
            catch (Exception exception)
            {
                this.objUtil.Write_Trace("Error in Login.rbDefaultKey_CheckedChanged: " + exception.Message);
            }
        }

        private void rbPrivateKey_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                //clear the text values
                this.textBox_PvtKey.Text = "";
                this.textBox_PvtKeyCnf.Text = "";

                if (this.rbPrivateKey.Checked)
                {
                    this.textBox_PvtKey.Enabled = true;
                    this.textBox_PvtKeyCnf.Enabled = true;
                }
                else
                {
                    this.textBox_PvtKey.Enabled = false;
                    this.textBox_PvtKeyCnf.Enabled = false;
                }
            }
            catch (Exception exception)
            {
                this.objUtil.Write_Trace("Error in Login.rbPrivateKey_CheckedChanged: " + exception.Message);
            }
        }

        private void checkBox_RememberMe_MouseHover(object sender, EventArgs e)
        {
            try
            {
                toolTips.SetToolTip(this.checkBox_RememberMe, "Remember Me and Reconnect on Login");
            }
            catch (Exception exception)
            {
                this.objUtil.Write_Trace("Error in Login.checkBox_RememberMe_MouseHover: " + exception.Message);
            }
        }

        private void pict_close_MouseHover(object sender, EventArgs e)
        {
            try
            {
                toolTips.SetToolTip(this.pict_close, "Close");
            }
            catch (Exception exception)
            {
                this.objUtil.Write_Trace("Error in Login.pict_close_MouseHover: " + exception.Message);
            }
        }

        private void textBox_Username_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Ctrl+A selects all text; no other key is handled.
                if (e.Control && e.KeyCode == Keys.A)
                {
                    this.textBox_Username.SelectAll();
                }
            }
            catch (Exception exception)
            {
                this.objUtil.Write_Trace("Error in Login.textBox_Username_KeyDown: " + exception.Message);
            }
        }

        /// <summary>
        /// Hover, mouse-down, and leave or mouse-up each set a different shade of the link colour;
        /// the designer's blue is the resting state restored on leave and up.
        /// </summary>
        private void Labels_MouseHover(object sender, EventArgs e)
        {
            try
            {
                (sender as Label).ForeColor = Color.FromArgb(106, 159, 197);
            }
            catch (Exception exception)
            {
                this.objUtil.Write_Trace("Error in Login.Labels_MouseHover: " + exception.Message);
            }
        }

        private void Labels_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                (sender as Label).ForeColor = Color.FromArgb(0, 113, 188);
            }
            catch (Exception exception)
            {
                this.objUtil.Write_Trace("Error in Login.Labels_MouseLeave: " + exception.Message);
            }
        }

        private void Labels_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                (sender as Label).ForeColor = Color.FromArgb(0, 66, 109);
            }
            catch (Exception exception)
            {
                this.objUtil.Write_Trace("Error in Login.Labels_MouseDown: " + exception.Message);
            }
        }

        /// <summary>
        /// Dispatches on the label's visible text, so changing a label's Text breaks its action
        /// here.
        /// </summary>
        private void Labels_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                (sender as Label).ForeColor = Color.FromArgb(0, 113, 188);
                // Only a left-button release runs an action; other buttons only restore the
                // colour.
                if (e.Button == MouseButtons.Left)
                {
                    // Each of the nine labels wired to this handler has a case below.
                    switch ((sender as Label).Text)
                    {
                        case "Signup for a new account":
                            System.Diagnostics.Process.Start(obrovex.ResourceDictionary.Resources.GetResource("SignupLink"));
                            break;
                        case "Forgot password?":
                            System.Diagnostics.Process.Start(obrovex.ResourceDictionary.Resources.GetResource("ForgotPasswordLink"));
                            break;
                        case "Online Help":
                            Application.DoEvents();
                            this.Hide();
                            Application.DoEvents();
                            // The help link opens after the form is hidden.
                            Process.Start(obrovex.ResourceDictionary.Resources.GetResource("HelpDefaultLink"));
                            break;
                        case "Send Error Report":
                            this.lblSendErrReportClick();
                            break;
                        case "Account Settings":
                            Application.DoEvents();
                            this.Hide();
                            Application.DoEvents();
                            // Account Settings does its network work on a thread-pool thread so
                            // the window is not blocked.
                            ThreadPool.QueueUserWorkItem(new WaitCallback(this.Click_AccountSettings));
                            break;
                        case "Preferences":
                            this.lblPreferencesClick();
                            break;
                        case "Bandwidth Test":
                            // Toggles the links the same way as the arrow next to the label.
                            pic_ShowBWClick();
                            break;
                        case "Download":
                            SpeedTest("download");
                            break;
                        case "Upload":
                            SpeedTest("upload");
                            break;
                    }
                }
            }
            catch (Exception exception)
            {
                this.objUtil.Write_Trace("Error in Login.Labels_MouseUp: " + exception.Message);
            }
        }

        /// <summary>
        /// Shared with the Continue button through sender, so both buttons show the hover image.
        /// </summary>
        private void btnLogin_MouseHover(object sender, EventArgs e)
        {
            try
            {
                (sender as Button).Image = BriveDor.Properties.Resources.ide_btn_small_ovr;
            }
            catch (Exception exception)
            {
                this.objUtil.Write_Trace("Error in Login.btnLogin_MouseHover: " + exception.Message);
            }
        }

        private void btnLogin_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                (sender as Button).Image = BriveDor.Properties.Resources.ide_btn_small_nor;
            }
            catch (Exception exception)
            {
                this.objUtil.Write_Trace("Error in Login.btnLogin_MouseLeave: " + exception.Message);
            }
        }

        private void btnLogin_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                this.btnLogin.Image = BriveDor.Properties.Resources.ide_btn_small_clk;
            }
            catch (Exception exception)
            {
                this.objUtil.Write_Trace("Error in Login.btnLogin_MouseDown: " + exception.Message);
            }
        }

        private void btnLogin_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                this.btnLogin.Image = BriveDor.Properties.Resources.ide_btn_small_nor;
            }
            catch (Exception exception)
            {
                this.objUtil.Write_Trace("Error in Login.btnLogin_MouseUp: " + exception.Message);
            }
        }

        /// <summary>
        /// True when the support marker file exists in FILEPATHNAME or LOCALPATH, either directly
        /// or in the IBCOMMON subfolder. FILEPATHNAME is set by Login_Click.
        /// </summary>
        public bool ProceedWithOperation()
        {
            try
            {
                // Example: with FILEPATHNAME "C:\App\", the first two checks are
                // "C:\App\avoidbackupforsupport" and the same name under "C:\App\" + IBCOMMON +
                // "\".
                if ((File.Exists(FILEPATHNAME + SUPPORT_FILE) || File.Exists(FILEPATHNAME + this.IBCOMMON + @"\" + SUPPORT_FILE)) || (File.Exists(LOCALPATH + SUPPORT_FILE) || File.Exists(LOCALPATH + this.IBCOMMON + @"\" + SUPPORT_FILE)))
                {
                    return true;
                }
                return false;
            }
            catch (Exception exception)
            {
                this.objUtil.Write_Trace("Error in Login.ProceedWithOperation: " + exception.Message);
                return false;
            }
        }

        /// <summary>
        /// Unchecking clears StatusKey at once. Checking takes effect only when SetUserDetails
        /// writes "1" at the next successful login.
        /// </summary>
        private void checkBox_RememberMe_Click(object sender, EventArgs e)
        {
            GlobalOperation GlobalOp = new GlobalOperation();
            obrovex.Util objUtilExtn = new obrovex.Util(GlobalOp.sLogPath, GlobalOp.sEXEPath);
            try
            {
                if (!this.checkBox_RememberMe.Checked)
                {
                    objUtilExtn.WriteUserProfile(GlobalOp.sLogPath + this.IBCOMMON + @"\", this.IBWINIDRIVEINI, this.ELMERAIDRIVE, "StatusKey", "0");
                }
            }
            catch (Exception exception)
            {
                objUtilExtn.Write_Trace("Error in Login.checkBox_RememberMe_Click: " + exception.Message);
            }
        }

        /// <summary>
        /// Before login, closing offers to quit the whole application; after login it only hides
        /// the window.
        /// </summary>
        private void pict_close_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    if (!UserDetails.GetUserDetailsObj().bLogedin)
                    {
                        MessageBoxForm form = new MessageBoxForm();
                        form.SetMessage("Login is not successful. Would you like to quit the application?", "YesNo");
                        DialogResult retval = form.ShowDialog();

                        if (retval == DialogResult.Yes)
                            Application.Exit();
                        else
                            return;
                    }
                    else
                    {
                        this.Hide();
                    }
                }
            }
            catch (Exception exception)
            {
                this.objUtil.Write_Trace("Error in Login.pict_close_MouseUp: " + exception.Message);
            }
        }

        /// <summary>
        /// Disconnects. It asks before stopping a reindex, stops any backup or restore, clears the
        /// session, shows the login panel, and refills the saved credentials when remember me is
        /// on.
        /// </summary>
        private void pictDisconnect_MouseUp(object sender, MouseEventArgs e)
        {
            GlobalOperation GlobalOp = new GlobalOperation();
            obrovex.Util objUtilExtn = new obrovex.Util(GlobalOp.sLogPath, GlobalOp.sEXEPath);
            string stat = "", sUser = "", sEmailId = "", epwd = "";
            try
            {
                // Cleared even for a right click, so the next login does the email lookup.
                this.bAutoLogin = false;
                if (e.Button != MouseButtons.Left)
                {
                    return;
                }

                Main_UI oMain = (Main_UI)Application.OpenForms["Main_UI"];

                if (!Main_UI.m_OperComplete.IsReindexingComplete)
                {
                    MessageBoxForm form = new MessageBoxForm();
                    form.SetMessage("This action will stop the reindexing operation which is currently in progress. Would you like to proceed?", "YesNo");
                    // Answering No keeps the session connected.
                    DialogResult retval = form.ShowDialog();

                    if (retval == DialogResult.Yes)
                        objUtilExtn.WriteFile(GlobalOp.sAppPath + "IDTEMP\\", "terminate_reindex.txt", "2", Encoding.Unicode);
                    else
                        return;
                }

                // The window stays hidden while operations stop. If they cannot be stopped it
                // stays hidden and the user remains logged in.
                if (oMain.bRestoreIsRunning || oMain.bBackupIsRunning)
                {
                    this.Hide();
                    // The form is shown again only when TerminateAllOperations reports that the
                    // running work stopped.
                    bool bstop = oMain.TerminateAllOperations();
                    if (!bstop)
                    {
                        return;
                    }
                    else
                    {
                        this.Show(); 
                    }
                }

                // Empty values with bLogin false reset UserDetails without touching the saved
                // profile.
                this.SetUserDetails("", "", "", false, false);
                // Marks the profile as logged out and disables the main window before the login
                // panel appears.
                this.SetLogin(false);
                oMain.SetUserName("Login to your account");
                this.panel_DisConnect.Visible = false;
                this.panel_PrivateKey.Visible = false;
                this.lblConnecting.Visible = false;
                this.pictConnecting.Visible = false;
                this.panel_Login.Visible = true;
                this.InitialPanelSettings("Login", "");
                this.panel_Login.Location = new Point(10, 18 - 1);
                this.Size = new Size(375, 260 + 3);
                oMain.LoginLocation(this);

                objUtilExtn.ReadUserProfile(GlobalOp.sLogPath + this.IBCOMMON + @"\", this.IBWINIDRIVEINI, this.ELMERAIDRIVE, "StatusKey", ref stat);
                // Only "1" refills the boxes here, while Login_Load also treats an empty StatusKey
                // as remember me.
                if (stat == "1")
                {
                    sEmailId = "";
                    objUtilExtn.ReadUserProfile(GlobalOp.sLogPath + this.IBCOMMON + @"\", this.IBWINIDRIVEINI, this.ELMERAIDRIVE, "EmailUserName", ref sEmailId);

                    sUser = "";
                    objUtilExtn.ReadUserProfile(GlobalOp.sLogPath + this.IBCOMMON + @"\", this.IBWINIDRIVEINI, this.ELMERAIDRIVE, "UserName", ref sUser);
                    // The saved email address is shown when present; the password file is always
                    // named by the username.
                    if (sEmailId.Trim() == "")
                        sEmailId = sUser;

                    objUtilExtn.Read_File(GlobalOp.sLogPath + this.IBCOMMON + @"\" + sUser.Trim() + @"\", sUser.Trim() + ".txt", ref epwd);
                    epwd = objUtilExtn.DecryptPwd(epwd);
                    this.textBox_Username.Text = sEmailId;
                    this.textBox_Password.Text = epwd;
                }

                oMain.ClearLocalTreeView();
            }
            catch (Exception exception)
            {
                objUtilExtn.Write_Trace("Error in Login.pictDisconnect_MouseUp: " + exception.Message);
            }
        }

        private void pic_ShowBW_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    pic_ShowBWClick();
                }
            }
            catch (Exception exception)
            {
                this.objUtil.Write_Trace("Error in Login.pic_ShowBW_MouseUp: " + exception.Message);
            }
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            try
            {
                // The Login button and the form's AcceptButton both end here, so Enter in either
                // login box also logs in.
                this.Login_Click();
            }
            catch (Exception exception)
            {
                this.objUtil.Write_Trace("Error in Login.btnLogin_Click: " + exception.Message);
            }
        }

        private void mnu_Paste_Click(object sender, EventArgs e)
        {
            this.PasswordPaste(textBox_Password);
        }

        private void mnu_pvtPaste_Click(object sender, EventArgs e)
        {
            this.PasswordPaste(textBox_PvtKey);
        }

        private void pictHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the LoginLink resource, while the "Online Help" label opens
                // HelpDefaultLink.
                System.Diagnostics.Process.Start(obrovex.ResourceDictionary.Resources.GetResource("LoginLink"));
            }
            catch (Exception exception)
            {
                this.objUtil.Write_Trace("Error in Login.pictHelp_Click: " + exception.Message);
            }
        }

        /// <summary>
        /// The four help icon handlers switch between the normal, hover and pressed images; their
        /// empty catches log nothing.
        /// </summary>
        private void pictHelp_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                this.pictHelp.Image = BriveDor.Properties.Resources.ide_ico_helpsm_clk;
            }
            catch { }
        }

        private void pictHelp_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                this.pictHelp.Image = BriveDor.Properties.Resources.ide_ico_helpsm_nor;
            }
            catch { }
        }

        private void pictHelp_MouseHover(object sender, EventArgs e)
        {
            try
            {
                this.pictHelp.Image = BriveDor.Properties.Resources.ide_ico_helpsm_ovr;
            }
            catch { }
        }

        private void pictHelp_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                this.pictHelp.Image = BriveDor.Properties.Resources.ide_ico_helpsm_nor;
            }
            catch { }
        }
    }
}
