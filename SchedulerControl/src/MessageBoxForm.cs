/*
 * A borderless, topmost dialog that shows a message with a row of buttons chosen by keyword. After
 * construction, SetMessage sets the text, grows the label and form through CalcLabelHeight, and
 * calls AddButton once for each keyword it finds. AddButton places the button and binds a click
 * handler that sets DialogResult and closes the form. Paint draws a tiled header strip and a
 * rounded border, and pressing on the form drags it as if on a title bar. Every catch block writes
 * to the trace through objUtil, which the constructor builds from paths supplied by FileReadWrite.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing.Drawing2D;


namespace LorsaRel
{
    public class MessageBoxForm : System.Windows.Forms.Form
    {
        #region Windows Designer Code
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox pic_Close;
        private System.Windows.Forms.Label lblMessageText;        
        private System.Windows.Forms.Panel pnl_Buttons;
        private System.Windows.Forms.PictureBox pict_MessageIcon;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label lblBriveDorWin;

        #endregion

        /// <summary>
        /// Every catch block in this class writes through this object; it is assigned only as the
        /// last step of the constructor.
        /// </summary>
        obrovex.Util objUtil = null;
        // The header and button images: this form is built into SchedulerControl.dll, so they come
        // from its own resources rather than the program's.
        System.ComponentModel.ComponentResourceManager images = new System.ComponentModel.ComponentResourceManager(typeof(MessageBoxForm));
        /// <summary>
        /// Win32 calls that MessageBoxForm_MouseDown uses to let the mouse drag this borderless
        /// form.
        /// </summary>
        [DllImportAttribute("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
        [DllImportAttribute("user32.dll")]
        public static extern bool ReleaseCapture();
        /// <summary>
        /// The non-client left-button-down message and the caption hit-test code; sent together,
        /// they make Windows start moving the window.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;

        /// <summary>
        /// Both paths are filled by reference in the constructor and then handed to the trace
        /// utility.
        /// </summary>
        string LOCALPATH = "";
        string FILEPATHNAME = "";

        /// <summary>
        /// Runs as a field initializer, before the constructor body. An "Id" resource that is not
        /// numeric, or is outside the Int16 range, makes Int16.Parse throw, and the form cannot be
        /// created.
        /// </summary>
        int IDRIVEAPPLICATION = Int16.Parse(obrovex.ResourceDictionary.Resources.GetResource("Id"));

        /// <summary>
        /// Both are filled from resources in MessageBoxForm_Load.
        /// </summary>
        string strPortable = "";
        string strPortablePath = "";
        /// <summary>
        /// The designer container owns imageList1, so it is disposed here before the base form
        /// disposes its controls.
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
        /// Designer layout. The close image and the message icon start hidden, the form has no
        /// border and no control box, and the Load, Paint and MouseDown handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageBoxForm));
            this.pic_Close = new System.Windows.Forms.PictureBox();
            this.lblMessageText = new System.Windows.Forms.Label();
            this.pnl_Buttons = new System.Windows.Forms.Panel();
            this.pict_MessageIcon = new System.Windows.Forms.PictureBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.lblBriveDorWin = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Close)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pict_MessageIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // pic_Close
            // 
            this.pic_Close.BackColor = System.Drawing.Color.Transparent;
            this.pic_Close.Image = ((System.Drawing.Image)(resources.GetObject("pic_Close.Image")));
            this.pic_Close.Location = new System.Drawing.Point(348, 12);
            this.pic_Close.Name = "pic_Close";
            this.pic_Close.Size = new System.Drawing.Size(9, 10);
            this.pic_Close.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic_Close.TabIndex = 67;
            this.pic_Close.TabStop = false;
            this.pic_Close.Visible = false;
            this.pic_Close.Click += new System.EventHandler(this.pic_Close_Click);
            // 
            // lblMessageText
            // 
            this.lblMessageText.BackColor = System.Drawing.Color.Transparent;
            this.lblMessageText.ForeColor = System.Drawing.Color.Black;
            this.lblMessageText.Location = new System.Drawing.Point(16, 67);
            this.lblMessageText.Name = "lblMessageText";
            this.lblMessageText.Size = new System.Drawing.Size(329, 44);
            this.lblMessageText.TabIndex = 69;
            this.lblMessageText.Text = "Message";
            // 
            // pnl_Buttons
            // 
            this.pnl_Buttons.BackColor = System.Drawing.Color.Transparent;
            this.pnl_Buttons.Location = new System.Drawing.Point(22, 159);
            this.pnl_Buttons.Name = "pnl_Buttons";
            this.pnl_Buttons.Size = new System.Drawing.Size(326, 39);
            this.pnl_Buttons.TabIndex = 70;
            // 
            // pict_MessageIcon
            // 
            this.pict_MessageIcon.BackColor = System.Drawing.Color.Transparent;
            this.pict_MessageIcon.Location = new System.Drawing.Point(285, 12);
            this.pict_MessageIcon.Name = "pict_MessageIcon";
            this.pict_MessageIcon.Size = new System.Drawing.Size(28, 28);
            this.pict_MessageIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pict_MessageIcon.TabIndex = 71;
            this.pict_MessageIcon.TabStop = false;
            this.pict_MessageIcon.Visible = false;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Error");
            this.imageList1.Images.SetKeyName(1, "Information");
            this.imageList1.Images.SetKeyName(2, "Question");
            this.imageList1.Images.SetKeyName(3, "Warning");
            // 
            // lblBriveDorWin
            // 
            this.lblBriveDorWin.AutoSize = true;
            this.lblBriveDorWin.BackColor = System.Drawing.Color.Transparent;
            this.lblBriveDorWin.Font = new System.Drawing.Font( SchedulerControl.SchControl.strFontName, 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblBriveDorWin.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(113)))), ((int)(((byte)(188)))));
            this.lblBriveDorWin.Location = new System.Drawing.Point(12, 12);
            this.lblBriveDorWin.Name = "lblBriveDorWin";
            this.lblBriveDorWin.Size = new System.Drawing.Size(53, 19);
            this.lblBriveDorWin.TabIndex = 72;
            this.lblBriveDorWin.Text = "BriveDor";
            // 
            // MessageBoxForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(243)))), ((int)(((byte)(250)))));
            this.ClientSize = new System.Drawing.Size(369, 218);
            this.ControlBox = false;
            this.Controls.Add(this.lblBriveDorWin);
            this.Controls.Add(this.pict_MessageIcon);
            this.Controls.Add(this.pnl_Buttons);
            this.Controls.Add(this.lblMessageText);
            this.Controls.Add(this.pic_Close);
            this.Font = new System.Drawing.Font( SchedulerControl.SchControl.strFontName, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageBoxForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MessageBoxForm";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.MessageBoxForm_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.MessageBoxForm_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MessageBoxForm_MouseDown);
            ((System.ComponentModel.ISupportInitialize)(this.pic_Close)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pict_MessageIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        #region Constructor
        public MessageBoxForm()
        {
            // The controls must exist first, because SetMessage later resizes and moves
            // lblMessageText, pnl_Buttons and pic_Close.
            InitializeComponent();     

            FileReadWrite fileRW = new FileReadWrite();
            // GetLocalandAppDataPath writes both paths through ref parameters, so they are filled
            // before objUtil is built from them.
            fileRW.GetLocalandAppDataPath(ref LOCALPATH, ref FILEPATHNAME);

            objUtil = new obrovex.Util(LOCALPATH, FILEPATHNAME);
        }
        #endregion        
        #region DrawRoundedRectangle
        /// <summary>
        /// Fills and outlines a rectangle whose corners are quarter arcs, each drawn in a
        /// CornerRadius-by-CornerRadius box. CornerRadius therefore acts as the arc's diameter, not
        /// its radius.
        /// </summary>
        private void DrawRoundedRectangle(Graphics gfx, Rectangle Bounds, int CornerRadius, Pen DrawPen, Color FillColor)
        {
            try
            {
                // Shrinks the bounds on every side by the pen width, rounded up, so the stroke
                // stays inside them. Example: Paint passes (-1,-1,W+1,H+1) with a 1-pixel pen,
                // which becomes (0,0,W-1,H-1), the form's own edge.
                int strokeOffset = Convert.ToInt32(Math.Ceiling(DrawPen.Width));
                Bounds = Rectangle.Inflate(Bounds, -strokeOffset, -strokeOffset);

                DrawPen.EndCap = DrawPen.StartCap = System.Drawing.Drawing2D.LineCap.Round;

                GraphicsPath gfxPath = new GraphicsPath();
                // The arcs run clockwise: top-left from 180°, top-right from 270°, bottom-right
                // from 0° and bottom-left from 90°, each sweeping 90°. The path joins one arc to
                // the next with straight lines, and CloseAllFigures adds the last edge.
                gfxPath.AddArc(Bounds.X, Bounds.Y, CornerRadius, CornerRadius, 180, 90);
                gfxPath.AddArc(Bounds.X + Bounds.Width - CornerRadius, Bounds.Y, CornerRadius, CornerRadius, 270, 90);
                gfxPath.AddArc(Bounds.X + Bounds.Width - CornerRadius, Bounds.Y + Bounds.Height - CornerRadius, CornerRadius, CornerRadius, 0, 90);
                gfxPath.AddArc(Bounds.X, Bounds.Y + Bounds.Height - CornerRadius, CornerRadius, CornerRadius, 90, 90);
                gfxPath.CloseAllFigures();

                // Paint passes Color.Transparent as the fill, so only the outline shows.
                gfx.FillPath(new SolidBrush(FillColor), gfxPath);
                gfx.DrawPath(DrawPen, gfxPath);
            }
            catch (Exception err)
            {
                objUtil.Write_Trace("Error in MessageBoxForm.DrawRoundedRectangle: " + err.Message);
            }
        }
        #endregion
        #region Private Events
        /// <summary>
        /// Tiles the header image across the whole width at the image's own height, then draws the
        /// rounded border over the form.
        /// </summary>
        private void MessageBoxForm_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            try
            {                
                Graphics graphics = e.Graphics;
                // The header image is loaded from the class's resources again on every paint.
                Image imageGrad = (Image)images.GetObject("ide_msgbox_hedbg");
                TextureBrush gradientBrush = new TextureBrush(imageGrad, System.Drawing.Drawing2D.WrapMode.Tile);

                Rectangle rcTemp = new Rectangle(0, 0, this.Width, imageGrad.Height);                

                graphics.FillRectangle(gradientBrush, rcTemp);

                // Starts one pixel outside the form, so that after DrawRoundedRectangle shrinks it
                // by the pen width the outline lands on the form's outer pixel row.
                Rectangle rcBorder = new Rectangle(-1, -1, this.Width + 1, this.Height + 1);
                Pen borderpen = new Pen(Color.FromArgb(120, 150, 166));
                this.CreateGraphics();
                DrawRoundedRectangle(graphics, rcBorder, 8, borderpen, Color.Transparent);
            }
            catch (Exception err)
            {
                objUtil.Write_Trace("Error in MessageBoxForm.MessageBoxForm_Paint: " + err.Message);
            }
        }
        /// <summary>
        /// ReleaseCapture first drops the mouse capture the form took on the button press. Sending
        /// a caption click then lets Windows run its own move loop. This works only for presses on
        /// the form's own surface, because child controls receive their own mouse events.
        /// </summary>
        private void MessageBoxForm_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                ReleaseCapture();
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
            catch (Exception err)
            {
                objUtil.Write_Trace("Error in MessageBoxForm.MessageBoxForm_MouseDown: " + err.Message);
            }
        }
        /// <summary>
        /// pic_Close starts hidden in the designer. This handler closes without setting
        /// DialogResult, so a form shown with ShowDialog reports Cancel.
        /// </summary>
        private void pic_Close_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception err)
            {
                objUtil.Write_Trace("Error in MessageBoxForm.pic_Close_Click: " + err.Message);
            }
        }
        /// <summary>
        /// Measures the wrapped text at the label's current client width with unlimited height,
        /// returns at least one font line, and adds the vertical padding. Example: text that wraps
        /// to three lines in a 15-pixel font, with no padding, gives about 45.
        /// </summary>
        public int CalcLabelHeight(System.Windows.Forms.Label lbl)
        {
            Size newSize = new Size(lbl.ClientSize.Width, Int32.MaxValue);
            newSize = TextRenderer.MeasureText(lbl.Text, lbl.Font, newSize, TextFormatFlags.WordBreak | TextFormatFlags.TextBoxControl);
            int newHeight = newSize.Height;

            // This keeps one line of height even when the measured text height is zero, as it is
            // for empty text.
            if (newHeight < lbl.Font.Height) newHeight = lbl.Font.Height;

            return newHeight + lbl.Padding.Vertical;
        }
        /// <summary>
        /// Builds an auto-sized flat button showing the normal-state image, hooks the
        /// image-swapping mouse handlers, and binds the click handler named by strClickEvent.
        /// nTotalBtns is the button's 1-based position in SetMessage's order, not the total number
        /// of buttons.
        /// </summary>
        private void AddButton(string strBtnCaption, System.Windows.Forms.DialogResult dlgResult, int nTotalBtns, string strClickEvent)
        {
            try
            {
                System.Windows.Forms.Button objButton = new Button();
                objButton.Text = strBtnCaption;
                objButton.AutoSize = true;
                objButton.FlatStyle = FlatStyle.Popup;

                objButton.FlatAppearance.BorderSize = 0;
                objButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
                objButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
                objButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(217, 230, 241);
                objButton.FlatStyle = FlatStyle.Flat;
                objButton.Image = (Image)images.GetObject("ide_btn_small_nor");
                objButton.ForeColor = System.Drawing.Color.White;
                objButton.Font = new System.Drawing.Font(SchedulerControl.SchControl.strFontName, 13, System.Drawing.FontStyle.Bold, GraphicsUnit.Pixel);
                // In a dialog shown with ShowDialog, clicking a button that has a DialogResult
                // also ends the dialog with that value. Each Click handler below sets the same
                // value before closing.
                objButton.DialogResult = dlgResult;
                objButton.MouseHover += new EventHandler(this.btnNewButton_MouseHover);
                objButton.MouseLeave += new EventHandler(this.btnNewButton_MouseLeave);
                objButton.MouseDown += new MouseEventHandler(this.btnNewButton_MouseDown);
                objButton.MouseUp += new MouseEventHandler(this.btnNewButton_MouseUp);

                // Close shares the No handler, and View shares the Yes handler. Any other string
                // binds no Click handler, but the button's DialogResult still applies.
                switch (strClickEvent)
                {
                    case "CancelClick":
                        objButton.Click += new System.EventHandler(this.btnCancel_Click);
                        break;
                    case "NoClick":
                    case "CloseClick":
                        objButton.Click += new System.EventHandler(this.btnNo_Click);
                        break;
                    case "YesClick":
                    case "ViewClick":
                        objButton.Click += new System.EventHandler(this.btnYes_Click);
                        break;
                    case "OkClick":
                        objButton.Click += new System.EventHandler(this.btnOk_Click);
                        break;
                    case "ContinueClick":
                        objButton.Click += new System.EventHandler(this.btnContinue_Click);
                        break;
                    case "UpgradeClick":
                        objButton.Click += new System.EventHandler(this.btnUpgrade_Click);
                        break;
                    case "AuthenticateClick":
                        objButton.Click += new System.EventHandler(this.btnAuthenticate_Click);
                        break;
                }

                // After it is added, the button's Left is set so that the n-th button sits n steps
                // left of the panel's right edge, each step being this button's width plus 10.
                // Example: in a 326-wide panel with 75-wide buttons, the first sits at 241 and the
                // second at 156.
                pnl_Buttons.Controls.Add(objButton);                

                //logic to set the button location
                objButton.Left = pnl_Buttons.Width - objButton.Width * nTotalBtns - 10 * nTotalBtns;
            }
            catch (Exception err)
            {
                objUtil.Write_Trace("Error in MessageBoxForm.AddButton: " + err.Message);
            }
        }
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.Close();
            }
            catch (Exception err)
            {
                objUtil.Write_Trace("Error in MessageBoxForm.btnCancel_Click: " + err.Message);
            }
        }
        private void btnNo_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.DialogResult = System.Windows.Forms.DialogResult.No;
                this.Close();
            }
            catch (Exception err)
            {
                objUtil.Write_Trace("Error in MessageBoxForm.btnNo_Click: " + err.Message);
            }
        }
        private void btnYes_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.DialogResult = System.Windows.Forms.DialogResult.Yes;
                this.Close();
            }
            catch (Exception err)
            {
                objUtil.Write_Trace("Error in MessageBoxForm.btnYes_Click: " + err.Message);
            }
        }
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
            catch (Exception err)
            {
                objUtil.Write_Trace("Error in MessageBoxForm.btnOk_Click: " + err.Message);
            }
        }
        /// <summary>
        /// Continue reports No, the same result as the No and Close buttons.
        /// </summary>
        private void btnContinue_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.DialogResult = System.Windows.Forms.DialogResult.No;
                this.Close();
            }
            catch (Exception err)
            {
                objUtil.Write_Trace("Error in MessageBoxForm.btnContinue_Click: " + err.Message);
            }
        }
        /// <summary>
        /// Upgrade and Authenticate report Yes, like the Yes and View buttons.
        /// </summary>
        private void btnUpgrade_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.DialogResult = System.Windows.Forms.DialogResult.Yes;
                this.Close();
            }
            catch (Exception err)
            {
                objUtil.Write_Trace("Error in MessageBoxForm.btnUpgrade_Click: " + err.Message);
            }
        }
        private void btnAuthenticate_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.DialogResult = System.Windows.Forms.DialogResult.Yes;
                this.Close();
            }
            catch (Exception err)
            {
                objUtil.Write_Trace("Error in MessageBoxForm.btnAuthenticate_Click: " + err.Message);
            }
        }
        #endregion
        #region Public Methods               
        /// <summary>
        /// Sets the text, fits the layout to it, then adds one button for each keyword found in
        /// strButtons. Buttons are added without clearing pnl_Buttons, so a second call adds more
        /// buttons next to the first set.
        /// </summary>
        public void SetMessage(string strMessage, string strButtons)
        {
            try
            {
                lblMessageText.Text = strMessage;
                //set the height based on message

                lblMessageText.Height = CalcLabelHeight(lblMessageText);

                // Text that needs more than 250 pixels at the designer width of 329 gets a wider
                // layout: the label becomes 450 wide, the form 475 and the button panel 435, and
                // the label is measured again at the new width.
                if (lblMessageText.Height > 250)
                {
                    //reconfigure the size
                    lblMessageText.Width = 450;
                    lblMessageText.Height = CalcLabelHeight(lblMessageText);
                    this.Width = 475;
                    pic_Close.Left = this.Right - 25;
                    pnl_Buttons.Width = 435;
                }

                // The button panel sits 15 pixels below the label, and the form ends 10 pixels
                // below the panel. Example: with label top 67 and height 44, the panel top is 126,
                // the panel bottom 165, and the form height 175.
                pnl_Buttons.Top = lblMessageText.Bottom + 15;

                this.Height = pnl_Buttons.Bottom + 10;
              
                // Counts the keywords matched so far and passes each match's 1-based position to
                // AddButton. Cancel, when present, is therefore placed rightmost, and each later
                // match goes further left.
                int nButtonsCount = 0;
               
                // Matching is by case-insensitive substring, so keywords may appear in any order
                // or run together; for example "YesNo" gives No and then Yes. A missing keyword
                // adds nothing. A null strButtons throws here, is traced, and leaves the
                // already-sized form with no buttons.
                if (strButtons.Trim().ToLower().Contains("cancel"))
                {
                    nButtonsCount = nButtonsCount + 1;
                    AddButton("Cancel", System.Windows.Forms.DialogResult.Cancel, nButtonsCount, "CancelClick");
                }
                if (strButtons.Trim().ToLower().Contains("no"))
                {
                    nButtonsCount = nButtonsCount + 1;
                    AddButton("No", System.Windows.Forms.DialogResult.No, nButtonsCount, "NoClick");
                }

                if (strButtons.Trim().ToLower().Contains("close"))
                {
                    nButtonsCount = nButtonsCount + 1;
                    AddButton("Close", System.Windows.Forms.DialogResult.No, nButtonsCount, "CloseClick");
                }
                if (strButtons.Trim().ToLower().Contains("yes"))
                {
                    nButtonsCount = nButtonsCount + 1;
                    AddButton("Yes", System.Windows.Forms.DialogResult.Yes, nButtonsCount, "YesClick");
                }
                if (strButtons.Trim().ToLower().Contains("ok"))
                {
                    nButtonsCount = nButtonsCount + 1;
                    AddButton("OK", System.Windows.Forms.DialogResult.OK, nButtonsCount, "OkClick");
                }
                if (strButtons.Trim().ToLower().Contains("continue"))
                {
                    nButtonsCount = nButtonsCount + 1;
                    AddButton("Continue", System.Windows.Forms.DialogResult.No, nButtonsCount, "ContinueClick");
                }
                if (strButtons.Trim().ToLower().Contains("upgrade"))
                {
                    nButtonsCount = nButtonsCount + 1;
                    AddButton("Upgrade", System.Windows.Forms.DialogResult.Yes, nButtonsCount, "UpgradeClick");
                }
                if (strButtons.Trim().ToLower().Contains("authenticate"))
                {
                    nButtonsCount = nButtonsCount + 1;
                    AddButton("Authenticate", System.Windows.Forms.DialogResult.Yes, nButtonsCount, "AuthenticateClick");
                }       
                if (strButtons.Trim().ToLower().Contains("view"))
                {
                    nButtonsCount = nButtonsCount + 1;
                    AddButton("View", System.Windows.Forms.DialogResult.Yes, nButtonsCount, "ViewClick");
                }                
            }
            catch (Exception err)
            {
                objUtil.Write_Trace("Error in MessageBoxForm.SetMessage: " + err.Message);
            }
        }
        #endregion

        /// <summary>
        /// The four mouse handlers swap the button image among the normal, hover and pressed
        /// resources. MouseUp goes back to the normal image even while the pointer is still over
        /// the button.
        /// </summary>
        private void btnNewButton_MouseHover(Object sender, EventArgs e)
        {
            try
            {
                Button btn = sender as Button;
                btn.Image = (Image)images.GetObject("ide_btn_small_ovr");
            }
            catch (Exception err)
            {
                objUtil.Write_Trace("Error in MessageBoxForm.btnNewButton_MouseHover: " + err.Message);
            }
        }
        private void btnNewButton_MouseLeave(Object sender, EventArgs e)
        {
            try
            {
                Button btn = sender as Button;
                btn.Image = (Image)images.GetObject("ide_btn_small_nor");
            }
            catch (Exception err)
            {
                objUtil.Write_Trace("Error in MessageBoxForm.btnNewButton_MouseLeave: " + err.Message);
            }
        }
        private void btnNewButton_MouseDown(Object sender, MouseEventArgs e)
        {
            try
            {
                Button btn = sender as Button;
                btn.Image = (Image)images.GetObject("ide_btn_small_clk");
            }
            catch (Exception err)
            {
                objUtil.Write_Trace("Error in MessageBoxForm.btnNewButton_MouseDown: " + err.Message);
            }
        }
        private void btnNewButton_MouseUp(Object sender, MouseEventArgs e)
        {
            try
            {
                Button btn = sender as Button;
                btn.Image = (Image)images.GetObject("ide_btn_small_nor");
            }
            catch (Exception err)
            {
                objUtil.Write_Trace("Error in MessageBoxForm.btnNewButton_MouseUp: " + err.Message);
            }
        }       
        /// <summary>
        /// Runs when the form is first loaded. It reads the two portable settings and replaces the
        /// designer's title text with the "Title" resource.
        /// </summary>
        private void MessageBoxForm_Load(object sender, EventArgs e)
        {
            strPortable = obrovex.ResourceDictionary.Resources.GetResource("StrPortable");
            strPortablePath = obrovex.ResourceDictionary.Resources.GetResource("StrPortablePath");

            lblBriveDorWin.Text = obrovex.ResourceDictionary.Resources.GetResource("Title");
        }       
    }
}
