#pragma warning disable
namespace LorsaRel
{
    public class SendErrorReport : System.Windows.Forms.Form
    {
        private const uint LOCALE_SYSTEM_DEFAULT = 0x0400;
        private const uint LOCALE_SDECIMAL = 0x0E;
        public const int LOCALE_ILANGUAGE = 0x00000001; // language id
        public const int LOCALE_SLANGUAGE = 0x00000002; // localized name of language
        public const int LOCALE_SENGLANGUAGE = 0x00001001; // English name of language
        public const int LOCALE_SABBREVLANGNAME = 0x00000003; // abbreviated language name
        public const int LOCALE_SNATIVELANGNAME = 0x00000004; // native name of language
        public const int LOCALE_STHOUSAND = 0x0000000F; // thousand separator
        public const int LOCALE_SDATE = 0x0000001D; // date separator
        public const int LOCALE_STIME = 0x0000001E; // time separator
        public const int LOCALE_SSHORTDATE = 0x0000001F; // short date format string
        public const int LOCALE_SLONGDATE = 0x00000020; // long date format string
        public const int LOCALE_STIMEFORMAT = 0x00001003; // time format string
        public const int LOCALE_ICOUNTRY = 0x00000005; // country code
        public const int LOCALE_SCOUNTRY = 0x00000006; // localized name of country
        public const int LOCALE_SENGCOUNTRY = 0x00001002; // English name of country
        public const int LOCALE_SABBREVCTRYNAME = 0x00000007; // abbreviated country name
        public const int LOCALE_SNATIVECTRYNAME = 0x00000008; // native name of country
        public const int LOCALE_IGEOID = 0x0000005B; // country/region id
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x02;
        private const int VER_NT_WORKSTATION = 0x0000001;
        private const int VER_NT_DOMAIN_CONTROLLER = 0x0000002;
        private const int VER_NT_SERVER = 0x0000003;
        private const int VER_SUITE_SMALLBUSINESS = 0x00000001;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblErrorMessage;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Label lblTicketNo;
        private System.Windows.Forms.Label lblContactNo;
        private System.Windows.Forms.TextBox textBox_EmailId;
        private System.Windows.Forms.Label lblEmailId;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.PictureBox pic_Close;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.TextBox textBox_Message;
        private System.Windows.Forms.TextBox textBox_TicketNo;
        private System.Windows.Forms.TextBox textBox_ContactNo;
        private System.Windows.Forms.TextBox textBox_UserName;
        private System.Windows.Forms.Label lblMessageTitle;
        private System.Windows.Forms.ToolTip toolTips;
        private System.Windows.Forms.ContextMenuStrip Menu_Empty;
        private System.Windows.Forms.PictureBox pictHelp;
        private obrovex.Util objUtil;
        private string g_strFrmTrayOrMain;

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern int SendMessage(System.IntPtr hWnd, int Msg, int wParam, int lParam);
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SendErrorReport));
            this.lblErrorMessage = new System.Windows.Forms.Label();
            this.lblMessage = new System.Windows.Forms.Label();
            this.lblTicketNo = new System.Windows.Forms.Label();
            this.lblContactNo = new System.Windows.Forms.Label();
            this.textBox_EmailId = new System.Windows.Forms.TextBox();
            this.Menu_Empty = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.lblEmailId = new System.Windows.Forms.Label();
            this.lblUserName = new System.Windows.Forms.Label();
            this.pic_Close = new System.Windows.Forms.PictureBox();
            this.btnSend = new System.Windows.Forms.Button();
            this.textBox_Message = new System.Windows.Forms.TextBox();
            this.textBox_TicketNo = new System.Windows.Forms.TextBox();
            this.textBox_ContactNo = new System.Windows.Forms.TextBox();
            this.textBox_UserName = new System.Windows.Forms.TextBox();
            this.lblMessageTitle = new System.Windows.Forms.Label();
            this.toolTips = new System.Windows.Forms.ToolTip(this.components);
            this.pictHelp = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Close)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictHelp)).BeginInit();
            this.SuspendLayout();
            //
            // lblErrorMessage
            //
            this.lblErrorMessage.AutoSize = true;
            this.lblErrorMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblErrorMessage.Font = new System.Drawing.Font(Program.strFontName, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblErrorMessage.ForeColor = System.Drawing.Color.Red;
            this.lblErrorMessage.Location = new System.Drawing.Point(30, 453);
            this.lblErrorMessage.Name = "lblErrorMessage";
            this.lblErrorMessage.Size = new System.Drawing.Size(62, 15);
            this.lblErrorMessage.TabIndex = 72;
            this.lblErrorMessage.Text = "Sending...";
            this.lblErrorMessage.Visible = false;
            //
            // lblMessage
            //
            this.lblMessage.AutoSize = true;
            this.lblMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblMessage.Location = new System.Drawing.Point(31, 300);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(58, 15);
            this.lblMessage.TabIndex = 71;
            this.lblMessage.Text = "Message";
            //
            // lblTicketNo
            //
            this.lblTicketNo.AutoSize = true;
            this.lblTicketNo.BackColor = System.Drawing.Color.Transparent;
            this.lblTicketNo.Location = new System.Drawing.Point(31, 247);
            this.lblTicketNo.Name = "lblTicketNo";
            this.lblTicketNo.Size = new System.Drawing.Size(230, 15);
            this.lblTicketNo.TabIndex = 70;
            this.lblTicketNo.Text = "Trouble ticket number (if created already)";
            //
            // lblContactNo
            //
            this.lblContactNo.AutoSize = true;
            this.lblContactNo.BackColor = System.Drawing.Color.Transparent;
            this.lblContactNo.Location = new System.Drawing.Point(31, 194);
            this.lblContactNo.Name = "lblContactNo";
            this.lblContactNo.Size = new System.Drawing.Size(68, 15);
            this.lblContactNo.TabIndex = 69;
            this.lblContactNo.Text = "Contact No";
            //
            // textBox_EmailId
            //
            this.textBox_EmailId.ContextMenuStrip = this.Menu_Empty;
            this.textBox_EmailId.Font = new System.Drawing.Font(Program.strFontName, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.textBox_EmailId.Location = new System.Drawing.Point(33, 160);
            this.textBox_EmailId.MaxLength = 64;
            this.textBox_EmailId.Name = "textBox_EmailId";
            this.textBox_EmailId.Size = new System.Drawing.Size(534, 21);
            this.textBox_EmailId.TabIndex = 60;
            //
            // Menu_Empty
            //
            this.Menu_Empty.Name = "Menu_Empty";
            this.Menu_Empty.Size = new System.Drawing.Size(61, 4);
            //
            // lblEmailId
            //
            this.lblEmailId.AutoSize = true;
            this.lblEmailId.BackColor = System.Drawing.Color.Transparent;
            this.lblEmailId.Location = new System.Drawing.Point(31, 141);
            this.lblEmailId.Name = "lblEmailId";
            this.lblEmailId.Size = new System.Drawing.Size(88, 15);
            this.lblEmailId.TabIndex = 68;
            this.lblEmailId.Text = "Email address";
            //
            // lblUserName
            //
            this.lblUserName.AutoSize = true;
            this.lblUserName.BackColor = System.Drawing.Color.Transparent;
            this.lblUserName.Location = new System.Drawing.Point(31, 88);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(100, 15);
            this.lblUserName.TabIndex = 67;
            this.lblUserName.Text = "ElmeRa username";
            //
            // pic_Close
            //
            this.pic_Close.BackColor = System.Drawing.Color.Transparent;
            this.pic_Close.Image = global::LorsaRel.Properties.Resources.ide_ico_miniclose;
            this.pic_Close.Location = new System.Drawing.Point(568, 15);
            this.pic_Close.Name = "pic_Close";
            this.pic_Close.Size = new System.Drawing.Size(16, 16);
            this.pic_Close.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic_Close.TabIndex = 66;
            this.pic_Close.TabStop = false;
            this.pic_Close.Click += new System.EventHandler(this.pic_Close_Click);
            this.pic_Close.MouseHover += new System.EventHandler(this.pic_Close_MouseHover);
            //
            // btnSend
            //
            this.btnSend.AutoSize = true;
            this.btnSend.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnSend.BackColor = System.Drawing.Color.Transparent;
            this.btnSend.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSend.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(213, 228, 239);
            this.btnSend.FlatAppearance.BorderSize = 0;
            this.btnSend.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSend.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSend.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSend.Font = new System.Drawing.Font(Program.strFontName, 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.btnSend.ForeColor = System.Drawing.SystemColors.Window;
            this.btnSend.Image = global::LorsaRel.Properties.Resources.ide_btn_small_nor;
            this.btnSend.Location = new System.Drawing.Point(474, 441);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(93, 33);
            this.btnSend.TabIndex = 64;
            this.btnSend.Text = "Send";
            this.btnSend.UseVisualStyleBackColor = false;
            this.btnSend.MouseLeave += new System.EventHandler(this.btnSend_MouseLeave);
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            this.btnSend.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnSend_MouseDown);
            this.btnSend.MouseHover += new System.EventHandler(this.btnSend_MouseHover);
            this.btnSend.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSend_MouseUp);
            //
            // textBox_Message
            //
            this.textBox_Message.ContextMenuStrip = this.Menu_Empty;
            this.textBox_Message.Font = new System.Drawing.Font(Program.strFontName, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.textBox_Message.Location = new System.Drawing.Point(33, 319);
            this.textBox_Message.Multiline = true;
            this.textBox_Message.Name = "textBox_Message";
            this.textBox_Message.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox_Message.Size = new System.Drawing.Size(534, 116);
            this.textBox_Message.TabIndex = 63;
            //
            // textBox_TicketNo
            //
            this.textBox_TicketNo.ContextMenuStrip = this.Menu_Empty;
            this.textBox_TicketNo.Font = new System.Drawing.Font(Program.strFontName, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.textBox_TicketNo.Location = new System.Drawing.Point(33, 266);
            this.textBox_TicketNo.MaxLength = 64;
            this.textBox_TicketNo.Name = "textBox_TicketNo";
            this.textBox_TicketNo.Size = new System.Drawing.Size(534, 21);
            this.textBox_TicketNo.TabIndex = 62;
            //
            // textBox_ContactNo
            //
            this.textBox_ContactNo.ContextMenuStrip = this.Menu_Empty;
            this.textBox_ContactNo.Font = new System.Drawing.Font(Program.strFontName, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.textBox_ContactNo.Location = new System.Drawing.Point(33, 213);
            this.textBox_ContactNo.MaxLength = 64;
            this.textBox_ContactNo.Name = "textBox_ContactNo";
            this.textBox_ContactNo.Size = new System.Drawing.Size(534, 21);
            this.textBox_ContactNo.TabIndex = 61;
            this.textBox_ContactNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_ContactNo_KeyPress);
            //
            // textBox_UserName
            //
            this.textBox_UserName.ContextMenuStrip = this.Menu_Empty;
            this.textBox_UserName.Font = new System.Drawing.Font(Program.strFontName, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.textBox_UserName.Location = new System.Drawing.Point(33, 107);
            this.textBox_UserName.MaxLength = 255;
            this.textBox_UserName.Name = "textBox_UserName";
            this.textBox_UserName.Size = new System.Drawing.Size(534, 21);
            this.textBox_UserName.TabIndex = 59;
            this.textBox_UserName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_UserName_KeyDown);
            //
            // lblMessageTitle
            //
            this.lblMessageTitle.AutoSize = true;
            this.lblMessageTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblMessageTitle.Font = new System.Drawing.Font(Program.strFontName, 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblMessageTitle.ForeColor = System.Drawing.Color.FromArgb(0, 113, 188);
            this.lblMessageTitle.Location = new System.Drawing.Point(30, 27);
            this.lblMessageTitle.Name = "lblMessageTitle";
            this.lblMessageTitle.Size = new System.Drawing.Size(140, 19);
            this.lblMessageTitle.TabIndex = 65;
            this.lblMessageTitle.Text = "Send error report";
            //
            // toolTips
            //
            this.toolTips.ShowAlways = true;
            //
            // pictHelp
            //
            this.pictHelp.BackColor = System.Drawing.Color.Transparent;
            this.pictHelp.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictHelp.Image = global::LorsaRel.Properties.Resources.ide_ico_helpsm_nor;
            this.pictHelp.Location = new System.Drawing.Point(548, 15);
            this.pictHelp.Name = "pictHelp";
            this.pictHelp.Size = new System.Drawing.Size(16, 16);
            this.pictHelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictHelp.TabIndex = 74;
            this.pictHelp.TabStop = false;
            this.toolTips.SetToolTip(this.pictHelp, "Online Help");
            this.pictHelp.MouseLeave += new System.EventHandler(this.pictHelp_MouseLeave);
            this.pictHelp.Click += new System.EventHandler(this.pictHelp_Click);
            this.pictHelp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictHelp_MouseDown);
            this.pictHelp.MouseHover += new System.EventHandler(this.pictHelp_MouseHover);
            this.pictHelp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictHelp_MouseUp);
            //
            // SendErrorReport
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(597, 486);
            this.ControlBox = false;
            this.Controls.Add(this.pictHelp);
            this.Controls.Add(this.lblErrorMessage);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lblTicketNo);
            this.Controls.Add(this.lblContactNo);
            this.Controls.Add(this.lblEmailId);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.pic_Close);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.textBox_Message);
            this.Controls.Add(this.textBox_TicketNo);
            this.Controls.Add(this.textBox_ContactNo);
            this.Controls.Add(this.textBox_UserName);
            this.Controls.Add(this.lblMessageTitle);
            this.Controls.Add(this.textBox_EmailId);
            this.Font = new System.Drawing.Font(Program.strFontName, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SendErrorReport";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "SendErrorReport";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.SendErrorReport_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SendErrorReport_MouseDown);
            this.Move += new System.EventHandler(this.SendErrorReport_Move);
            ((System.ComponentModel.ISupportInitialize)(this.pic_Close)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictHelp)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private string LOCALPATH = "";
        private string FILEPATHNAME = "";
        private int IDRIVEAPPLICATION = System.Int16.Parse(obrovex.ResourceDictionary.Resources.GetResource("Id"));
        private string strPortable = obrovex.ResourceDictionary.Resources.GetResource("StrPortable");
        private string strPortablePath = obrovex.ResourceDictionary.Resources.GetResource("StrPortablePath");
        private string IBCOMMON = "";
        private string IBWINSERVERINI = "";
        private string IBWINIDRIVEINI = "";
        private string ELMERAIDRIVE = "";
        private string strUserName = "";
        public SendErrorReport(string strFrmTrayOrMain)
        {
            try
            {
                InitializeComponent();
                IBWINSERVERINI = obrovex.ResourceDictionary.Resources.GetResource("IBWINSERVERINI");
                IBWINIDRIVEINI = obrovex.ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI");
                ELMERAIDRIVE = obrovex.ResourceDictionary.Resources.GetResource("ELMERAIDRIVE");
                IBCOMMON = obrovex.ResourceDictionary.Resources.GetResource("IBCOMMON");
                IDRIVEAPPLICATION = System.Int16.Parse(obrovex.ResourceDictionary.Resources.GetResource("Id"));

                FileReadWrite objReadWrite = new FileReadWrite();
                objReadWrite.GetLocalandAppDataPath(ref LOCALPATH, ref FILEPATHNAME);
                if (LOCALPATH == "")
                {
                    LOCALPATH = @System.IO.Path.GetDirectoryName(@System.Windows.Forms.Application.ExecutablePath) + @"\";
                }
                objUtil = new obrovex.Util(LOCALPATH, FILEPATHNAME);

                g_strFrmTrayOrMain = strFrmTrayOrMain;

                if (!System.IO.Directory.Exists(LOCALPATH + IBCOMMON + "\\"))
                {
                    System.IO.Directory.CreateDirectory(LOCALPATH + IBCOMMON + "\\");
                }
            }
            catch (System.Exception)
            {
            }
        }
        private void DrawRoundedRectangle(System.Drawing.Graphics gfx, System.Drawing.Rectangle Bounds, int CornerRadius, System.Drawing.Pen DrawPen, System.Drawing.Color FillColor)
        {
            try
            {
                System.Drawing.Drawing2D.GraphicsPath GraphPath;
                System.Drawing.SolidBrush FillBrush = new System.Drawing.SolidBrush(FillColor);
                int Offset = System.Convert.ToInt32(System.Math.Ceiling(DrawPen.Width));
                Bounds = System.Drawing.Rectangle.Inflate(Bounds, -Offset, -Offset);

                DrawPen.EndCap = DrawPen.StartCap = System.Drawing.Drawing2D.LineCap.Round;

                GraphPath = new System.Drawing.Drawing2D.GraphicsPath();

                //Adding the four arcs
                GraphPath.AddArc(Bounds.X, Bounds.Y, CornerRadius, CornerRadius, 180, 90);
                GraphPath.AddArc(Bounds.X + Bounds.Width - CornerRadius, Bounds.Y, CornerRadius, CornerRadius, 270, 90);
                GraphPath.AddArc(Bounds.X + Bounds.Width - CornerRadius, Bounds.Y + Bounds.Height - CornerRadius, CornerRadius, CornerRadius, 0, 90);
                GraphPath.AddArc(Bounds.X, Bounds.Y + Bounds.Height - CornerRadius, CornerRadius, CornerRadius, 90, 90);
                GraphPath.CloseAllFigures();

                // this will *fill* the background with the specified color!  if you don't want to fill with something, then specify "System.Drawing.Color.Transparent"
                gfx.FillPath(FillBrush, GraphPath);

                // this actually draws the borders
                gfx.DrawPath(DrawPen, GraphPath);
            }
            catch (System.Exception ex)
            {
                objUtil.Write_Trace("Error in SendErrorReport.DrawRoundedRectangle: " + ex.Message);
            }
        }
        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e)
        {
            try
            {
                System.Drawing.Rectangle txtRect = new System.Drawing.Rectangle(0, 0, this.ClientRectangle.Width, this.ClientRectangle.Height);

                System.Drawing.Drawing2D.LinearGradientBrush g3DBrush;
                if (txtRect.Width > 0 && txtRect.Height > 0)
                {
                    g3DBrush = new System.Drawing.Drawing2D.LinearGradientBrush(txtRect,
                        System.Drawing.Color.FromArgb(255, 251, 253, 254),
                        System.Drawing.Color.FromArgb(255, 210, 226, 238),
                        System.Drawing.Drawing2D.LinearGradientMode.Vertical);
                    e.Graphics.FillRectangle(g3DBrush, txtRect);
                }

                System.Drawing.Graphics gfx = e.Graphics;
                System.Drawing.Rectangle Bounds = new System.Drawing.Rectangle(-1, -1, this.Width + 1, this.Height + 1);
                System.Drawing.Pen DrawPen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(120, 150, 166));
                System.Drawing.Graphics myGraphics = this.CreateGraphics();

                DrawRoundedRectangle(gfx, Bounds, 1, DrawPen, System.Drawing.Color.Transparent);

                Bounds = new System.Drawing.Rectangle(-1, 60, this.Width + 1, 6);
                DrawPen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(146, 192, 222));
                DrawRoundedRectangle(gfx, Bounds, 1, DrawPen, System.Drawing.Color.FromArgb(146, 192, 222));

                DrawPen.Dispose();
                myGraphics.Dispose();
            }
            catch (System.Exception ex)
            {
                objUtil.Write_Trace("Error in SendErrorReport.OnPaintBackground: " + ex.Message);
            }
        }
        private void SendErrorReport_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                ReleaseCapture();
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
            catch (System.Exception ex)
            {
                objUtil.Write_Trace("Error in SendErrorReport.SendErrorReport_MouseDown: " + ex.Message);
            }
        }
        private void textBox_ContactNo_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar) && e.KeyChar != '(' && e.KeyChar != ')' && e.KeyChar != '-' && e.KeyChar != '+' && e.KeyChar != '/' && e.KeyChar != '\\')
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (System.Exception ex)
            {
                objUtil.Write_Trace("Error in SendErrorReport.textBox_ContactNo_KeyPress: " + ex.Message);
            }
        }
        private void btnSend_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    btnSend.Image = global::LorsaRel.Properties.Resources.ide_btn_small_clk;
                }
            }
            catch (System.Exception ex)
            {
                objUtil.Write_Trace("Error in SendErrorReport.btnSend_MouseDown: " + ex.Message);
            }
        }
        private void btnSend_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    btnSend.Image = global::LorsaRel.Properties.Resources.ide_btn_small_nor;
                }
            }
            catch (System.Exception ex)
            {
                objUtil.Write_Trace("Error in SendErrorReport.btnSend_MouseUp: " + ex.Message);
            }
        }
        private bool ValidateMailId(string strMailId)
        {
            int intAtSymbol = 0;
            string strDotSymbol = "";
            try
            {
                intAtSymbol = strMailId.IndexOf('@');
                if (intAtSymbol <= 0)
                {
                    return false;
                }
                if ((intAtSymbol + 1) == strMailId.Length)
                {
                    return false;
                }
                strDotSymbol = strMailId.Substring(intAtSymbol + 1, 1);
                if (strDotSymbol == ".")
                {
                    return false;
                }
                strDotSymbol = strMailId.Substring(intAtSymbol + 1);
                if (!strDotSymbol.Contains("."))
                {
                    return false;
                }
                return true;
            }
            catch (System.Exception ex)
            {
                objUtil.Write_Trace("Error in SendErrorReport.ValidateMailId: " + ex.Message);
                return false;
            }
        }
        private bool ValidateLogMail()
        {
            try
            {
                if (textBox_EmailId.Text.Trim() == "")
                {
                    lblErrorMessage.Text = "Enter your email address.";
                    lblErrorMessage.Visible = true;
                    textBox_EmailId.Focus();
                    return false;
                }
                if (!ValidateMailId(textBox_EmailId.Text.Trim()))
                {
                    lblErrorMessage.Text = "Enter a valid email address.";
                    lblErrorMessage.Visible = true;
                    textBox_EmailId.Focus();
                    return false;
                }
                if (textBox_Message.Text.Trim() == "")
                {
                    lblErrorMessage.Text = "Enter your feedback / query. ";
                    lblErrorMessage.Visible = true;
                    textBox_Message.Focus();
                    return false;
                }
                return true;
            }
            catch (System.Exception ex)
            {
                objUtil.Write_Trace("Error in SendErrorReport.ValidateLogMail: " + ex.Message);
                return false;
            }
        }
        private bool SendEmail(string strToEmailId, string strFromEmailId, string strSubject, string strContent)
        {
            string strPostParameters = "";
            string strOutStream = "";
            try
            {
                strToEmailId = strToEmailId.Replace(';', ',');
                strPostParameters = "EMAIL=" + System.Web.HttpUtility.UrlEncode(strToEmailId);
                strPostParameters += "&SUBJECT=" + System.Web.HttpUtility.UrlEncode(strSubject);
                strPostParameters += "&CONTENT=" + System.Web.HttpUtility.UrlEncode(strContent);
                strPostParameters += "&user_email=" + System.Web.HttpUtility.UrlEncode(strFromEmailId);
                obrovex.Http objHttp = new obrovex.Http(LOCALPATH, LOCALPATH);
                {
                    if (objHttp.ExecutePost("webdav.backupvendor.example", "/cgi-bin/Notify_unicode?", strPostParameters, false, "POST", out strOutStream))
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                objUtil.Write_Trace("Error in SendErrorReport.SendEmail: " + ex.Message);
                return false;
            }
        }
        private void btnSend_Click(object sender, System.EventArgs e)
        {
            string strSubject = "";
            string strMessage = "";
            string strSystemRegion = "";
            string strSystemSettings = "";
            bool blnSent = false;
            try
            {
                lblErrorMessage.Visible = false;
                if (!ValidateLogMail())
                {
                    return;
                }
                if (objUtil == null)
                {
                    objUtil = new obrovex.Util(LOCALPATH, FILEPATHNAME);
                }
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                strSubject = textBox_Message.Text;
                strMessage = GetSystemSettings() + '\n' + strSubject;


                lblErrorMessage.Text = "Sending the feedback report ...";

                if (System.IO.File.Exists(LOCALPATH + @"\IBCOMMON\IBWServiceLog.txt") && IDRIVEAPPLICATION == (int)obrovex.IStrConstants.Protocol.BRIVEDOR)
                {
                    if (IDRIVEAPPLICATION == (int)obrovex.IStrConstants.Protocol.BRIVEDOR || IDRIVEAPPLICATION == (int)obrovex.IStrConstants.Protocol.BRIVEDOR_HIDDRIVE)
                    {
                        strMessage += "\n\n----------BriveDorServiceLog----------------";
                    }
                    else
                    {
                        strMessage += "\n\n----------ElmeRaServiceLog-------------";
                    }
                    strMessage += '\n' + objUtil.ReadLogFile(LOCALPATH + @"\IBCOMMON\IBWServiceLog.txt", '\n', 20 * 1024, 2);
                }
                if (System.IO.File.Exists(LOCALPATH + @"\IBCOMMON\IBWLogFile.txt"))
                {
                    if (IDRIVEAPPLICATION == (int)obrovex.IStrConstants.Protocol.BRIVEDOR || IDRIVEAPPLICATION == (int)obrovex.IStrConstants.Protocol.BRIVEDOR_HIDDRIVE)
                    {
                        strMessage += "\n\n----------BriveDorLogFile----------------";
                    }
                    else
                    {
                        strMessage += "\n\n----------ElmeRaLogFile----------------";
                    }
                    strMessage += '\n' + objUtil.ReadLogFile(LOCALPATH + @"\IBCOMMON\IBWLogFile.txt", '\n', 20 * 1024, 2);
                }
                if (System.IO.File.Exists(LOCALPATH + @"\IBCOMMON\SerTraceFile.txt") && IDRIVEAPPLICATION == (int)obrovex.IStrConstants.Protocol.BRIVEDOR)
                {
                    strMessage += "\n\n----------ServiceTraceFile--------------";
                    strMessage += '\n' + objUtil.ReadLogFile(LOCALPATH + @"\IBCOMMON\SerTraceFile.txt", '\n', 20 * 1024, 2);
                }
                if (System.IO.File.Exists(LOCALPATH + @"\IBCOMMON\TraceFile.txt"))
                {
                    if (IDRIVEAPPLICATION == (int)obrovex.IStrConstants.Protocol.BRIVEDOR || IDRIVEAPPLICATION == (int)obrovex.IStrConstants.Protocol.BRIVEDOR_HIDDRIVE)
                    {
                        strMessage += "\n\n----------BriveDorTraceFile--------------";
                    }
                    else
                    {
                        strMessage += "\n\n----------ElmeRaTraceFile--------------";
                    }
                    strMessage += '\n' + objUtil.ReadLogFile(LOCALPATH + @"\IBCOMMON\TraceFile.txt", '\n', 20 * 1024, 2);
                }
                if (System.IO.File.Exists(LOCALPATH + @"\IBCOMMON\scheduleData.txt") && IDRIVEAPPLICATION == (int)obrovex.IStrConstants.Protocol.BRIVEDOR)
                {
                    strMessage += "\n\n----------ScheduleDataFile--------------";
                    strMessage += '\n' + System.IO.File.ReadAllText(LOCALPATH + @"\IBCOMMON\scheduleData.txt");
                }

                strMessage += "\n\nSystem language details:" + "\n";
                strMessage += "\nStandards and format details:";
                strSystemRegion = GetSystemRegionalInfo("Regional");
                if (strSystemRegion.Trim() != "")
                {
                    strMessage += '\n' + strSystemRegion;
                }
                strMessage += "\n\nLanguage for non-Unicode programs:";
                strSystemRegion = GetSystemRegionalInfo("CodePage");
                if (strSystemRegion.Trim() != "")
                {
                    strMessage += '\n' + strSystemRegion;
                }
                strMessage += "\n\n\nRelease Date : " + obrovex.ResourceDictionary.Resources.GetResource("VersionTextDate");
                if (textBox_TicketNo.Text.Trim() == "")
                {
                    strSubject = strPortable + " user feedback";
                }
                else
                {
                    strSubject = strPortable + " Ticket :" + textBox_TicketNo.Text.Trim();
                }

                lblErrorMessage.Visible = true;
                System.Windows.Forms.Application.DoEvents();
                if (IDRIVEAPPLICATION == (int)obrovex.IStrConstants.Protocol.BRIVEDOR || IDRIVEAPPLICATION == (int)obrovex.IStrConstants.Protocol.BRIVEDOR_HIDDRIVE)
                {
                    blnSent = SendEmail("support@vendor-one.example", textBox_EmailId.Text.Trim(), strSubject, strMessage);
                }
                else
                {
                    blnSent = SendEmail("support@vendor-two.example", textBox_EmailId.Text.Trim(), strSubject, strMessage);
                }
                this.Cursor = System.Windows.Forms.Cursors.Default;
                if (!blnSent)
                {
                    lblErrorMessage.Text = "Unable to send the feedback report. Please try again.";
                    lblErrorMessage.Visible = true;
                    return;
                }
                this.Hide();
            }
            catch (System.Exception ex)
            {
                objUtil.Write_Trace("Error in SendErrorReport.btnSend_Click: " + ex.Message);
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        private static extern System.UInt16 GetSystemDefaultLangID();

        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        private static extern System.UInt16 GetUserDefaultLCID();

        [System.Runtime.InteropServices.DllImport("kernel32")]
        private static extern int GetLocaleInfo(uint Locale, uint LCType, [System.Runtime.InteropServices.Out] System.Text.StringBuilder lpLCData, int cchData);
        private string GetSystemRegionalInfo(string sInfoType)
        {
            System.UInt16 wReturnValue;
            string strRegionalInfo;
            System.Text.StringBuilder psb;
            int iResult;
            string strReturnValue;
            try
            {
                //Get LCID
                wReturnValue = 0;
                strRegionalInfo = "";
                if (sInfoType.ToLower() == "CodePage".ToLower())
                {
                    wReturnValue = GetSystemDefaultLangID();
                }
                else
                {
                    wReturnValue = GetUserDefaultLCID();
                }
                psb = new System.Text.StringBuilder(256);
                //language identifier
                iResult = GetLocaleInfo(wReturnValue, LOCALE_ILANGUAGE, psb, psb.Capacity);
                if (iResult > 0)
                {
                    strRegionalInfo += "Locale ID: " + psb.ToString().Substring(0, iResult - 1) + '\n';
                }
                //country
                iResult = GetLocaleInfo(wReturnValue, LOCALE_SCOUNTRY, psb, psb.Capacity);
                if (iResult > 0)
                {
                    strRegionalInfo += "Country: " + psb.ToString().Substring(0, iResult - 1) + "  ";
                }
                iResult = GetLocaleInfo(wReturnValue, LOCALE_SABBREVCTRYNAME, psb, psb.Capacity);
                if (iResult > 0)
                {
                    strRegionalInfo += "(" + psb.ToString().Substring(0, iResult - 1) + ")" + '\n';
                }
                //language
                iResult = GetLocaleInfo(wReturnValue, LOCALE_SLANGUAGE, psb, psb.Capacity);
                if (iResult > 0)
                {
                    strRegionalInfo += "Language: " + psb.ToString().Substring(0, iResult - 1) + '\n';
                }
                //decimal
                iResult = GetLocaleInfo(wReturnValue, LOCALE_SDECIMAL, psb, psb.Capacity);
                if (iResult > 0)
                {
                    strRegionalInfo += "Decimal: " + psb.ToString().Substring(0, iResult - 1) + '\n';
                }
                //thousands
                iResult = GetLocaleInfo(wReturnValue, LOCALE_STHOUSAND, psb, psb.Capacity);
                if (iResult > 0)
                {
                    strRegionalInfo += "Thousands: " + psb.ToString().Substring(0, iResult - 1) + '\n';
                }
                //time format
                iResult = GetLocaleInfo(wReturnValue, LOCALE_STIMEFORMAT, psb, psb.Capacity);
                if (iResult > 0)
                {
                    strRegionalInfo += "Time Format: " + psb.ToString().Substring(0, iResult - 1) + '\n';
                }
                //short date
                iResult = GetLocaleInfo(wReturnValue, LOCALE_SSHORTDATE, psb, psb.Capacity);
                if (iResult > 0)
                {
                    strRegionalInfo += "Short Date: " + psb.ToString().Substring(0, iResult - 1);
                }
                strReturnValue = strRegionalInfo;
            }
            catch (System.Exception ex)
            {
                objUtil.Write_Trace("Error in SendErrorReport.GetSystemRegionalInfo: " + ex.Message);
                strReturnValue = "";
            }
            return strReturnValue;
        }
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        private static extern bool GetVersionEx(ref OSVERSIONINFOEX osVersionInfo);
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
        private struct OSVERSIONINFOEX
        {
            public int dwOSVersionInfoSize;
            public int dwMajorVersion;
            public int dwMinorVersion;
            public int dwBuildNumber;
            public int dwPlatformId;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 128)]
            public string szCSDVersion;
            public short wServicePackMajor;
            public short wServicePackMinor;
            public short wSuiteMask;
            public byte wProductType;
            public byte wReserved;
        }
        public static string GetOSProductType()
        {
            OSVERSIONINFOEX osVersionInfo = new OSVERSIONINFOEX();
            var osvi = System.Environment.OSVersion;
            osVersionInfo.dwOSVersionInfoSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(OSVERSIONINFOEX));
            if (!GetVersionEx(ref osVersionInfo))
            {
                return "";
            }
            if (osVersionInfo.wProductType == VER_NT_WORKSTATION)
            {
                return "workstation";
            }
            if (osVersionInfo.wProductType == VER_NT_DOMAIN_CONTROLLER)
            {
                if ((osVersionInfo.wSuiteMask & VER_SUITE_SMALLBUSINESS) == VER_SUITE_SMALLBUSINESS)
                {
                    return "sbsdomaincontroller";
                }
                return "domaincontroller";
            }
            if (osVersionInfo.wProductType == VER_NT_SERVER)
            {
                if ((osVersionInfo.wSuiteMask & VER_SUITE_SMALLBUSINESS) == VER_SUITE_SMALLBUSINESS)
                {
                    return "sbsserver";
                }
                return "server";
            }
            return "";
        }
        private string GetSystemSettings()
        {
            string strInternetExplorerVersion = "";
            string strOSPlatform = "";
            string strOSType = "";
            string strOSVersion = "";
            string strOSInfo = "";
            string strsProxyState = "";
            string strQuota = "";
            string strUsed = "";
            string strCurrentVersion = "";
            object objIEVersion = null;

            try
            {
                strCurrentVersion = obrovex.ResourceDictionary.Resources.GetResource("Version");
                objIEVersion = objUtil.ReadFromRegistry("HKEY_LOCAL_MACHINE", @"SOFTWARE\Microsoft\Internet Explorer", "Version");
                if (objIEVersion != null)
                {
                    strInternetExplorerVersion = objIEVersion.ToString();
                }

                string strSubOS = "";
                switch (objUtil.GetOSVersion())
                {
                    case "XP": { strOSPlatform = "Microsoft Windows XP"; break; }
                    case "2003": { strOSPlatform = "Microsoft Windows 2003"; break; }
                    case "Vista":
                        {
                            strSubOS = GetOSProductType().ToLower().Trim();
                            if (strSubOS == "workstation")
                            {
                                strOSPlatform = "Microsoft Windows Vista";
                            }
                            else
                            {
                                strOSPlatform = "Windows Server 2008";
                            }
                            break;
                        }
                    case "2008": { strOSPlatform = "Microsoft Windows 2008"; break; }
                    case "7":
                        {
                            strSubOS = GetOSProductType().ToLower().Trim();
                            if (strSubOS == "workstation")
                            {
                                strOSPlatform = "Microsoft Windows 7";
                            }
                            else if (strSubOS == "sbsdomaincontroller" || strSubOS == "sbsserver")
                            {
                                strOSPlatform = "Windows Server 2011 SBS";
                            }
                            else
                            {
                                strOSPlatform = "Windows Server 2008 R2";
                            }
                            break;
                        }
                    case "8":
                        {
                            strSubOS = GetOSProductType().ToLower().Trim();
                            if (strSubOS == "workstation")
                            {
                                strOSPlatform = "Microsoft Windows 8";
                            }
                            else
                            {
                                strOSPlatform = "Windows Server 2012";
                            }
                            break;
                        }
                    default: { strOSPlatform = ""; break; }
                }
                strOSType = System.Convert.ToString(objUtil.getOSArchitecture()).Trim() + " Bit";
                strOSVersion = System.Environment.OSVersion.Version.ToString().Trim();
                {
                    objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\" + strUserName + "\\", IBWINSERVERINI, ELMERAIDRIVE, "TQUOTA", ref strQuota);
                    objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\" + strUserName + "\\", IBWINSERVERINI, ELMERAIDRIVE, "USPACEBYTES", ref strUsed);
                    if (strQuota == "")
                    {
                        strQuota = "0";
                    }
                    strQuota = objUtil.FormatSize(System.Convert.ToInt64(strQuota));
                    if (strUsed == "")
                    {
                        strUsed = "0";
                    }
                    strUsed = objUtil.FormatSize(System.Convert.ToInt64(strUsed));
                    strOSInfo = "<<< Feedback from " + strPortable + " - version: " + strCurrentVersion + ">>>" + '\n';
                    strOSInfo += "Operating system:  " + strOSPlatform + " " + strOSType + " - version: " + strOSVersion + '\n';
                    {
                        strOSInfo += "Browser: Internet Explorer version  " + strInternetExplorerVersion + '\n';
                        strOSInfo += "Proxy server? " + strsProxyState + '\n';
                        if (IDRIVEAPPLICATION == (int)obrovex.IStrConstants.Protocol.BRIVEDOR || IDRIVEAPPLICATION == (int)obrovex.IStrConstants.Protocol.BRIVEDOR_HIDDRIVE)
                        {
                            strOSInfo += "BriveDor Username: " + textBox_UserName.Text.Trim() + '\n';
                        }
                        else
                        {
                            strOSInfo += "ElmeRa Username: " + textBox_UserName.Text.Trim() + '\n';
                        }
                        strOSInfo += "Total Quota: " + strQuota + '\n';
                        strOSInfo += "Used space: " + strUsed + '\n';
                        strOSInfo += "E-mail address: " + textBox_EmailId.Text.Trim() + '\n';
                        strOSInfo += "Contact phone number:" + textBox_ContactNo.Text.Trim() + '\n';
                        strOSInfo += "Technical issues/comments/suggestions:" + '\n' + '\n';
                    }
                }
            }
            catch (System.Exception ex)
            {
                objUtil.Write_Trace("Error in SendErrorReport.GetSystemSettings: " + ex.Message);
                strOSInfo = "";
            }
            return strOSInfo;
        }
        private void pic_Close_Click(object sender, System.EventArgs e)
        {
            try
            {
                Close();
            }
            catch (System.Exception ex)
            {
                objUtil.Write_Trace("Error in SendErrorReport.pic_Close_Click: " + ex.Message);
            }
        }
        private void SendErrorReport_Load(object sender, System.EventArgs e)
        {
            string strEmailUserName = "";
            try
            {
                if (IDRIVEAPPLICATION == (int)obrovex.IStrConstants.Protocol.BRIVEDOR)
                {
                    lblUserName.Text = "BriveDor Username";
                }
                else if (IDRIVEAPPLICATION == (int)obrovex.IStrConstants.Protocol.BRIVEDOR_HIDDRIVE)
                {
                    lblUserName.Text = "BriveDor Username";
                }
                else if (IDRIVEAPPLICATION == (int)obrovex.IStrConstants.Protocol.ELMERA)
                {
                    lblUserName.Text = "ElmeRa Username";
                }
                if (g_strFrmTrayOrMain.Trim().ToLower() == "FromMain".ToLower())
                {
                    this.Left = (System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2;
                    this.Top = (System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2;
                    System.Windows.Forms.Application.DoEvents();
                }
                else
                {
                    this.Left = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Right - this.Width - 10;
                    this.Top = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Bottom - this.Height - 10;
                }
                {
                    objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "UserName", ref strUserName);
                }
                textBox_UserName.Text = strUserName;
                objUtil.ReadUserProfile(LOCALPATH + @"\" + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "EmailUserName", ref strEmailUserName);
                if (strEmailUserName != "" && strEmailUserName.Contains("@"))
                {
                    textBox_EmailId.Text = strEmailUserName;
                }
            }
            catch (System.Exception ex)
            {
                objUtil.Write_Trace("Error in SendErrorReport.SendErrorReport_Load: " + ex.Message);
            }
        }
        private void textBox_UserName_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                e.SuppressKeyPress = true;
            }
            catch (System.Exception ex)
            {
                objUtil.Write_Trace("Error in SendErrorReport.textBox_UserName_KeyDown: " + ex.Message);
            }
        }
        private void pic_Close_MouseHover(object sender, System.EventArgs e)
        {
            try
            {
                toolTips.SetToolTip(pic_Close, "Close");
            }
            catch (System.Exception ex)
            {
                objUtil.Write_Trace("Error in SendErrorReport.pic_Close_MouseHover: " + ex.Message);
            }
        }
        private void SendErrorReport_Move(object sender, System.EventArgs e)
        {
            try
            {
                System.Windows.Forms.Application.DoEvents();
            }
            catch (System.Exception ex)
            {
                objUtil.Write_Trace("Error in SendErrorReport.SendErrorReport_Move: " + ex.Message);
            }
        }
        private void btnSend_MouseHover(object sender, System.EventArgs e)
        {
            try
            {
                btnSend.Image = global::LorsaRel.Properties.Resources.ide_btn_small_ovr;
            }
            catch (System.Exception ex)
            {
                objUtil.Write_Trace("Error in SendErrorReport.btnSend_MouseHover: " + ex.Message);
            }
        }
        private void btnSend_MouseLeave(object sender, System.EventArgs e)
        {
            try
            {
                btnSend.Image = global::LorsaRel.Properties.Resources.ide_btn_small_nor;
            }
            catch (System.Exception ex)
            {
                objUtil.Write_Trace("Error in SendErrorReport.btnSend_MouseLeave: " + ex.Message);
            }
        }
        private void pictHelp_Click(object sender, System.EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(obrovex.ResourceDictionary.Resources.GetResource("SendErrorReportHelpLink"));
            }
            catch (System.Exception ex)
            {
                objUtil.Write_Trace("Error in SendErrorReport.pictHelp_Click: " + ex.Message);
            }
        }
        private void pictHelp_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                pictHelp.Image = global::LorsaRel.Properties.Resources.ide_ico_helpsm_clk;
            }
            catch
            {
            }
        }
        private void pictHelp_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                pictHelp.Image = global::LorsaRel.Properties.Resources.ide_ico_helpsm_nor;
            }
            catch
            {
            }
        }
        private void pictHelp_MouseHover(object sender, System.EventArgs e)
        {
            try
            {
                pictHelp.Image = global::LorsaRel.Properties.Resources.ide_ico_helpsm_ovr;
            }
            catch
            {
            }
        }
        private void pictHelp_MouseLeave(object sender, System.EventArgs e)
        {
            try
            {
                pictHelp.Image = global::LorsaRel.Properties.Resources.ide_ico_helpsm_nor;
            }
            catch
            {
            }
        }

        #endregion
    }
}
