/*
 * Handles the main window's menu, toolbar and context-menu events for the backup, restore,
 * schedule and log tabs. Most actions build a helper object per call (EVSDelete, EVSRename,
 * Search, EVSGetFolderSize, EVSGetQuota) and start it through its cont_ method, passing the remote
 * tree or the shared objGlobal. Shared state in m_OperComplete gates the work:
 * IsReindexingComplete must be true before rename, search or folder size proceed, and
 * IsAuthlistComplete stops a remote refresh from starting while another runs. bBackupIsRunning and
 * bRestoreIsRunning, read on each tab change, decide which small progress strips appear. The file
 * also writes the restore list file and rewrites the local exclude lists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;
using System.Web;

using BriveDor.Properties;

using obrovex;
using ListViewControl;

namespace BriveDor
{
	/// <summary>
	/// class to view main user interface
	/// consists of actions performed on backup,restore and schedule tabs
	/// and also event action on controls throughout the class
	/// </summary>
	public partial class Main_UI : Form
	{

        /// <summary>
        /// Refresh remote tree - PictureBox Event
        /// </summary>       
        private void pictureBox1111_Click(object sender, EventArgs e)
        {
            try
            {
                pic_RefreshTooltip.Hide();
                if (_treeView_Remote.Root.Children.Count > 0)
                {
                    // Selecting the first root child makes RefreshTree reload from the top of the
                    // account tree rather than from whatever node the user had selected; any
                    // exception here is swallowed without a trace.
                    _treeView_Remote.SelectedNode = _treeView_Remote.Root.Children[0];
                    RefreshTree(_treeView_Remote);
                    // Cleared only after a refresh has actually run; with an empty root the flag
                    // keeps its value.
                    m_bRefreshRemoteTree = false;
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Tab Selection change() Event - To show progress panels
        /// </summary>
        private void tab_MainTabCntrl_SelectedIndexChanged(object sender, EventArgs e)
        {
           
            try
            {
                // Every balloon tooltip is cleared and the tab header redrawn before the per-tab
                // work, on every tab change.
                toolTipBalloon.RemoveAll();
                ShowTabHeader();
                // The tab is matched by its control name, trimmed and lower-cased; a name matching
                // none of the four cases gets only the tooltip and header work above. In each
                // case, a running operation whose full progress panel is not on this tab gets its
                // small progress strip shown here.
                switch (tab_MainTabCntrl.SelectedTab.Name.Trim().ToLower())
                {
                    case "backuptabpage":
                        // On the backup tab the small restore strip appears while a restore runs;
                        // when the full backup progress panel is already visible, the small backup
                        // and verification strips are hidden so backup progress is not shown
                        // twice.
                        if (bRestoreIsRunning)
                        {
                            pnl_MainUI_ProgRest.Visible = true;
                        }
                        if (panelBackupProg.Visible)
                        {
                            pnl_BkpMainUI_Progress.Visible = false;
                            pnl_Verificationprogress.Visible = false;
                        }
                        // A restore demo image still shown from the restore tab is turned off when
                        // moving to this tab.
                        if (bIsRstDemoShown)
                        {
                            ShowHideVisualImg(false, "restore", false);
                        }
                        // The visual help label is shown here only when IDRIVEAPPLICATION is 1;
                        // any other value leaves it as it was.
                        if (UserDetails.IDRIVEAPPLICATION == 1)
                        {
                            lbl_VisualHelp.Show();
                        }
                        break;
                    case "restoretabpage":
                        // While a backup runs, one of the two small backup strips is shown: the
                        // verification strip when IsVerificationpnlShown is set, otherwise the
                        // plain progress strip.
                        if (bBackupIsRunning)
                        {
                            if (IsVerificationpnlShown)
                            {
                                pnl_Verificationprogress.Visible = true;
                            }
                            else
                            {
                                pnl_BkpMainUI_Progress.Visible = true;
                            }
                        }
                        if (panelRestoreProg.Visible)
                        {
                            pnl_MainUI_ProgRest.Visible = false;
                        }
                        // The restore demo image is left alone while the search window is open;
                        // otherwise bShowRestoreDemo decides whether it is shown or hidden.
                        if (!IsSearchWindow)
                        {
                            if (bShowRestoreDemo)
                            {
                                ShowHideVisualImg(true, "restore", false);
                            }
                            else
                            {
                                ShowHideVisualImg(false, "restore", false);
                            }
                        }
                        if (UserDetails.IDRIVEAPPLICATION == 1)
                        {
                            lbl_VisualHelp.Show();
                        }
                        break;
                    case "schtabpage":
                        // On the schedule tab both small strips follow their running flags
                        // directly, with no verification check, and the visual help label is
                        // always shown.
                        if (bBackupIsRunning)
                        {
                            pnl_BkpMainUI_Progress.Visible = true;
                        }
                        if(bRestoreIsRunning)
                        {
                            pnl_MainUI_ProgRest.Visible = true;
                        }
                        if (bIsRstDemoShown)
                        {
                            ShowHideVisualImg(false, "restore", false);
                        }
                        lbl_VisualHelp.Show();
                        // Schedule data is read again each time this tab is entered.
                        schControl.ReadSchData(false, true);
                        break;
                    case "logtabpage":
                        if (bBackupIsRunning)
                        {
                            if (IsVerificationpnlShown)
                            {
                                pnl_Verificationprogress.Visible = true;
                            }
                            else
                            {
                                pnl_BkpMainUI_Progress.Visible = true;
                            }
                        }
                        if (bRestoreIsRunning)
                        {
                            pnl_MainUI_ProgRest.Visible = true;
                        }

                        if (bIsRstDemoShown)
                        {
                            ShowHideVisualImg(false, "restore", false);
                        }
                        // The log tab hides the visual help label and calls the log filter handler
                        // directly with null arguments, as if the filter selection had just
                        // changed.
                        lbl_VisualHelp.Hide();
                        FilterLogFiles_SelectedIndexChanged(null, null);
                        break;
               }

            }
            catch (Exception ex)
            {
                Write_Trace("tab_MainTabCntrl_SelectedIndexChanged: " + ex.ToString());
            }
        }

	

        /// <summary>
        /// Delete selected folder(s)/file(s) - Button - Event
        /// </summary>
        private void pictureBox12_Click(object sender, EventArgs e)
        {
            try
            {
                // A new EVSDelete is built on each click around the remote tree (passed by ref)
                // and objGlobal, and cont_Delete carries out the delete; failures are traced with
                // the message text only.
                EVSDelete _objEVSDelete = new EVSDelete(ref _treeView_Remote, objGlobal);
                _objEVSDelete.cont_Delete();
            }
            catch (Exception ex)
            {
                Write_Trace("pictureBox12_Click :  " + ex.Message);
            }
        }

        /// <summary>
        /// Refresh Folder - Context Menu Event
        /// </summary>

        private void mnu_RefreshFolder_Click(object sender, EventArgs e)
        {
            // Unlike the toolbar refresh, this reloads from the currently selected node instead of
            // resetting the selection to the first root child.
            RefreshTree(_treeView_Remote);
        }

        private void mnu_CreateFolder_Click(object sender, EventArgs e)
        {


        }

        //First KeyPress event for Create Folder
        private void mnu_CreateDirTextbox_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Rename Key press Event
        /// </summary>

        private void mnu_RenameTextbox_KeyPress(object sender, KeyPressEventArgs e)
        {
            EVSGlobals objK7EwsGlo = new EVSGlobals();
            GlobalOperation objGlobalOpr = new GlobalOperation();
            Util objUtil = new Util(objGlobalOpr.sLogPath, objGlobalOpr.sEXEPath);
            try
            {
                // Keystrokes for characters refused in names are swallowed: slash, backslash,
                // angle brackets, colon, asterisk, question mark, pipe, double quote and period,
                // plus the character with code 15. Setting Handled keeps them out of the textbox.
                if ((int)e.KeyChar == 15 || e.KeyChar == '/' || e.KeyChar == '\\' || e.KeyChar == '<' || e.KeyChar == '>' || e.KeyChar == '/' || e.KeyChar == '\\' || e.KeyChar == ':' || e.KeyChar == '*' || e.KeyChar == '?' || e.KeyChar == '<' || e.KeyChar == '>' || e.KeyChar == '|' || e.KeyChar == '"' || (e.KeyChar == '.' ))
                    e.Handled = true;

                // Enter (character 13) with non-blank text starts the rename; all other keys fall
                // through to normal editing.
                if (e.KeyChar == 13 && (mnu_RenameTextbox.Text.Trim() != ""))
                {
                    // While database reindexing is underway the rename is refused with a message
                    // box.
                    if (m_OperComplete.IsReindexingComplete)
                    {
                        BaseItem baseTag = (BaseItem)_treeView_Remote.SelectedNode.Tag;

                        // Enter on an unchanged name does nothing; the comparison is exact and
                        // untrimmed, so a change only in letter case or surrounding spaces still
                        // counts as a rename.
                        if (baseTag.Name == mnu_RenameTextbox.Text)
                        {
                            e.Handled = true;
                            return;
                        }

                        // The context menu is hidden before the remaining checks, so the silent
                        // refusals below also close it.
                        Menu_Restore.Hide();

                        if (_treeView_Remote.SelectedNode == null)
                        {
                            e.Handled = true;
                            return;
                        }
                        else
                        {

                            // The two root names are reserved; a trimmed new name equal to either
                            // is refused without a message.
                            if (mnu_RenameTextbox.Text.Trim() == "My Account" || mnu_RenameTextbox.Text.Trim() == "My Device")
                            {
                                e.Handled = true;
                                return;
                            }
                            // EVSRename receives the untrimmed textbox text together with the
                            // remote tree and the login form; cont_Rename performs the rename.
                            EVSRename objEVSRename = new EVSRename(ref TreeView_Remote, mnu_RenameTextbox.Text, frmLogin);
                            objEVSRename.cont_Rename();
                        }
                    }
                    else
                    {
                        MessageBoxForm messageBoxForm = new MessageBoxForm();
                        messageBoxForm.SetMessage("Unable to proceed as database reindexing is underway.", "ok");
                        messageBoxForm.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure the UI is returned to idle: arrow cursor, the "Renaming" processing
                // indicator off, and the rename marked complete in m_OperComplete.
                Write_Trace("mnu_RenameTextbox_KeyPress :  " + ex.Message);
                TreeView_Remote.Cursor = Cursors.Arrow;
                ShowProcessing(false,"Renaming");
                m_OperComplete.IsRenameComplete = true;
            }
        }

        private void pnl_VersionHistory_Leave(object sender, EventArgs e)
        {

        }

        private void pict_CloseVerHistory_Click(object sender, EventArgs e)
        {
            CloseVersionHistory();
        }

        public void CloseVersionHistory()
        {
            try
            {
                // Collapses the second panel of splitContainer2 and hides the version history
                // panel, its file name label and its close button; errors are traced with the full
                // exception text.
                this.splitContainer2.Panel2Collapsed = true;
               pnl_VersionHistory.Hide();
                lblVersionFileName.Hide();
                pict_CloseVerHistory.Hide();
            }
            catch(Exception ex)
            {
                Write_Trace("CloseVersionHistory: " + ex.ToString());
            }
        }
        private void NextScheduleClick(object sender, EventArgs e)
        {
            GlobalOperation objGlobalOpr = new GlobalOperation();
            Util objUtil = new Util(objGlobalOpr.sLogPath, objGlobalOpr.sEXEPath);

            // Any open disconnect form is closed before the click is acted on.
            CloseDisconnectForm(); //To close DisconnectForm

            try
            {
                // The label text itself is the state test: when it reads exactly "Backup set is
                // empty", the first tab is selected and the user is offered an automatically built
                // backup set.
                if (lbl_NxtSchTime.Text == "Backup set is empty")
                {
                    this.tab_MainTabCntrl.SelectedIndex = 0;

                    MessageBoxForm messageBoxForm = new MessageBoxForm();
                    messageBoxForm.SetMessage(Util.GetMsg("Would you like {0} to automatically select files / folders for backup?",UserDetails.strPortable), "YesNo");
                    DialogResult dlgAns = messageBoxForm.ShowDialog();
                    if (dlgAns == DialogResult.Yes)
                    {
                        // On Yes the default set is created, the backup set loaded and traverse
                        // run, in that order; No leaves everything unchanged.
                        CreateDefaultBackupset();
                        LoadBackupSet();
                        traverse();
                    }

                }
                else
                {
                    // Otherwise the third tab is selected, and when CheckSchBkpStatus returns 4
                    // the schedule-enable menu opens.
                    this.tab_MainTabCntrl.SelectedIndex = 2;
                    if (CheckSchBkpStatus() == 4)
                    {
                        // The status label's location is converted to screen coordinates with
                        // pnl_NextSchTime as the reference, and the menu opens at that point
                        // shifted right by half the label's width. Example: label at screen X 400
                        // and 120 wide gives a menu X of 460.
                        Point localPoint = pnl_NextSchTime.PointToScreen(this.lbl_schstatus.Location);
                        Menu_SchEnable.Show(localPoint.X + lbl_schstatus.Width / 2, localPoint.Y);
                    }
                }
            }

            catch (Exception ex)
            {
                Write_Trace("SchBackupprgs: " + ex.Message);
            }

        }

        /// <summary>
        /// MouseHover Event - Rename in Context Menu
        /// </summary>     

        private void mnu_Rename_MouseHover(object sender, EventArgs e)
        {
            try
            {
                // Prefills the rename box with the selected node's name and selects all of it, so
                // typing replaces the whole name; a null tag leaves the box empty. No selection
                // throws and is traced.
                BaseItem baseTag = (BaseItem)_treeView_Remote.SelectedNode.Tag;
                mnu_RenameTextbox.Text = "";
                if (baseTag != null)
                {
                    mnu_RenameTextbox.Text = baseTag.Name;
                    mnu_RenameTextbox.SelectAll();
                }
            }
            catch (Exception ex)
            {
                Write_Trace("mnu_Rename_MouseHover: " + ex.ToString());
            }
        }

        //VisibleChange event - Rename
        private void mnu_RenameTextbox_VisibleChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        ///  KeyPress event for searching from the Context Menu
        /// </summary>

        private void mnu_SearchTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            string strSelectedPath = "";

            try
            {

                // Only Enter starts a search; while reindexing is underway it is refused with a
                // message box.
                if (e.KeyChar == 13)
                {
                    if (m_OperComplete.IsReindexingComplete)
                    {
                        Menu_Restore.Visible = false;
                        // Earlier results are cleared before the new search fills the list.
                        this.listView_Search.m_ListViewControl.Items.Clear();
                        if (TreeView_Remote.m_treeViewAdv.SelectedNode != null)
                        {
                            // The location label is built from the selected node's text with
                            // backslashes turned into forward slashes and cut to its first 50
                            // characters plus "..." when longer. Example: a 60-character path
                            // shows 50 characters followed by "...".
                            string strselectedPathSearchlbl = TreeView_Remote.m_treeViewAdv.SelectedNode.ToString().Trim();
                            strselectedPathSearchlbl = strselectedPathSearchlbl.Replace("\\", "/");
                            if (strselectedPathSearchlbl.Length > 50)
                            {
                                strselectedPathSearchlbl = strselectedPathSearchlbl.Substring(0, 50);
                                strselectedPathSearchlbl += "...";
                            }

                            // With IDRIVEAPPLICATION 1 the label gets only a leading slash; with 2
                            // or 3 the path is wrapped in slashes and the label shows that value.
                            // Any other value leaves the label unchanged.
                            if (UserDetails.IDRIVEAPPLICATION == 1)
                            {
                                this.lblSearchPath.Text = "[Search Location: /" + strselectedPathSearchlbl + " ]";
                                m_SreachPath = "/" + strselectedPathSearchlbl;
                            }
                            else if ((UserDetails.IDRIVEAPPLICATION == 2) || (UserDetails.IDRIVEAPPLICATION == 3))
                            {
                                m_SreachPath = "/" + strselectedPathSearchlbl + "/";
                                this.lblSearchPath.Text = "[Search Location: " + m_SreachPath + " ]";
                            }

                            // The search bar echoes the trimmed query text.
                            SearchBar.m_RoundTextbox.Text = mnu_SearchTextBox.Text.Trim();

                        }

                        UpdateSearchWindow();

                        // The path actually searched comes from the node's ItemPath, not from the
                        // shortened label: the two roots search from "/", and any other path
                        // becomes "/path/" with forward slashes, e.g. "Docs\Work" becomes
                        // "/Docs/Work/". This value replaces the m_SreachPath set above.
                        BaseItem baseTag = (BaseItem)_treeView_Remote.SelectedNode.Tag;

                        if (baseTag.ItemPath != "My Account" && baseTag.ItemPath != "My Device")
                            strSelectedPath = "/" + baseTag.ItemPath.Replace('\\', '/') + "/";
                        else
                            strSelectedPath = "/";
                        m_SreachPath = strSelectedPath;

                        // The untrimmed query text, the search path and the result list (by ref)
                        // are handed to Search along with objGlobal; cont_Search runs the search.
                        Search objSearch = new Search(mnu_SearchTextBox.Text,strSelectedPath, "0", ref listView_Search, 1, false, objGlobal);

                        objSearch.cont_Search();
                        Menu_Restore.Hide();
                    }
                    else
                    {
                        MessageBoxForm messageBoxForm = new MessageBoxForm();
                        messageBoxForm.SetMessage("Unable to proceed as database reindexing is underway.", "ok");
                        messageBoxForm.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                Write_Trace("mnu_SearchTextBox_KeyPress: " + ex.ToString());
            }

        }

        /// <summary>
        /// Opening Event for ContextMenu - Search window
        /// </summary>

        private void Menu_Search_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                
                // Visibility of the share item comes from a resource string parsed as a boolean; a
                // value other than "true" or "false" throws, and the catch skips the rest of this
                // setup while the menu still opens.
                this.mnuSearchShare.Visible = bool.Parse(obrovex.ResourceDictionary.Resources.GetResource("MenuSearchShareVisible"));
               
                // The menu opens only with a selected result; with none the opening is cancelled.
                if (listView_Search.m_ListViewControl.SelectedItems.Count > 0)
                {
					// For IDRIVEAPPLICATION 3 the versions item is hidden. For other values,
					// column 1 of the first selected row is read as an integer: 1 or less disables
					// versions, more enables it, and an empty cell leaves the item as it was.
					if (UserDetails.IDRIVEAPPLICATION != 3)
					{
						ListViewItem lvi = listView_Search.m_ListViewControl.SelectedItems[0];
						if ((lvi != null) && lvi.SubItems[1].Text != "")
						{
							if ((Convert.ToInt32(lvi.SubItems[1].Text)) <= 1)
							{
								mnuSearchVersion.Enabled = false;
							}
							else
							{
								mnuSearchVersion.Enabled = true;
							}
						}
					}
					else
					{
						mnuSearchVersion.Visible = false;
					}
                }
                else
                {
                   e.Cancel = true;
                    return;
                }
               }
            catch (Exception ex)
            {
                Write_Trace("Menu_Search_Opening :  " + ex.Message);
            }
        }

        /// <summary>
        /// panelRestoreProg paint Event
        /// </summary>
        private void panelRestoreProg_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // Draws a two-tone border from the panel's Bounds: top and left edges in darker
                // grey, bottom and right edges one pixel inside in a lighter tone.
                Rectangle rectBorder = this.panelRestoreProg.Bounds;
                
                e.Graphics.DrawLine(new Pen(Color.FromArgb(255, 143, 143, 143)), rectBorder.X, rectBorder.Y, rectBorder.Right, rectBorder.Y);
                e.Graphics.DrawLine(new Pen(Color.FromArgb(255, 143, 143, 143)), rectBorder.X, rectBorder.Y, rectBorder.X, rectBorder.Bottom);

                e.Graphics.DrawLine(new Pen(Color.FromArgb(255, 242, 240, 228)), rectBorder.Left, rectBorder.Bottom - 1, rectBorder.Right, rectBorder.Bottom - 1);
                e.Graphics.DrawLine(new Pen(Color.FromArgb(255, 242, 240, 228)), rectBorder.Right - 1, rectBorder.Top, rectBorder.Right - 1, rectBorder.Bottom);
            }
            catch (Exception ex)
            {
                Write_Trace("panelRestoreProg_Paint :  " + ex.Message);
            }
        }

        /// <summary>
        /// panelRestoreProg_Resize 
        /// </summary>

        private void panelRestoreProg_Resize(object sender, EventArgs e)
        {
            try
            {
                // Keeps controls tied to the right edge on resize: hide button 5 pixels in from
                // the top-right corner, stop panel 50 pixels from the right edge at y 85, progress
                // bar ending 10 pixels before it. Example: width 600 with a 150-wide stop panel
                // puts it at x 400; a bar starting at x 20 becomes 370 wide.
                pictRestProgHide.Location = new Point(panelRestoreProg.Width - pictRestProgHide.Width - 5, 5);
                pnl_PrgsResStopRest.Location = new Point(panelRestoreProg.Width - pnl_PrgsResStopRest.Width - 50, 85);
                progressBarRest.Width = pnl_PrgsResStopRest.Left - progressBarRest.Left - 10;
                // The progress text starts 100 pixels left of the bar's middle; for the 370-wide
                // bar above that is x 85.
                progressBarRest.ProgressTextLocation = new Point((progressBarRest.Width / 2) - 100, 2);
            }
            catch (Exception ex)
            {
                Write_Trace("panelRestoreProg_Resize :  " + ex.Message);
            }
        }

        /// <summary>
        /// Restore progress hide pictbox - Click
        /// </summary>

        private void pictRestProgHide_Click(object sender, EventArgs e)
        {
            try
            {
                // Hiding the full restore panel swaps in the small restore strip and collapses the
                // second panel of splitContainer2.
                panelRestoreProg.Hide();
                pnl_MainUI_ProgRest.Visible = true;
                splitContainer2.Panel2Collapsed = true;
            }
            catch (Exception ex)
            {
                Write_Trace("pictRestProgHide_Click :  " + ex.Message);
            }
        }


        /// <summary>
        /// Restore progress Show pictbox - Click
        /// </summary>

        private void pic_ShowRestPrgs1_Click(object sender, EventArgs e)
        {
            try
            {
                // Reverse of the hide: full panel shown, small strip hidden, second tab selected,
                // and the split container's second panel opened with its splitter fixed and the
                // version history hidden. Label colours are reset to black, the panel fills its
                // parent, and DoEvents lets the layout be processed before returning.
                panelRestoreProg.Show();
                pnl_MainUI_ProgRest.Visible = false;
                tab_MainTabCntrl.Invalidate();
                tab_MainTabCntrl.SelectedTab = tab_MainTabCntrl.TabPages[1];
                pictRestore.Visible = false;
                splitContainer2.Panel2Collapsed = false;
                pnl_VersionHistory.Visible = false;
                panelRestoreProg.Visible = true;
                splitContainer2.IsSplitterFixed = true;
                lblRestoreProg.ForeColor = Color.Black;
                lblRestFilePath.ForeColor = Color.Black;
                lblProgPercRest.ForeColor = Color.Black;
                chkRestAutoPause.ForeColor = Color.Black;
                lblRestTimeElapsed.ForeColor = Color.Black;
                lblRestTimeLeft.ForeColor = Color.Black;
                panelRestoreProg.Dock = DockStyle.Fill;
                panelRestoreProg.Left = 0;
                panelRestoreProg.Top = 0;
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                Write_Trace("pic_ShowRestPrgs1_Click :  " + ex.Message);
            }

        }

        private void button1_Click_1(object sender, EventArgs e)
        {
            // Sets the backup running flag and shows the small backup strip directly, the same
            // state the tab change handler reads.
            bBackupIsRunning = true;
            pnl_BkpMainUI_Progress.Visible = true;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Sets the restore running flag and shows the small restore strip directly, the same
            // state the tab change handler reads.
            bRestoreIsRunning = true;
            pnl_MainUI_ProgRest.Visible = true;
        }

        /// <summary>
        /// Method to show login form when ever needed
        /// </summary>
        public void ShowLoginScreen(string strWinType, string encSet)
        {
            try
            {
                // Returns at once when the login form is already visible, so repeated calls never
                // re-initialise it while shown.
                if (frmLogin.Visible)
                {
                    return;
                }

                // A disposed form can't be shown again in WinForms, so it is replaced by a new
                // Login instance.
                if (frmLogin.IsDisposed)
                {
                    frmLogin = new Login();
                }

                // During installation with no logged-in user, the backup demo image is shown as
                // well.
                if(!UserDetails.GetUserDetailsObj().bLogedin && bIsInstallation)
                {
                    ShowHideVisualImg(true, "backup", false);
                }

                // Panel settings for strWinType and encSet are applied before the form is
                // positioned and shown.
                frmLogin.InitialPanelSettings(strWinType, encSet);
                
                LoginLocation(frmLogin);
                frmLogin.Show();
                frmLogin.Activate();
            }
            catch (Exception ex)
            {
                // Errors here are logged through a fresh Util built from GlobalOperation paths,
                // with the full exception text.
                GlobalOperation objGlobalOpr = new GlobalOperation();
                Util objUtil = new Util(objGlobalOpr.sLogPath, objGlobalOpr.sEXEPath);
                objUtil.Write_Trace("Error in ShowLoginScreen. Reason: " + ex.ToString());
                objUtil = null;
            }
        }

        public void LoginLocation(System.Windows.Forms.Form frmLogin)
		{
			try
			{
				// The login form stays a window of its own here (SetParent has no effect off
				// Windows), so the arrow's place is taken to the screen through this form; the popup
				// is then placed so its right edge sits 80 pixels past the arrow's right edge, 11
				// pixels below the arrow.
				Point sender1 = this.PointToScreen(pic_UsernameDownArrow.Location);
				// Example: arrow at screen point (900, 40), 16 by 16, and a login form 300 wide
				// gives X = 900 + 16 - 300 + 80 = 696 and Y = 40 + 16 + 11 = 67.
				frmLogin.Location = new Point((sender1.X + pic_UsernameDownArrow.Width) - frmLogin.Width + 80, sender1.Y + pic_UsernameDownArrow.Height + 11);
			}
            catch (Exception ex)
            {
                Write_Trace("LoginLocation :  " + ex.Message);
            }
        }

        private void lbl_Quota_Click(object sender, EventArgs e)
        {
            // Clicking the quota label or the quota bar requests the quota with the flag set to
            // true.
            CalculateQuota(true);
        }

        /// <summary>
        /// Get Folder Size - Button Event in Context Menu
        /// </summary>

        private void mnu_GetFolderSize_Click(object sender, EventArgs e)
        {
            BaseItem baseTag = (BaseItem)_treeView_Remote.SelectedNode.Tag;

            try
            {
                // GlobalAppTerminate-style files are not involved here; GetSize_term.txt is
                // written with "0" before every size request, including ones then refused for
                // reindexing.
                WriteTerminateFile("GetSize_term.txt", "0");
                if (baseTag != null)
                {
                    EVSGetFolderSize evsGetFolderSize;
                    // The two roots map to "/", and any other node passes its ItemPath unchanged.
                    if (baseTag.ItemPath == "My Account" || baseTag.ItemPath == "My Device")
                    {
                        evsGetFolderSize = new EVSGetFolderSize("/", objGlobal);
                    }
                    else
                    {
                        evsGetFolderSize = new EVSGetFolderSize(baseTag.ItemPath, objGlobal);
                    }

                    // The reindexing check comes after the object is built, so a refusal only
                    // shows the message and starts nothing.
                    if (m_OperComplete.IsReindexingComplete)
                    {
                        evsGetFolderSize.cont_GetFolderSize(true);
                    }
                    else
                    {
                        MessageBoxForm messageBoxForm = new MessageBoxForm();
                        messageBoxForm.SetMessage("Unable to proceed as database reindexing is underway.", "ok");
                        messageBoxForm.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                Write_Trace("mnu_GetFolderSize_Click :  " + ex.Message);
            }
        }

  

        #region Restore Trash

        private void Restore_Trash_Click(object sender, EventArgs e)
        {

            // Trash and search restores both start through StartRestore(true).
            StartRestore(true);
        }

        #endregion Restore Trash

        #region Restore Search

        private void Restore_Search_Click(object sender, EventArgs e)
        {
            StartRestore(true);
        }

        /// <summary>
        /// Builds the restore list and writes it to RestoresetData.txt in the user's IBCOMMON
        /// folder, returning true only when an entry was written. Checked versions take precedence
        /// over checked search results; with neither, false is returned and the file is left alone.
        /// </summary>
        private bool WriteDataToRestoreFile()
        {
            string sTempItemPath = "";
            StringBuilder sBuild = new StringBuilder();

            GlobalOperation objGlobalOpr = new GlobalOperation();
            Util objUtil = new Util(objGlobalOpr.sAppPath, objGlobalOpr.sEXEPath);

            try
            {
                if (IsVersionChecked)
                {
                    // The versions checked in the open version list are restored instead: the
                    // file's path with the engine's version marker and the version's number.
                    foreach (ListViewItem item in listview_VersionHistory.m_ListViewControl.CheckedItems)
                    {
                        sTempItemPath = "\u0008" + m_VersionFileName + "_IBVER" + item.Text + ":" + objUtil.GetProperBytes(item.SubItems[1].Text);
                        sBuild.Append(sTempItemPath);
                    }
                }
                else if (listView_Search.m_ListViewControl.CheckedItems.Count > 0)
                {
                    // The processing indicator is switched on only for search results, while the
                    // finally block switches it off on every path.
                    ShowProcessing(true, "Initiating Restore");

                    for (int itemCount = 0; itemCount < listView_Search.m_ListViewControl.CheckedItems.Count; itemCount++)
                    {
						// The size column differs by IDRIVEAPPLICATION: column 2 for value 1,
						// column 1 for values 2 and 3.
						if (UserDetails.IDRIVEAPPLICATION == 1)
						{
							sTempItemPath = "\u0008" + listView_Search.m_ListViewControl.CheckedItems[itemCount].Text + ":" + objUtil.GetProperBytes(listView_Search.m_ListViewControl.CheckedItems[itemCount].SubItems[2].Text);
						}
						else if ((UserDetails.IDRIVEAPPLICATION == 2) || (UserDetails.IDRIVEAPPLICATION == 3))
						{
							sTempItemPath = "\u0008" + listView_Search.m_ListViewControl.CheckedItems[itemCount].Text + ":" + objUtil.GetProperBytes(listView_Search.m_ListViewControl.CheckedItems[itemCount].SubItems[1].Text);
						}
						sBuild.Append(sTempItemPath);

                        // DoEvents runs on items 0, 10, 20 and so on, so the window keeps
                        // processing messages during long lists.
                        if (itemCount % 10 == 0)
                        {
                            System.Windows.Forms.Application.DoEvents();
                        }
                    }

                }
                else
                {
                    return false;
                }

                // sTempItemPath holds the last entry built, so it is empty only when no checked
                // item produced one, e.g. version mode with nothing checked returns false.
                if (sTempItemPath != "")
                {
                    // The user folder is created when missing and an older list deleted, then the
                    // whole list is written as UTF-16 (Encoding.Unicode).
                    if (!Directory.Exists(objGlobalOpr.sAppPath + "\\IBCOMMON\\" + objGlobalOpr.sUsername))
                    {
                        Directory.CreateDirectory(objGlobalOpr.sAppPath + "\\IBCOMMON\\" + objGlobalOpr.sUsername);
                    }

                    if (File.Exists(objGlobalOpr.sAppPath + "\\IBCOMMON\\" + objGlobalOpr.sUsername + "\\RestoresetData.txt"))
                    {
                        File.Delete(objGlobalOpr.sAppPath + "\\IBCOMMON\\" + objGlobalOpr.sUsername + "\\RestoresetData.txt");
                    }

                    File.WriteAllText(objGlobalOpr.sAppPath + "\\IBCOMMON\\" + objGlobalOpr.sUsername + "\\RestoresetData.txt", sBuild.ToString(), Encoding.Unicode);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                // Any failure, including file I/O, is reported as false with no trace.
                return false;
            }
            finally
            {
                ShowProcessing(false, "Initiating Restore");
            }

        }
        #endregion Restore Search

        private void CalculateQuota()
        {
            // This overload passes false and lets exceptions propagate; the bool overload below
            // wraps the same call and swallows every error.
            EVSGetQuota evsGetQuota = new EVSGetQuota();
            evsGetQuota.cont_GetQuota(false);
        }

        /// <summary>
        /// Function to get the quota of the account
        /// </summary>
        private void CalculateQuota(bool bQuotaFrom)
        {
            try
            {
                EVSGetQuota evsGetQuota = new EVSGetQuota();
                evsGetQuota.cont_GetQuota(bQuotaFrom);
            }
            catch
            {

            }
        }

        private void prgs_Quota_Click(object sender, EventArgs e)
        {
            CalculateQuota(true);
        }

        private void ResetSearchPages()
        {
            try
            {
                // Resets paging for a new search: counters to their start values, next enabled,
                // previous disabled, result cache cleared, and the page and reference lists each
                // restarted with the single entry "0".
                SearchTotalCount = "of  many";
                SearchStartCount = "1";
                SearchEndCount = "0";
                pictSearchNext.Enabled = true;
                pictSearchPrev.Enabled = false;
                listView_Search.Search_Cache.Clear();
                SearchPages = new List<string>() { "0" };
                SearchRefIds = new List<string>() { "0" };
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                Write_Trace("ResetSearchPages :  " + ex.Message);
            }
        }

        private void lbl_Quota_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the quota label right-aligned against the upgrade panel as its text width
            // changes.
            lbl_Quota.Left = pnl_Upgrade.Left - lbl_Quota.Width;
        }

        private void lbl_UserName_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the user name right-aligned 2 pixels left of the dropdown arrow, then sets
            // lbl_Maximize's width to the name's left minus 5 and its height to the name's bottom
            // minus 3.
            lbl_UserName.Left = pic_UsernameDownArrow.Location.X - 2 - lbl_UserName.Width;

            lbl_Maximize.Width = lbl_UserName.Left - 5;
            lbl_Maximize.Height = lbl_UserName.Bottom - 3;
        }

        private void pic_RestoreLocal_MouseDown(object sender, MouseEventArgs e)
        {
            // Shows the pressed image while the button is held; MouseUp restores the normal image.
            pic_RestoreLocal.Image = (Image)Resources.ide_btn_filebrowse_clk; ;
        }

        private void pic_RestoreLocal_MouseUp(object sender, MouseEventArgs e)
        {
            pic_RestoreLocal.Image = (Image)Resources.ide_btn_filebrowse_nor;
        }

        private void pic_RestoreLocal_Click(object sender, EventArgs e)
        {
            // The shared local browser is put into browse mode and shown modally.
            m_LocalBrowser.SetWindowType("browse");
            m_LocalBrowser.ShowDialog();
        }

        /// <summary>
        /// Refresh Local Tree Event - Context Menu
        /// </summary>

        private void mnu_LocalRefresh_Click(object sender, EventArgs e)
        {
            LocalRefreshtree(_treeView_Local); 
        }

      

        /// <summary>
        /// Reloads the selected local node: exclude list refreshed, cached listings under the node
        /// dropped, children read again, then collapse and expand so the tree redraws them. Nothing
        /// happens with no tree, no selection, or a selection with no parent.
        /// </summary>
        public void LocalRefreshtree(TreeView.Controls.Tree.TreeViewAdv treeView)
        {
            try
            {
                RefreshExcludeList();
                TreeView.Controls.Tree.TreeViewAdv Tree_View = treeView;

                if (Tree_View == null || Tree_View.SelectedNode == null || Tree_View.SelectedNode.Parent == null)
                {
                    return;
                }

                treeView.Cursor = Cursors.WaitCursor;
                // For the "My Local" node the backup set list is cleared and reloaded and traverse
                // runs before the tree itself is refreshed.
                if (Tree_View.SelectedNode.ToString() == "My Local")
                {
                    Sch_LV_bkset.Items.Clear();
                    LoadBackupSet();
                    traverse();
                }
                // Only the "My Local" node is collapsed at this point; other nodes are collapsed
                // after the reload.
                if (Tree_View.SelectedNode.Parent == null || Tree_View.SelectedNode.ToString() == "My Local")
                {
                    Tree_View.SelectedNode.Collapse();
                }

                // Cache keys are prefix-matched against the node text made into a directory
                // prefix: a single letter "C" becomes "C:\", a folder "C:\Data" becomes
                // "C:\Data\", so "C:\Data\A" matches but the sibling "C:\Database" does not. "My
                // Local" clears the whole cache.
                string cachePath = Tree_View.SelectedNode.ToString();
                List<string> removeKeys = new List<string>();

                if (cachePath == "My Local")
                {
                    m_FBLocalModel._cache.Clear();
                }
                else
                {
                    if (cachePath.Length == 1)
                    {
                        cachePath += ":\\";
                    }
                    else if (!Tree_View.SelectedNode.IsLeaf)
                    {
                        cachePath += "\\";
                    }
                    foreach (string key in m_FBLocalModel._cache.Keys)
                    {
                        if (key.StartsWith(cachePath))
                        {
                            removeKeys.Add(key);
                        }
                    }
                    // Keys are collected first and removed in a second loop because the cache
                    // can't be modified while its Keys are enumerated.
                    foreach (string key in removeKeys)
                    {
                        m_FBLocalModel._cache.Remove(key);
                    }
                    // The node's own entry, stored without the added separator, is removed too.
                    if (m_FBLocalModel._cache.ContainsKey(Tree_View.SelectedNode.ToString()))
                    {
                        m_FBLocalModel._cache.Remove(Tree_View.SelectedNode.ToString());
                    }
                }

                // With the cache entries gone, the node's children are read again and the tree
                // redrawn.
                Tree_View.ReadChilds(Tree_View.SelectedNode, true);
                Tree_View.Refresh();

                // "My Local" is expanded and LoadRefPath runs; every node then gets a collapse and
                // expand so the new children are shown.
                if (Tree_View.SelectedNode.ToString() == "My Local")
                {
                    Tree_View.SelectedNode.Expand();
                    LoadRefPath();
                }
                Tree_View.SelectedNode.Collapse();
                Tree_View.SelectedNode.Expand();
            }
            catch (Exception ex)
            {
                Write_Trace("LocalRefreshtree :  " + ex.Message);
            }
            finally
            {
                // The cursor is reset in finally on every exit, including errors.
                treeView.Cursor = Cursors.Arrow;
            }
        }

        public void RefreshTree(TreeView.Controls.Tree.TreeViewAdv treeView)
        {
            try
            {
                // IsAuthlistComplete is cleared while the reload runs and set back on success or
                // error, so a refresh requested during one is ignored. With no selection the first
                // root child is used.
                if (!m_OperComplete.IsAuthlistComplete)
                    return;

                TreeView.Controls.Tree.TreeViewAdv Tree_View = treeView;

                if (treeView.SelectedNode == null)
                    treeView.SelectedNode = treeView.Root.Children[0];

                BaseItem item = (BaseItem)Tree_View.SelectedNode.Tag;

                if (item != null)
                {
                    treeView.Cursor = Cursors.WaitCursor;
                    m_OperComplete.IsAuthlistComplete = false;
                    System.Windows.Forms.Application.DoEvents();
                    if (Tree_View.SelectedNode != null)
                    {
                        // Refreshing a root node unchecks its item before the reload.
                        if (Tree_View.SelectedNode.ToString() == "My Account" || Tree_View.SelectedNode.ToString() == "My Device")
                        {
                            item.IsChecked = System.Windows.Forms.CheckState.Unchecked;
                        }
                        Tree_View.SelectedNode.Collapse();
                    }

                    Tree_View.ReadChilds(Tree_View.SelectedNode, true);

                    // After reloading, the first child, if any, is passed to
                    // TVControl.ParentCheck.
                    if (Tree_View.SelectedNode.Children.Count > 0)
                    {
                        TVControl.ParentCheck(Tree_View.SelectedNode.Children[0]);
                    }

                    System.Windows.Forms.Application.DoEvents();
                    // Collapse then expand redraws the new children, only when the node can
                    // expand.
                    if ((Tree_View.SelectedNode != null) && (treeView.SelectedNode.CanExpand))
                    {
                        Tree_View.SelectedNode.Collapse();
                        Tree_View.SelectedNode.Expand();
                    }
                    treeView.Cursor = Cursors.Arrow;
                }
                // Also runs when the tag was null, leaving the flag true.
                m_OperComplete.IsAuthlistComplete = true;
            }
            catch (Exception ex)
            {
                Write_Trace("mnu_RefreshFolder_Click :  " + ex.Message);
                treeView.Cursor = Cursors.Arrow;
                m_OperComplete.IsAuthlistComplete = true;
            }
        }

        private void Menu_Local_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            BaseItem item = null;
            try
            {
                // No selection cancels the menu opening.
                if (_treeView_Local.SelectedNode != null)
                {
                    item = (BaseItem)_treeView_Local.SelectedNode.Tag;
                }
                else
                {
                    e.Cancel = true;
                    return;
                }

                // Refresh is disabled for files and enabled for folders.
                if (item.IsFile)
                    mnu_LocalRefresh.Enabled = false;
                else
                    mnu_LocalRefresh.Enabled = true;

                // Exclude is offered for everything except "My Local" and single-character paths;
                // its text and icon follow the node's _isExlude flag, and mnu_ExcludeItem_Click
                // compares that exact text to choose between adding and removing.
                if (item.ItemPath != "My Local" && item.ItemPath.Length != 1)
                {
                    if (_treeView_Local.SelectedNode._isExlude)
                    {
                        mnu_ExcludeItem.Text = "Remove this item from exclude";
                        mnu_ExcludeItem.Image =Resources.ide_context_removexclude.ToBitmap();
                    }
                    else
                    {
                        mnu_ExcludeItem.Text = "Exclude this item from backup";
                        mnu_ExcludeItem.Image = Resources.ide_context_exclude.ToBitmap();
                    }
                    mnu_ExcludeItem.Enabled = true;
                }
                else
                {
                    mnu_ExcludeItem.Enabled = false;
                }

                // New folder is disabled on "My Local" and on files.
                if (item.ItemPath == "My Local" || item.IsFile)
                {
                    mnu_CreateDir.Enabled = false;
                }
                else
                {
                    mnu_CreateDir.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                Write_Trace("Menu_Local_Opening :  " + ex.Message);
            }

        }

        private void mnu_ExcludeItem_Click(object sender, EventArgs e)
        {
            GlobalOperation objGlobalOpr = new GlobalOperation();
            Util objUtil = new Util(objGlobalOpr.sLogPath, objGlobalOpr.sEXEPath);
            try
            {
                if (_treeView_Local.SelectedNode == null) return;

                BaseItem item = (BaseItem)_treeView_Local.SelectedNode.Tag;
                if (item != null)
                {
                    // The action is chosen by comparing the menu item's text set in
                    // Menu_Local_Opening; changing the wording in one place needs the same change
                    // in the other.
                    if (mnu_ExcludeItem.Text == "Exclude this item from backup")
                    {
                        _treeView_Local.SelectedNode._isExlude = true;
                        // The node flag is set first, then the item's string form is added to the
                        // exclude list under "file" or "folder".
                        if (item.IsFile)
                        {
                            AddItemExcludeList("file", item.ToString());
                        }
                        else
                        {
                            AddItemExcludeList("folder", item.ToString());
                        }
                    }
                    else
                    {
                        _treeView_Local.SelectedNode._isExlude = false;
                        // Removal passes the whole item to RemoveExcludedItem.
                        RemoveExcludedItem(item);
                    }

                    // The tree is redrawn so the changed exclude flag is reflected.
                    _treeView_Local.SelectedNode.Tree.Refresh();
                }
                else
                {
                    return;
                }

            }
            catch (Exception ex)
            {
                Write_Trace("mnu_ExcludeItem_Click :  " + ex.Message);
            }
        }

        /// <summary>
        /// Rewrites one exclude list without lines matching strItemToRemove: "file" uses
        /// ExcludeFileFullpath.txt, "folder" uses ExcludeOption.txt, and any other kind returns at
        /// once. Kind matching ignores case and surrounding spaces.
        /// </summary>
        public void RemoveItemExcludeList(string strFileOrFolder, string strItemToRemove)
        {
            List<string> excludeList = new List<string>();
            GlobalOperation objGlobalOpr = new GlobalOperation();
            Util objUtil = new Util(objGlobalOpr.sLogPath, objGlobalOpr.sEXEPath);
            string sData = "";
            string sExcludeFile = "";
            try
            {
                if (strFileOrFolder.Trim().ToLower() == "file")
                {
                    sExcludeFile = "ExcludeFileFullpath.txt";
                }
                else if (strFileOrFolder.Trim().ToLower() == "folder")
                {
                    sExcludeFile = "ExcludeOption.txt";
                }
                else
                {
                    return;
                }

                objUtil.Read_File(objGlobalOpr.sAppPath + "IBCOMMON\\", sExcludeFile, ref sData);

                // When the read returns no data nothing is rewritten.
                if (sData != "")
                {
                    char[] splitChars = { '\r', '\n' };
                    // Lines are split on CR and LF with empty pieces dropped, so CRLF and a lone
                    // CR both end a line.
                    string[] arrExcludeList = sData.Split(splitChars, StringSplitOptions.RemoveEmptyEntries);
                   
                    foreach (string line in arrExcludeList)
                    {
                        // Each line is trimmed and its last character dropped before a
                        // culture-sensitive CompareTo, so a stored line is the item followed by
                        // one trailing character; kept lines are written back whole. Example:
                        // "C:\Temp" plus one trailing character is removed when strItemToRemove is
                        // "C:\Temp".
                        string strEXLTemp = line.Trim();
                        strEXLTemp = strEXLTemp.Remove(strEXLTemp.Length - 1, 1);

                        if (strEXLTemp.CompareTo(strItemToRemove) != 0)
                            excludeList.Add(line);

                    }

                    // The file is deleted and rebuilt by appending each kept line followed by
                    // "\r", written as UTF-16.
                    File.Delete(objGlobalOpr.sAppPath + "IBCOMMON\\"+sExcludeFile);

                    foreach (var line in excludeList)
                    {
                        objUtil.WriteFile_Append(objGlobalOpr.sAppPath + "IBCOMMON\\", sExcludeFile, line + "\r", Encoding.Unicode);
                    }

                }
            }
            catch (Exception ex)
            {
                Write_Trace("Error in function - RemoveItemExcludeList:  " + ex.Message);
            }

        }
       }

}
