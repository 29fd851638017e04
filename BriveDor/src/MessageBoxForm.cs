/*
 * Shows a borderless, always-on-top message dialog whose buttons and optional checkbox are built
 * at run time from a keyword string. The caller constructs the form and then calls SetMessage,
 * which sizes the message label, resizes the form around it and adds buttons into pnl_Buttons from
 * right to left. Each button's click handler sets the form's DialogResult and closes it. The
 * checkbox writes its state to a user profile entry through Util. Paint draws a tiled header strip
 * and a rounded border, MouseDown lets the user drag the captionless form, and Move asks Main_UI
 * to repaint the area under the dialog.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Media;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using obrovex;

namespace BriveDor
{
	public partial class MessageBoxForm : System.Windows.Forms.Form
	{
		#region Declarations
		/// <summary>
		/// Sending WM_NCLBUTTONDOWN with HT_CAPTION makes Windows treat a click on the client area
		/// as a click on the title bar, so the borderless form can be dragged.
		/// </summary>
		public const int WM_NCLBUTTONDOWN = 0xA1;
		public const int HT_CAPTION = 0x2;

		/// <summary>
		/// These two resource values are passed to WriteUserProfile with the chosen key when the
		/// checkbox is clicked.
		/// </summary>
		string IBWINIDRIVEINI = obrovex.ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI");
		string IBACKUPIDRIVE = obrovex.ResourceDictionary.Resources.GetResource("IBACKUPIDRIVE");

		/// <summary>
		/// Used for trace logging in every catch block and for the profile write in
		/// newCheckBox_Click.
		/// </summary>
		Util objUtil;
		/// <summary>
		/// Lets InvalidateMainUI re-run itself on Main_UI's thread through Invoke.
		/// </summary>
		private delegate void valueDelegate();
		#endregion

		#region DLL Import
		/// <summary>
		/// Used as a pair in MessageBoxForm_MouseDown: ReleaseCapture and then SendMessage.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
		[System.Runtime.InteropServices.DllImport("user32.dll")]
		public static extern bool ReleaseCapture();
		#endregion

		#region Constructor
		public MessageBoxForm()
		{
			// Must run first, because every later step uses the controls that the designer code
			// creates.
			InitializeComponent();

			// GlobalOperation supplies the log and executable paths that Util needs.
			GlobalOperation obj = new GlobalOperation();
			objUtil = new Util(obj.sLogPath, obj.sEXEPath);

			Main_UI objMain = (Main_UI)Application.OpenForms["Main_UI"];
		}
		#endregion

		#region Private Functions
		/// <summary>
		/// Draws a rounded rectangle border around the form.
		/// </summary>
		/// <param name="gfx"></param>
		/// <param name="Bounds"></param>
		/// <param name="CornerRadius"></param>
		/// <param name="DrawPen"></param>
		/// <param name="FillColor"></param>
		private void DrawRoundedRectangle(Graphics gfx, Rectangle Bounds, int CornerRadius, Pen DrawPen, Color FillColor)
		{
			try
			{
				// Shrinks the bounds by the pen width, rounded up, so that the stroke is not
				// clipped at the edge; a 1-pixel pen shrinks each side by 1.
				int strokeOffset = Convert.ToInt32(Math.Ceiling(DrawPen.Width));
				Bounds = Rectangle.Inflate(Bounds, -strokeOffset, -strokeOffset);
				DrawPen.StartCap = DrawPen.EndCap = System.Drawing.Drawing2D.LineCap.Round;

				System.Drawing.Drawing2D.GraphicsPath gfxPath = new System.Drawing.Drawing2D.GraphicsPath();

				// AddArc takes a bounding box, so CornerRadius is used as the arc's width and
				// height. A value of 8 gives 8x8 boxes, which is a curve of radius 4. The arcs go
				// clockwise from the top-left corner, and CloseAllFigures joins them with straight
				// edges.
				gfxPath.AddArc(Bounds.X, Bounds.Y, CornerRadius, CornerRadius, 180, 90);
				gfxPath.AddArc(Bounds.X + Bounds.Width - CornerRadius, Bounds.Y, CornerRadius, CornerRadius, 270, 90);
				gfxPath.AddArc(Bounds.X + Bounds.Width - CornerRadius, Bounds.Y + Bounds.Height - CornerRadius, CornerRadius, CornerRadius, 0, 90);
				gfxPath.AddArc(Bounds.X, Bounds.Y + Bounds.Height - CornerRadius, CornerRadius, CornerRadius, 90, 90);
				gfxPath.CloseAllFigures();

				// The fill is drawn before the outline so the outline stays on top. With a
				// Transparent fill, only the outline shows.
				gfx.FillPath(new SolidBrush(FillColor), gfxPath);
				gfx.DrawPath(DrawPen, gfxPath);
			}
			catch (Exception expObj)
			{
				objUtil.Write_Trace("Error in MessageBoxForm.DrawRoundedRectangle: " + expObj.Message);
			}
		}

		private void MessageBoxForm_Paint(object sender, PaintEventArgs e)
		{
			Graphics g = e.Graphics;

			try
			{
				// Tiles the header image across the full form width, at the image's own height.
				Image bmp = global::BriveDor.Properties.Resources.ide_msgbox_hedbg;
				TextureBrush backBrush = new TextureBrush(bmp, System.Drawing.Drawing2D.WrapMode.Tile);
				Rectangle backRect = new Rectangle(0, 0, this.Width, bmp.Height);

				g.FillRectangle(backBrush, backRect);

				// Starts one pixel outside the form. After DrawRoundedRectangle shrinks it by the
				// 1-pixel pen, it becomes (0, 0, Width-1, Height-1), so the border lies on the
				// form's outermost pixels.
				Rectangle loc = new Rectangle(-1, -1, this.Width + 1, this.Height + 1);
				Pen p = new Pen(Color.FromArgb(120, 150, 166));
				this.CreateGraphics();

				this.DrawRoundedRectangle(g, loc, 8, p, Color.Transparent);
			}
			catch (Exception expObj)
			{
				objUtil.Write_Trace("Error in MessageBoxForm.MessageBoxForm_Paint: " + expObj.Message);
			}
		}

		private void MessageBoxForm_MouseDown(object sender, MouseEventArgs e)
		{
			try
			{
				// Releases the mouse capture the form took on the button press, then posts a
				// caption press so Windows runs its own window-move loop.
				ReleaseCapture();
				SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
			}
			catch (Exception expObj)
			{
				objUtil.Write_Trace("Error in MessageBoxForm.MessageBoxForm_MouseDown: " + expObj.Message);
			}
		}

		/// <summary>
		/// Returns the pixel height the label needs to show its text wrapped at its current client
		/// width. The height is measured with no height limit, is never less than one font line,
		/// and has the label's vertical padding added. If measuring throws, it returns 0, and
		/// SetMessage assigns that height as it is.
		/// </summary>
		public int CalcLabelHeight(Label lbl)
		{
			int nLabelHeight = 0;
			try
			{
				Size TextSize = new Size(lbl.ClientSize.Width, Int32.MaxValue);
				TextSize = TextRenderer.MeasureText(lbl.Text, lbl.Font, TextSize, TextFormatFlags.TextBoxControl | TextFormatFlags.WordBreak);
				nLabelHeight = TextSize.Height;
				if (nLabelHeight < lbl.Font.Height)
					nLabelHeight = lbl.Font.Height;
				nLabelHeight = nLabelHeight + lbl.Padding.Vertical;
			}
			catch (Exception expObj)
			{
				objUtil.Write_Trace("Error in MessageBoxForm.CalcLabelHeight: " + expObj.Message);
				nLabelHeight = 0;
			}
			return nLabelHeight;
		}

		/// <summary>
		/// Adds the control buttons to the messagebox.
		/// </summary>
		/// <param name="strBtnCaption">string</param>
		/// <param name="dlgResult">System.Windows.Form.DialogResult</param>
		/// <param name="nTotalBtns">int</param>
		/// <param name="strClickEvent">string</param>
		private void AddButton(string strBtnCaption, System.Windows.Forms.DialogResult dlgResult, int nTotalBtns, string strClickEvent)
		{
			// Creates one auto-sized flat button inside pnl_Buttons. Its state images are swapped
			// by the hover, leave, down and up handlers.
			try
			{
				var btnNewButton = new System.Windows.Forms.Button();
				btnNewButton.Text = strBtnCaption;
				btnNewButton.AutoSize = true;
				btnNewButton.FlatStyle = FlatStyle.Popup;
				btnNewButton.FlatAppearance.BorderSize = 0;
				btnNewButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
				btnNewButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
				btnNewButton.FlatAppearance.BorderColor = Color.FromArgb(217, 230, 241);
				btnNewButton.FlatStyle = FlatStyle.Flat;
				btnNewButton.Image = global::BriveDor.Properties.Resources.ide_btn_small_nor;
				btnNewButton.ForeColor = Color.White;
				btnNewButton.Font = new Font(Program.strFontName, 13.0f, FontStyle.Bold, GraphicsUnit.Pixel);
				// The button also carries a DialogResult. The click handlers below set the form's
				// DialogResult directly.
				btnNewButton.DialogResult = dlgResult;

				btnNewButton.MouseHover += new System.EventHandler(this.btnNewButton_MouseHover);
				btnNewButton.MouseLeave += new System.EventHandler(this.btnNewButton_MouseLeave);
				btnNewButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnNewButton_MouseDown);
				btnNewButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnNewButton_MouseUp);
				// Maps the event name to a handler. Close and No both return No, and View and Yes
				// both return Yes. A name that is not listed here, such as "LocateClick", attaches
				// no click handler, so that button acts only through its DialogResult property.
				switch (strClickEvent)
				{
					case "CancelClick":
						btnNewButton.Click += new System.EventHandler(this.btnCancel_Click);
						break;
					case "CloseClick":
					case "NoClick":
						btnNewButton.Click += new System.EventHandler(this.btnNo_Click);
						break;
					case "ViewClick":
					case "YesClick":
						btnNewButton.Click += new System.EventHandler(this.btnYes_Click);
						break;
					case "OkClick":
						btnNewButton.Click += new System.EventHandler(btnOk_Click);
						break;
					case "ContinueClick":
						btnNewButton.Click += new System.EventHandler(btnContinue_Click);
						break;
					case "UpgradeClick":
						btnNewButton.Click += new System.EventHandler(btnUpgrade_Click);
						break;
					case "AuthenticateClick":
						btnNewButton.Click += new System.EventHandler(btnAuthenticate_Click);
						break;
				}
				pnl_Buttons.Controls.Add(btnNewButton);
				// Places the nth button n times (its own width + 10) from the panel's right edge.
				// With a 326-wide panel and 75-wide buttons, the first button's Left is 241 and
				// the second's is 156, which leaves a 10-pixel gap. The first button added is
				// therefore the rightmost.
				btnNewButton.Left = pnl_Buttons.Width - (btnNewButton.Width * nTotalBtns) - (10 * nTotalBtns);

			}
			catch (Exception expObj)
			{
				objUtil.Write_Trace("Error in MessageBoxForm.AddButton: " + expObj.Message);
			}
		}

		/// <summary>
		/// Closes the MessageBox form on btnCancel_click event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			try
			{
				// Each click handler sets DialogResult before Close, so the caller reads the
				// chosen result after the form closes.
				this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
				this.Close();

			}
			catch (Exception expObj)
			{
				objUtil.Write_Trace("Error in MessageBoxForm.btnCancel_Click: " + expObj.Message);
			}
		}

		/// <summary>
		/// Closes the MessageBox form on btnNo_click event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnNo_Click(object sender, EventArgs e)
		{
			try
			{
				this.DialogResult = System.Windows.Forms.DialogResult.No;
				this.Close();

			}
			catch (Exception expObj)
			{
				objUtil.Write_Trace("Error in MessageBoxForm.btnNo_Click: " + expObj.Message);
			}
		}

		/// <summary>
		/// Closes the MessageBox form on btnYes_click event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnYes_Click(object sender, EventArgs e)
		{
			try
			{
				this.DialogResult = System.Windows.Forms.DialogResult.Yes;
				this.Close();

			}
			catch (Exception expObj)
			{
				objUtil.Write_Trace("Error in MessageBoxForm.btnYes_Click: " + expObj.Message);
			}
		}

		/// <summary>
		/// Closes the MessageBox form on btnOk_click event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnOk_Click(object sender, EventArgs e)
		{
			try
			{
				this.DialogResult = System.Windows.Forms.DialogResult.OK;
				this.Close();

			}
			catch (Exception expObj)
			{
				objUtil.Write_Trace("Error in MessageBoxForm.btnOk_Click: " + expObj.Message);
			}
		}

		/// <summary>
		/// Closes the MessageBox form on btnContinue_click event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnContinue_Click(object sender, EventArgs e)
		{
			try
			{
				// Continue returns No, the same value as the No and Close buttons.
				this.DialogResult = System.Windows.Forms.DialogResult.No;
				this.Close();
			}
			catch (Exception expObj)
			{
				objUtil.Write_Trace("Error in MessageBoxForm.btnContinue_Click: " + expObj.Message);
			}
		}

		/// <summary>
		/// Closes the MessageBox form on btnUpgrade_click event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnUpgrade_Click(object sender, EventArgs e)
		{
			try
			{
				// Upgrade and Authenticate both return Yes, the same value as the Yes button.
				this.DialogResult = System.Windows.Forms.DialogResult.Yes;
				this.Close();

			}
			catch (Exception expObj)
			{
				objUtil.Write_Trace("Error in MessageBoxForm.btnUpgrade_Click: " + expObj.Message);
			}
		}

		/// <summary>
		/// Closes the MessageBox form on btnAuthenticate_click event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnAuthenticate_Click(object sender, EventArgs e)
		{
			try
			{
				this.DialogResult = System.Windows.Forms.DialogResult.Yes;
				this.Close();
			}
			catch (Exception expObj)
			{
				objUtil.Write_Trace("Error in MessageBoxForm.btnAuthenticate_Click: " + expObj.Message);
			}
		}
		#endregion

		#region Public Functions
		/// <summary>
		/// Sets the message for the messagebox to be displayed on form load.
		/// </summary>
		/// <param name="strMessage">string</param>
		/// <param name="strButtons">string</param>
		public void SetMessage(string strMessage, string strButtons)
		{
			// Must be called before the form is shown. The strButtons value is matched
			// case-insensitively by substring, so keywords can be combined in one string in any
			// order.
			try
			{
				// Keeps the full string because the checkbox caption is the text after the first
				// colon. For "YesNoCheckBox:Don't show again", only "YesNoCheckBox" is searched
				// for keywords, so caption words cannot add buttons.
				string strbtns = strButtons;
				if (strButtons.Contains(":"))
				{
					strButtons = strButtons.Substring(0, strButtons.IndexOf(":"));
				}

				lblMessageText.Text = strMessage;
				// Measured at the designer width of 329. If the text would be taller than 250
				// pixels, the label is widened to 450 and measured again, and the form and panel
				// are widened to match.
				lblMessageText.Height = CalcLabelHeight(lblMessageText);

				if (lblMessageText.Height > 250)
				{
					lblMessageText.Width = 450;
					lblMessageText.Height = CalcLabelHeight(lblMessageText);

					this.Width = 475;

					pic_Close.Left = this.Right - 25;

					pnl_Buttons.Width = 435;
				}

				// Stacks the layout: the panel sits 15 pixels below the label, and the form ends
				// 10 pixels below the panel. A 44-pixel label at top 67 ends at 111, so the panel
				// spans 126 to 165 and the form is 175 high.
				pnl_Buttons.Top = lblMessageText.Bottom + 15;
				this.Height = pnl_Buttons.Bottom + 10;

				// The order of these checks sets the button order from right to left. For "YesNo",
				// No is added first and sits at the right edge, and Yes goes to its left.
				int nAddedButtons = 0;
				if (strButtons.Trim().ToLower().Contains("cancel"))
				{
					nAddedButtons = nAddedButtons + 1;
					AddButton("Cancel", System.Windows.Forms.DialogResult.Cancel, nAddedButtons, "CancelClick");
				}

				if (strButtons.Trim().ToLower().Contains("no"))
				{
					nAddedButtons = nAddedButtons + 1;
					AddButton("No", System.Windows.Forms.DialogResult.No, nAddedButtons, "NoClick");
				}

				if (strButtons.Trim().ToLower().Contains("close"))
				{
					nAddedButtons = nAddedButtons + 1;
					AddButton("Close", System.Windows.Forms.DialogResult.No, nAddedButtons, "CloseClick");
				}

				if (strButtons.Trim().ToLower().Contains("yes"))
				{
					nAddedButtons = nAddedButtons + 1;
					AddButton("Yes", System.Windows.Forms.DialogResult.Yes, nAddedButtons, "YesClick");
				}

				if (strButtons.Trim().ToLower().Contains("ok"))
				{
					nAddedButtons = nAddedButtons + 1;
					AddButton("OK", System.Windows.Forms.DialogResult.OK, nAddedButtons, "OkClick");
				}

				if (strButtons.Trim().ToLower().Contains("continue"))
				{
					nAddedButtons = nAddedButtons + 1;
					AddButton("Continue", System.Windows.Forms.DialogResult.No, nAddedButtons, "ContinueClick");
				}
				if (strButtons.Trim().ToLower().Contains("upgrade"))
				{
					nAddedButtons = nAddedButtons + 1;
					AddButton("Upgrade", System.Windows.Forms.DialogResult.Yes, nAddedButtons, "UpgradeClick");
				}
				if (strButtons.Trim().ToLower().Contains("authenticate"))
				{
					nAddedButtons = nAddedButtons + 1;
					AddButton("Authenticate", System.Windows.Forms.DialogResult.Yes, nAddedButtons, "AuthenticateClick");
				}
                if (strButtons.Trim().ToLower().Contains("view"))
                {
                    nAddedButtons = nAddedButtons + 1;
                    AddButton("View", System.Windows.Forms.DialogResult.Yes, nAddedButtons, "ViewClick");
                }
				// Adds a "View Log" button that returns Yes, and shows the summary heading 3
				// pixels below the top of the message label.
				if (strButtons.Trim().ToLower().Contains("logopen"))
				{
					nAddedButtons = nAddedButtons + 1;
					AddButton("View Log", System.Windows.Forms.DialogResult.Yes, nAddedButtons, "ViewClick");
					lblBkpSummary.Location = new Point(lblMessageText.Location.X, lblMessageText.Location.Y + 3);
					lblBkpSummary.Show();
				}
				// Reuses the summary heading with different text. Because "LocateClick" has no
				// case in AddButton, this button closes the form only through its DialogResult of
				// OK.
				if (strButtons.Trim().ToLower().Contains("locate"))
				{
					nAddedButtons = nAddedButtons + 1;
					AddButton("Locate", System.Windows.Forms.DialogResult.OK, nAddedButtons, "LocateClick");
					lblBkpSummary.Text = "Restore operation summary";
					lblBkpSummary.Location = new Point(lblMessageText.Location.X, lblMessageText.Location.Y + 3);
					lblBkpSummary.Show();
				}
				if (strButtons.Trim().ToLower().Contains("checkbox"))
				{
					// The caption is everything after the first colon of the original string. With
					// no colon, the caption is "CheckBox1".
					string checkBoxControlCaption = "";
					strButtons = strbtns;
					if (strButtons.Trim().ToLower().Contains("checkbox"))
					{
						if(strButtons.Contains (":")) 
						checkBoxControlCaption = strButtons.Substring(strButtons.IndexOf(':') + 1);
						else
							checkBoxControlCaption = "CheckBox1";
					}

					var chkCheckBox = new System.Windows.Forms.CheckBox();
					chkCheckBox.AutoSize = true;
					chkCheckBox.BackColor = System.Drawing.Color.Transparent;
					chkCheckBox.Font = new System.Drawing.Font(Program.strFontName, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
					// Placed just under the button panel. The form height is then extended to the
					// panel bottom plus 30 so the checkbox stays visible.
					chkCheckBox.Location = new System.Drawing.Point(lblMessageText.Left, pnl_Buttons.Bottom + 1);
					chkCheckBox.Name = "checkBox1";
					chkCheckBox.Size = new System.Drawing.Size(85, 19);
					chkCheckBox.TabIndex = 3;
					chkCheckBox.Text = checkBoxControlCaption;
					chkCheckBox.UseVisualStyleBackColor = false;
					chkCheckBox.Click += new System.EventHandler(this.newCheckBox_Click);
					this.Controls.Add(chkCheckBox);
					this.Height = pnl_Buttons.Bottom + 30;
				}

			}
			catch (Exception expObj)
			{
				objUtil.Write_Trace("Error in MessageBoxForm.SetMessage: " + expObj.Message);
			}

		}

		/// <summary>
		/// Chooses which profile key to store from the dialog's context. If the summary heading is
		/// visible, the key is BKPSUMMARYMSG. If the message text contains the quit question, the
		/// key is APPCLOSEMSG. Otherwise it is BkpDriveDstnMsgShow.
		/// </summary>
		private void newCheckBox_Click(object sender, EventArgs e)
		{
			try
			{
				GlobalOperation objGlobal = new GlobalOperation();
				string keytoUpdate ="";
				if (lblBkpSummary.Visible == true)
				{
					keytoUpdate = "BKPSUMMARYMSG";
				}
				else if (lblMessageText.Text.Trim().ToLower().Contains("would you like to quit the application"))
				{
					keytoUpdate = "APPCLOSEMSG";
				}
                else
                {
                    keytoUpdate = "BkpDriveDstnMsgShow";
                }
				// Writes "1" when checked and "0" when unchecked. The write happens on every
				// click, so the last state the user leaves is the one stored.
				if ((sender as CheckBox).Checked)
				{
					objUtil.WriteUserProfile(objGlobal.sLogPath + @"IBCOMMON\", IBWINIDRIVEINI, IBACKUPIDRIVE, keytoUpdate, "1");
				}
				else
				{
					objUtil.WriteUserProfile(objGlobal.sLogPath + @"IBCOMMON\", IBWINIDRIVEINI, IBACKUPIDRIVE, keytoUpdate, "0");
				}

			}
			catch (Exception expObj)
			{
				objUtil.Write_Trace("Error in MessageBoxForm.newCheckBox_Click: " + expObj.Message);
			}
		}

		/// <summary>
		/// Hover shows the over image, leave and mouse-up restore the normal image, and mouse-down
		/// shows the clicked image.
		/// </summary>
		private void btnNewButton_MouseHover(object sender, EventArgs e)
		{
			try
			{
				(sender as System.Windows.Forms.Button).Image = global::BriveDor.Properties.Resources.ide_btn_small_ovr;
			}
			catch (Exception expObj)
			{
				objUtil.Write_Trace("Error in MessageBoxForm.btnNewButton_MouseHover: " + expObj.Message);
			}
		}

		private void btnNewButton_MouseLeave(object sender, EventArgs e)
		{
			try
			{
				(sender as System.Windows.Forms.Button).Image = global::BriveDor.Properties.Resources.ide_btn_small_nor;
			}
			catch (Exception expObj)
			{
				objUtil.Write_Trace("Error in MessageBoxForm.btnNewButton_MouseLeave: " + expObj.Message);
			}
		}

		private void btnNewButton_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				(sender as System.Windows.Forms.Button).Image = global::BriveDor.Properties.Resources.ide_btn_small_clk;
			}
			catch (Exception expObj)
			{
				objUtil.Write_Trace("Error in MessageBoxForm.btnNewButton_MouseDown: " + expObj.Message);
			}
		}

		private void btnNewButton_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				(sender as System.Windows.Forms.Button).Image = global::BriveDor.Properties.Resources.ide_btn_small_nor;
			}
			catch (Exception expObj)
			{
				objUtil.Write_Trace("Error in MessageBoxForm.btnNewButton_MouseUp: " + expObj.Message);
			}
		}

		private void MessageBoxForm_Move(object sender, EventArgs e)
		{
			InvalidateMainUI();
		}

		/// <summary>
		/// To invalidate the main UI when the message box moved
		/// </summary>
		private void InvalidateMainUI()
		{
			try
			{
				// Looks up Main_UI by name among the open forms. If it is not open, nothing
				// happens.
				Main_UI objMain = (Main_UI)Application.OpenForms["Main_UI"];
				if (objMain != null)
				{
					// When this runs off Main_UI's thread, it calls itself again on that thread
					// through Invoke, and the invalidation is done there.
					if (objMain.InvokeRequired)
					{
						objMain.Invoke(new valueDelegate(InvalidateMainUI));
					}
					else
						objMain.Invalidate(this.Bounds, true);
				}
			}
			catch (Exception expObj)
			{
				objUtil.Write_Trace("Error in MessageBoxForm.MessageBoxForm_Move: " + expObj.Message);
			}
		}

		/// <summary>
		/// Closes without setting DialogResult. For a modal form, WinForms then reports Cancel.
		/// pic_Close is hidden by the designer code, and SetMessage only moves it.
		/// </summary>
		private void pic_Close_MouseUp(object sender, MouseEventArgs e)
		{
			try
			{
				this.Close();
			}
			catch (Exception expObj)
			{
				objUtil.Write_Trace("Error in MessageBoxForm.pic_Close_MouseUp: " + expObj.Message);
			}
		}

		private void MessageBoxForm_Load(object sender, EventArgs e)
		{
            // Replaces the designer's placeholder label text with the "Title" resource when the
            // form loads.
            lblBriveDorWin.Text = obrovex.ResourceDictionary.Resources.GetResource("Title");
		}
		#endregion

	}
}
