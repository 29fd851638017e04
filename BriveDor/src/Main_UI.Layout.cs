/*
 * Lays out and drives a borderless main window: header labels and toolbar panels are moved onto
 * the blue strip, re-anchored when the form resizes, and the restore tab is switched into a search
 * or trash view. Form1_Load runs the startup sequence: paths, saved size, the window hook, drive
 * choice for applications 2 and 3, then AutoLogin, which either fills and submits the login form
 * or shows the login screen. Form1_Resize sizes the tab control first, then the strip, then places
 * panels against the strip's new width, so that order matters. Shared flags such as
 * m_WindowMaximized and IsTrashSearch change what the hit-test, drag and search handlers do. Most
 * methods catch exceptions and write the message through Write_Trace rather than letting it
 * escape.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Threading;
using System.Net.Sockets;
using obrovex;
using System.IO;
using System.Runtime.InteropServices;


using ListViewControl;
using System.Runtime.CompilerServices;

namespace BriveDor
{
    public partial class Main_UI : Form
    {
        /// <summary>
        /// Moves the header labels and right-side panels from the form onto lbl_BlueStrip. Each
        /// right panel is anchored from the strip's right edge: with a strip 800 wide and
        /// pnl_RestoreIcons 120 wide, X = 800 - (120 + 20) = 660.
        /// </summary>
        private void AlignMainUIComponents()
        {
            try
            {
                
                // Set the Blue belt strip to parent so that we will move this around when we drag it around
                this.lbl_BlueStrip.Parent = this;
                // Child controls drawn on the strip show through to it because of the transparent
                // background.
                this.lbl_BlueStrip.BackColor = Color.Transparent;

                Point devLoc = new Point();
                // Header - ( Backup, Restore, About us etc "Backup" label")
                devLoc = this.PointToScreen(this.lbl_Header.Location);
                // The screen conversion uses the form while the label still belongs to it; if
                // Parent changed first, Location would already be read against the strip and the
                // label would jump.
                devLoc = this.lbl_BlueStrip.PointToClient(devLoc);
                this.lbl_Header.Parent = this.lbl_BlueStrip;
                this.lbl_Header.Location = new Point(devLoc.X + 10, devLoc.Y);

                // Search Path label - Search path.

                devLoc = this.PointToScreen(this.lblSearchPath.Location);
                devLoc = this.lbl_BlueStrip.PointToClient(devLoc);
                this.lblSearchPath.Parent = this.lbl_BlueStrip;
                this.lblSearchPath.Location = new Point(devLoc.X + 10, devLoc.Y);

                // Filter... Filter in portable log window.

                devLoc = this.PointToScreen(this.lbl_LogFilter.Location);
                devLoc = this.lbl_BlueStrip.PointToClient(devLoc);
                this.lbl_LogFilter.Parent = this.lbl_BlueStrip;
                this.lbl_LogFilter.Location = new Point(devLoc.X, devLoc.Y);

                // Sync window - In backup window when selecting "folders to backup" button.
                this.pnl_Sync.Parent = this.lbl_BlueStrip;
                // Unlike the icon panels below, pnl_Sync also leaves room for the help picture's
                // width.
                this.pnl_Sync.Location = new Point(this.lbl_BlueStrip.Width - (this.pnl_Sync.Width + 15) - this.pictHelp.Width, 5);

                // For applications 2 and 3 the portable restore panel is placed on the strip. Both
                // restore panels are then left hidden until a view makes one visible.
                if (UserDetails.IDRIVEAPPLICATION == 2 || UserDetails.IDRIVEAPPLICATION == 3)
                {
                    this.pnl_RestorePortable.Show();
                    this.pnl_RestorePortable.Parent = this.lbl_BlueStrip;
                    this.pnl_RestorePortable.Location = new Point(this.lbl_BlueStrip.Width - (this.pnl_RestorePortable.Width + 20), 7);

                    this.pnl_RestoreIcons.Hide();
                    this.pnl_RestorePortable.Hide();
                }

                // The restore, search and trash icon panels use the same right-anchored formula at
                // Y = 3, so they overlap and the view methods show only one of them at a time.
                this.pnl_RestoreIcons.Parent = this.lbl_BlueStrip;
                this.pnl_RestoreIcons.Location = new Point(this.lbl_BlueStrip.Width - (this.pnl_RestoreIcons.Width + 20), 3);

                this.pnl_SearchIcons.Parent = this.lbl_BlueStrip;
                this.pnl_SearchIcons.Location = new Point(this.lbl_BlueStrip.Width - (this.pnl_SearchIcons.Width + 20), 3);

                this.pnl_TrashIcons.Parent = this.lbl_BlueStrip;
                this.pnl_TrashIcons.Location = new Point(this.lbl_BlueStrip.Width - (this.pnl_TrashIcons.Width + 20), 3);

                pnl_Help.Parent = lbl_BlueStrip;
                // The help panel sits closest to the right edge, with a 5 px margin.
                pnl_Help.Location = new Point(this.lbl_BlueStrip.Width - (pnl_Help.Width + 5), 8);
               
            }
            catch (Exception ex)
            {
                this.Write_Trace("AlignMainUIComponents: " + ex.Message);
            }
        }

        
        /// <summary>
        /// While no user is logged in, the keystroke is swallowed by setting Handled. Otherwise a
        /// placeholder is cleared on the first key, and Enter with non-empty text starts a search
        /// or trash search unless reindexing is running.
        /// </summary>
        private void SearchBar_txt_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (UserDetails.GetUserDetailsObj().bLogedin == false)
                {
                    e.Handled = true;
                    return;
                }
                    
                // Placeholders are matched by exact text, so these strings must match whatever
                // text is shown in the box.
                if (SearchBar.SearchText == "Search your account" || SearchBar.SearchText == "Search trash" || SearchBar.SearchText == "Search your device")
                {
                    SearchBar.SearchText = "";
                }
                SearchBar.m_RoundTextbox.ForeColor = Color.Black;

                // '\r' is the Enter key. An empty box never starts a search.
                if (e.KeyChar == '\r' && SearchBar.m_RoundTextbox.Text != "")
                {
                    // Reindexing blocks searching; the else branch shows a modal dialog instead.
                    if (m_OperComplete.IsReindexingComplete)
                    {
                        listView_Search.m_ListViewControl.Items.Clear();
                        if (UserDetails.IDRIVEAPPLICATION == 1)//online
                        {
                            this.lblSearchPath.Text = "[Search Location: /My Account ]";
                        }
                        else if (UserDetails.IDRIVEAPPLICATION == 2 || UserDetails.IDRIVEAPPLICATION == 3)//personal & paid portable
                        {
                            // Portable applications show the portable path followed directly by
                            // the username.
                            this.lblSearchPath.Text = "[Location: " + GetPortablePath() + UserDetails.GetUserDetailsObj().sUsername + "]";
                        }

                        // Every search started from the bar begins at the root "/".
                        m_SreachPath = "/";
                        

                        // IsTrashSearch picks both the view setup and the boolean passed to
                        // Search. The view is prepared first, so the list is cleared and visible
                        // before results fill it.
                        if (IsTrashSearch == false)
                        {
                            UpdateSearchWindow();
                            // listView_Search is passed by reference, and the Search operation
                            // writes its results into that control.
                            Search Op = new Search(SearchBar.m_RoundTextbox.Text, "/", "0", ref listView_Search, 1, false,objGlobal);
                            Op.cont_Search();
                        }
                        else//trash
                        {
                            UpdateTrashWindow();
                            Search Op = new Search(SearchBar.m_RoundTextbox.Text, "/", "0", ref listView_Search, 1, true, objGlobal);
                            Op.cont_Search();
                        }
                    }
                    else//reindexing
                    {
                        MessageBoxForm objMsgBox = new MessageBoxForm();
                        objMsgBox.SetMessage("Unable to proceed as database reindexing is underway.", "ok");
                        objMsgBox.ShowDialog();                        
                    }
                }
            }
            catch (Exception ex)
            {
                this.Write_Trace("SearchBar_txt_KeyPress: " + ex.Message);
            }
        }
        /// <summary>
        /// Clicking on a placeholder puts the caret at the start of the box. Any open disconnect
        /// form is closed on every click.
        /// </summary>
        private void m_RoundTextbox_Click(object sender, EventArgs e)
        {
            try
            {
                if (SearchBar.m_RoundTextbox.Text == "Search your account" || SearchBar.m_RoundTextbox.Text == "Search trash" || SearchBar.m_RoundTextbox.Text == "Search your device")
                {
                    SearchBar.m_RoundTextbox.SelectionStart = 0;
                }
                CloseDisconnectForm();
            }
            catch (Exception ex)
            {
                this.Write_Trace("m_RoundTextbox_Click: " + ex.Message);
            }
        }
        private void m_RoundTextbox_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
            // A right click clears the whole box, user text included, and resets the color to
            // black.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                 SearchBar.m_RoundTextbox.Text = "";
                 SearchBar.m_RoundTextbox.ForeColor = Color.Black;
            }
            }
            catch(Exception ex)
            {
                this.Write_Trace("m_RoundTextbox_MouseDown: "+ex.Message);
            }

        }
        private void m_RoundTextbox_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Ctrl+A selects the whole search text.
                if (e.Control && e.KeyCode == Keys.A)
                {
                    SearchBar.m_RoundTextbox.SelectAll();
                }
            }
            catch (Exception ex)
            {
                this.Write_Trace("m_RoundTextbox_KeyDown: " + ex.Message);
            }
        }
        /// <summary>
        /// Turns the restore tab into the search results view. The current tab index is saved
        /// before the switch, and pending messages are processed before the tab changes.
        /// </summary>
        private void UpdateSearchWindow()
        {
            try
            {
            IsSearchWindow = true;
            m_LastTabIndex = this.tab_MainTabCntrl.SelectedIndex;
            Application.DoEvents();
            tab_MainTabCntrl.SelectedTab = Restoretabpage;
            // The leading spaces leave room for pic_Back, which is placed at X = 10 on the same
            // strip below.
            lbl_Header.Text = "           Search";
            pic_RefreshTooltip.Hide();
            // The search path label is placed 10 px right of the header and 2 px lower.
            lblSearchPath.Left = lbl_Header.Left + lbl_Header.Width + 10;
            lblSearchPath.Top = lbl_Header.Top + 2;
            pnl_SearchIcons.Visible = true;
            lblSearchPath.Visible = true;
            pic_Back.Visible = true;
            pnl_Sync.Visible = false;
            pnl_RestorePortable.Visible = false;
            pnl_RestoreIcons.Visible = false;
            mnuSearchShare.Visible = true;
            TreeView_Remote.Visible = false;
            listView_Search.Visible = true;
            pnl_SearchPage.Top = listView_Search.Bottom + 5;
            // The page panel is right-aligned 10 px inside the tab page: with a 900-wide page and
            // a 200-wide panel, Left = 690. Its Top is overwritten further down.
            pnl_SearchPage.Left = tab_MainTabCntrl.SelectedTab.Width - pnl_SearchPage.Width - 10;

            // Adding the list to Panel1 removes it from any earlier parent, and it is then pinned
            // to the panel's top-left corner.
            splitContainer2.Panel1.Controls.Add(listView_Search);
            listView_Search.Left = 0;
            listView_Search.Top = 0;

            //For adding header view            
            pictRestore.Visible = false;
            pic_Back.Parent = this.lbl_BlueStrip;
            Point devLoc = new Point();
            devLoc = this.PointToScreen(this.pic_Back.Location);
            devLoc = this.lbl_BlueStrip.PointToClient(devLoc);
            pic_Back.Location = new Point(10, lbl_Header.Top);
            // Brought to the front so the back arrow draws over the header label that shares the
            // strip.
            pic_Back.BringToFront();
            listView_Search.m_ListViewControl.Items.Clear();
            pnl_SearchPage.Hide();

            // The final Top lines up with the restore destination panel, replacing the value set
            // below the list view earlier.
            pnl_SearchPage.Location = new Point(pnl_SearchPage.Left, pnl_RestoreDestSelect.Top);
            ResetSearchPages();
            lblNoItems.Hide();
            lbl_VisualHelp.Hide();
            CloseDisconnectForm();
    }
            catch (Exception ex)
            {
                this.Write_Trace("UpdateSearchWindow: " + ex.Message);
            }
        }
        /// <summary>
        /// Same setup as the search view, with these differences: IsTrashSearch is set true, the
        /// trash icons are shown, and the search icons and page panel are hidden. It does not call
        /// DoEvents before switching tabs.
        /// </summary>
        private void UpdateTrashWindow()
        {
            try
            {
                IsSearchWindow = true;
                m_LastTabIndex = this.tab_MainTabCntrl.SelectedIndex;
                pic_RefreshTooltip.Hide();
                IsTrashSearch = true;
                tab_MainTabCntrl.SelectedTab = Restoretabpage;
                lbl_Header.Text = "           Trash";
                pnl_SearchIcons.Visible = false;
                pnl_SearchPage.Visible = false;
                mnuSearchShare.Visible = false;
                pic_Back.Visible = true;
                pnl_Sync.Visible = false;
                pnl_RestorePortable.Visible = false;
                pnl_RestoreIcons.Visible = false;
                pnl_TrashIcons.Visible = true;
                TreeView_Remote.Visible = false;
                listView_Search.Visible = true;
                pnl_SearchPage.Top = pnl_RestoreDestSelect.Top;
                pnl_SearchPage.Left = tab_MainTabCntrl.SelectedTab.Width - pnl_SearchPage.Width - 10;
                //For adding header view            
                pictRestore.Visible = false;                
                pic_Back.Parent = this.lbl_BlueStrip;
                pic_Back.Location = new Point(10, lbl_Header.Top);
                pic_Back.BringToFront();
                listView_Search.m_ListViewControl.Items.Clear();

                splitContainer2.Panel1.Controls.Add(listView_Search);
                listView_Search.Left = 0;
                listView_Search.Top = 0;
                ResetSearchPages();
                lblNoItems.Hide();
                lbl_VisualHelp.Hide();
                CloseDisconnectForm();
            }
            catch (Exception ex)
            {
                this.Write_Trace("UpdateTrashWindow: " + ex.Message);
            }
            
        }
        /// <summary>
        /// Skips custom handling while maximized. For message 132 it sorts the cursor into 8-px
        /// border zones and returns a code for each zone without calling base. Corners are tested
        /// before edges, so a point in both zones gets the corner code. Example with a client area
        /// of 800x600: (795, 597) is at least 792 and at least 592, so the result is 17.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            try
            {
                if (m_WindowMaximized)
                {
                    base.WndProc(ref m);
                    return;
                }
                if (m.Msg == 132)
                {
                    // LParam carries two 16-bit screen coordinates: X in the low word and Y in the
                    // high word. The short casts sign-extend them, so positions left of or above
                    // the primary screen stay negative. For example, 0x0064FFF6 gives X = -10 and
                    // Y = 100.
                    Point point1 = new Point((short)(((int)((long)m.LParam)) & 65535), (short)(((int)((long)m.LParam)) >> 16));
                    // The zones are measured in client coordinates, so the screen point is
                    // converted first.
                    point1 = this.PointToClient(point1);
                    if (((point1.X >= (this.ClientSize.Width - 8)) && (point1.Y >= (this.ClientSize.Height - 8))))
                    {
                        m.Result = (IntPtr)17;
                        return;
                    }
                    if (((point1.X >= (this.ClientSize.Width - 8)) && (point1.Y <= 8)))
                    {
                        m.Result = (IntPtr)14;
                        return;
                    }
                    if (((point1.X <= 8) && (point1.Y <= 8)))
                    {
                        m.Result = (IntPtr)13;
                        return;
                    }
                    if (((point1.X <= 8) && (point1.Y >= (this.ClientSize.Height - 8))))
                    {
                        m.Result = (IntPtr)16;
                        return;
                    }
                    if ((point1.X >= (this.ClientSize.Width - 8)))
                    {
                        m.Result = (IntPtr)11;
                        return;
                    }
                    if ((point1.X <= 8))
                    {
                        m.Result = (IntPtr)10;
                        return;
                    }
                    if ((point1.Y <= 8))
                    {
                        m.Result = (IntPtr)12;
                        return;
                    }
                    if ((point1.Y >= (this.ClientSize.Height - 8)))
                    {
                        m.Result = (IntPtr)15;
                        return;
                    }
                }
                else
                    if (m.Msg == WM_SCH)
                    {
                        // WM_SCH selects tab index 2 and then still falls through to the default
                        // handling.
                        tab_MainTabCntrl.SelectedIndex = 2;
                    }

                // Messages not answered above reach the default procedure, including message 132
                // when the cursor is inside the interior.
                base.WndProc(ref m);
            }
            catch (Exception ex)
            {
                this.Write_Trace("WndProc: " + ex.Message);
            }
       }
        private void Form1_MouseDown(object sender, MouseEventArgs e)
        {
            // Any balloon tooltips are cleared on every mouse press on the form.
            this.toolTipBalloon.RemoveAll();
            FormMouseDown(e);
        }

        private void FormMouseDown(MouseEventArgs e)
        {
            // Stores the left-button press position in form coordinates, only when not maximized.
            // This part runs outside the try block.
            if (!m_WindowMaximized)
            {
                if (e.Button == MouseButtons.Left)
                {
                    m_iWindowPosX = e.X;
                    m_iWindowPosY = e.Y;
                }
            }

            try
            {
                if (frmLogin.Visible == true)
            {
                // Only the "disconnect" variant of the login form is hidden, matched
                // case-insensitively; other login windows stay open.
                if (frmLogin.g_strWindowType.ToLower()  == "disconnect")
                    frmLogin.Hide();
            }
            }
            catch (Exception ex)
            {
                this.Write_Trace("FormMouseDown: " + ex.Message);
            }
        }

        /// <summary>
        /// Recomputes the layout from the form size. Example: a form 1000 wide with the tab control
        /// at X = 200 gives a tab width of 795 and a strip width of 795 - 193 = 602. The strip must
        /// be resized before the panels, because they are anchored to its width minus the help
        /// picture's width.
        /// </summary>
        private void Form1_Resize(object sender, EventArgs e)
        {
            try
            {
            tab_MainTabCntrl.Width = this.Width - tab_MainTabCntrl.Location.X - 5;
            tab_MainTabCntrl.Height = this.Height - tab_MainTabCntrl.Location.Y - 15;

            MoveTopRightPanel();

            lbl_BlueStrip.Width = tab_MainTabCntrl.Width - 193;
            lbl_BlueStrip.Invalidate();

            lbl_TabControlPatch.Size = new Size(lbl_BlueStrip.Width - 8, 5);

            SearchBar.Location = new Point(lbl_BlueStrip.Left + 5, 38);

            pnl_NextSchTime.Location = new Point(0, this.Height - 100);
            pnl_SchBackup.Location = new Point(0, this.Height - 100);
 
            // The top is set from the progress panel's top plus 10 plus this panel's own height:
            // with 400 and 30 that gives 440.
            pnl_MainUI_ProgRest.Top = pnl_BkpMainUI_Progress.Top + 10 + pnl_MainUI_ProgRest.Height;




            //Sync window - In backup window when selecting "folders to backup" button.
            pnl_Sync.Location = new Point(lbl_BlueStrip.Width - (pnl_Sync.Width + 15) - this.pictHelp.Width, 5);
            // On resize, the restore icon panel is moved only for application 1 and the portable
            // panel only for 2 and 3. Both formulas also subtract pictHelp.Width, which
            // AlignMainUIComponents does not.
            if (UserDetails.IDRIVEAPPLICATION == 1)
            {
                pnl_RestoreIcons.Location = new Point(lbl_BlueStrip.Width - (pnl_RestoreIcons.Width + 20) - this.pictHelp.Width, 3);

            }

            if (UserDetails.IDRIVEAPPLICATION == 2)
            {
                pnl_RestorePortable.Location = new Point(lbl_BlueStrip.Width - (pnl_RestorePortable.Width + 20) - this.pictHelp.Width, 7);
                
            }
            else if (UserDetails.IDRIVEAPPLICATION == 3)
            {
                pnl_RestorePortable.Location = new Point(lbl_BlueStrip.Width - (pnl_RestorePortable.Width + 20) - this.pictHelp.Width, 7);

            }

            pnl_SearchIcons.Location = new Point(lbl_BlueStrip.Width - (pnl_SearchIcons.Width + 20) - this.pictHelp.Width, 3);
            pnl_TrashIcons.Location = new Point(lbl_BlueStrip.Width - (pnl_TrashIcons.Width + 20) - this.pictHelp.Width, 3);

            SchPanelResize();
            pnl_SearchPage.Left = tab_MainTabCntrl.SelectedTab.Width - pnl_SearchPage.Width - 10;

            // frmLogin is checked for null here. A visible login form is re-placed, and the
            // disconnect variant is hidden.
            if (frmLogin != null)
                if (frmLogin.Visible == true)
                {
                    LoginLocation(frmLogin);
                    if (frmLogin.g_strWindowType.ToLower() == "disconnect")
                        frmLogin.Hide();
                }
            lbl_Maximize.Width = lbl_UserName.Left - 5;
            lbl_Maximize.Height = lbl_UserName.Bottom - 3;
            AlignBkpSetWMlblCenter();
            pnl_RestoreDestSelect.Location = new Point(7, pictBackupNow.Top + 5);
            txtbox_RestoreDestination.Width = pictRestore.Left - pnl_RestoreDestSelect.Left - lbl_RestoreLocation.Width - 100;
            pic_RestoreLocal.Location = new Point(txtbox_RestoreDestination.Right + 5, pic_RestoreLocal.Top);
           // With a tab width of 795, header width 180 and Left 10: 795 - 180 - 20 - 95 = 500.
           schControl.Width = tab_MainTabCntrl.Width - tab_MainTabCntrl.HeaderWidth -
                    schControl.Left * 2-95;
           pnl_SearchPage.Top = pnl_RestoreDestSelect.Top;
            pnl_SearchPage.Left = tab_MainTabCntrl.SelectedTab.Width - pnl_SearchPage.Width - 10;
            AlignRstDestinationPnl();

            // The drive selector sits 50 px left of the backup button in portable applications.
            // The refresh tooltip follows whichever restore panel that application uses.
            if (UserDetails.IDRIVEAPPLICATION == 2 || UserDetails.IDRIVEAPPLICATION == 3)
            {
                pnl_SelectDrive.Location = new Point(pictBackupNow.Left - pnl_SelectDrive.Width - 50, pictBackupNow.Top - 2);
                pic_RefreshTooltip.Location = new Point(pnl_RestorePortable.Left + 10, lbl_BlueStrip.Bottom + 30);
            }
            else if (UserDetails.IDRIVEAPPLICATION == 1)
            {
                pic_RefreshTooltip.Location = new Point(pnl_RestoreIcons.Left + 10, lbl_BlueStrip.Bottom + 30);
            }
            
            HideMPCTextBox();


            // Processes queued messages, such as the repaints caused by the moves above, before
            // returning. Nested handlers may run here.
            Application.DoEvents();

            }

            catch (Exception ex)
            {
                this.Write_Trace("Form1_Resize: " + ex.Message);
            }

       }

        /// <summary>
        /// Centers the watermark inside Sch_LV_bkset, its parent, using integer halves: a width of
        /// 401 and a label of 151 give 200 - 75 = 125.
        /// </summary>
        private void AlignBkpSetWMlblCenter()
        {
            try
            {
                int bkpsetWth = Sch_LV_bkset.Width / 2;
                int wmlblWth = lbl_WaterMarkBkpset.Width / 2;
                lbl_WaterMarkBkpset.Left = bkpsetWth - wmlblWth;
            }
            catch (Exception ex)
            {
                this.Write_Trace("AlignBkpSetWMlblCenter: " + ex.Message);
            }
            
        }

        private void SchPanelResize()
        {
        }

        /// <summary>
        /// Places the top-right controls as a chain, each relative to the one before. With the form
        /// 1000 wide and the panel 150: panel X = 844, arrow X = 1000 - (156 + 20) = 824, and a
        /// username label 100 wide gets X = 724, so its right edge meets the arrow.
        /// </summary>
        private void MoveTopRightPanel()
        {
            try
            {
            //For panel top right
            pnl_TopRight.Location = new Point(this.Width - (pnl_TopRight.Width + 6), 5);
            int diffX = this.Width - pnl_TopRight.Location.X;
            pic_UsernameDownArrow.Location = new Point(this.Width - (diffX + 20), 14);
            int diffUn = this.Width - pic_UsernameDownArrow.Location.X;
            lbl_UserName.Location = new Point(this.Width - (diffUn + lbl_UserName.Width), lbl_UserName.Location.Y);

            //For "Storage Upgrade" panel top right
            pnl_Upgrade.Location = new Point(this.Width - (pnl_Upgrade.Width + 6), pnl_TopRight.Bottom + 15);
            if (UserDetails.IDRIVEAPPLICATION == 2 || UserDetails.IDRIVEAPPLICATION == 3)
            {
                pic_BriveDorOnlineBackup.Location = new Point(this.Width - (pic_BriveDorOnlineBackup.Width + 10), pnl_TopRight.Bottom + 20);
                // In portable applications the storage text is placed 20 px left of the online
                // backup picture and 6 px lower.
                lblStorageSpace.Location = new Point(pic_BriveDorOnlineBackup.Left - lblStorageSpace.Width - 20, pic_BriveDorOnlineBackup.Top + 6);
            }
            int difff = this.Width - pnl_Upgrade.Left;
            // The quota label's right edge is aligned with the upgrade panel's left edge.
            lbl_Quota.Location = new Point(this.Width - (difff + lbl_Quota.Width), lbl_Quota.Location.Y);


            //For the top line at the end of panel top right
            pic_TopSeparator.Location = new Point(this.Width - pic_TopSeparator.Width, pnl_TopRight.Bottom + 6);
            }
            catch (Exception ex)
            {
                this.Write_Trace("MoveTopRightPanel: " + ex.Message);
            }

        }
		
		/// <summary>
		/// Only assigns PVT_KEY. Form1_Load calls this first.
		/// </summary>
		private void InitializeAppPaths()
        {
            PVT_KEY = "YOUR_PRIVATE_KEY";
        }
        /// <summary>
        /// StatusKey "1" enables the saved login. The email, the username and a password file named
        /// after the trimmed username are then read. The check below reads lbl_UserName.Text as it
        /// stands before being set from the profile; if it or the password is empty, a default
        /// backup set is created and loaded and the login screen is shown.
        /// </summary>
        private void AutoLogin(Util objUtil, GlobalOperation GlobalOp)
        {
            string sStatus = "";
            string sEmailId = "";
            string sUsername = "";
            string sPassword = "";

            try
            {
                // Every profile value in this method comes from the same settings file and section
                // under the log path, with only the key changing.
                objUtil.ReadUserProfile(GlobalOp.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, IBACKUPIDRIVE, "StatusKey", ref sStatus);
                
                if (sStatus == "1")
                {
                    sEmailId = "";
                    objUtil.ReadUserProfile(GlobalOp.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, IBACKUPIDRIVE, "EmailUserName", ref sEmailId);

                    sUsername = "";
                    objUtil.ReadUserProfile(GlobalOp.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, IBACKUPIDRIVE, "UserName", ref sUsername);

                 
                        if (sUsername != "")
                        {
                            sPassword = "";

                            // For the username " bob " the file read is "<log
                            // path><IBCOMMON>\bob\bob.txt", and its contents go through
                            // DecryptPwd.
                            objUtil.Read_File(GlobalOp.sLogPath + IBCOMMON + "\\" + sUsername.Trim() + "\\", sUsername.Trim() + ".txt", ref sPassword);                            
                            sPassword = objUtil.DecryptPwd(sPassword);        
                        }
                

                    if (lbl_UserName.Text.Trim() == "" || sPassword == "")
                    {
                        lbl_UserName.Text = "Login to your account";
                        CreateDefaultBackupset();
                        LoadBackupSet();
                        traverse();
                        ShowLoginScreen("Login", "");
                        return;
                    }

                    UserDetails.GetUserDetailsObj().sUsername = sUsername;
                    UserDetails.GetUserDetailsObj().sPassword = sPassword;

                    // The label shows the email when one is saved, otherwise the username. That
                    // label text is what goes to the login form.
                    if (sEmailId.Trim() != "")
                        lbl_UserName.Text = sEmailId;
                    else
                        lbl_UserName.Text = sUsername;

                    if (lbl_UserName.Text.Trim() != "" && sPassword != "")
                    {
                        frmLogin.setLoginDetails(lbl_UserName.Text, sPassword,true, true);
                        // Login is submitted right away with the filled details.
                        frmLogin.Login_Click();
                    }
                }

                else
                {
                    // When the status is not "1", only the login screen is shown; no backup set is
                    // created or loaded.
                    lbl_UserName.Text = "Login to your account";

                    ShowLoginScreen("Login", "");
                    return;
                }
            }
            catch
            {
                // On any exception the special-folder default backup set is created instead of the
                // plain default, then loaded, and the login screen is shown.
                lbl_UserName.Text = "Login to your account";

                CreateDefaultBackupsetforsplfolder();
                
                LoadBackupSet();
                traverse();
                ShowLoginScreen("Login", "");
            }
        }
        /// <summary>
        /// Startup order: the paths and saved size come first, then the hook, the drive choice,
        /// auto-login and the remaining layout. A second GlobalOperation is created after
        /// AutoLogin, and the later reads use that new instance.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            try
            {
                GlobalOperation GlobalOp = new GlobalOperation();
                InitializeAppPaths();
                
            //Loading sizes positions

                LoadFormSizePosition();

                Util objUtil = new Util(GlobalOp.sLogPath, GlobalOp.sEXEPath);

                EnableControls(false);

                //For panel top right
                lbl_UserName.Left = pic_UsernameDownArrow.Location.X - 2 - lbl_UserName.Width;
                lbl_Quota.Left = pnl_Upgrade.Left - lbl_Quota.Width;
                // Sync window - In backup window when selecting "Setup Backup" button.
                this.pnl_Sync.Parent = this.lbl_BlueStrip;

                

                //control for server Mouse down, restoer panel event               
                newWndProc = new Win32WndProc(fWindowProc);
                // newWndProc is assigned just before pHook is called.
                pHook();

                //For restore tab
                txtbox_RestoreDestination.Width = Restoretabpage.Width - pictRestore.Width - pnl_RestoreDestSelect.Left - lbl_RestoreLocation.Width - pic_RestoreLocal.Width - 100; ;
                pic_RestoreLocal.Location = new Point(txtbox_RestoreDestination.Right + 5, pic_RestoreLocal.Top);

                // In portable applications the saved drive letter is reused only if the combo
                // lists it and its root can be accessed. Otherwise the drive of the executable is
                // used: "F:\App\x.exe" gives "F". Any other failure selects the first entry. The
                // chosen text is written back to the profile.
                if (UserDetails.IDRIVEAPPLICATION == 2 || UserDetails.IDRIVEAPPLICATION == 3)
                {
                    pic_StopOperartion.Hide();
                     AddDrivestocombobox();
                    if (cmbbox_PortableDrive.Items.Count > 0)
                    {
                        string PortedDrive = "";

                        objUtil.ReadUserProfile(GlobalOp.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, IBACKUPIDRIVE, "PortableDrive", ref PortedDrive);

                        try
                        {
                            if(PortedDrive !="")
                            {
                                // Only the first character of the saved value is kept, so "E:\"
                                // becomes "E".
                                PortedDrive = PortedDrive[0].ToString();
                                if (cmbbox_PortableDrive.Items.Contains(PortedDrive))
                                {
                                    try
                                    {
                                        // Used as an access probe: it throws when the drive root
                                        // can't be read, which triggers the fallback below.
                                        Directory.GetAccessControl(PortedDrive + ":\\");
                                        cmbbox_PortableDrive.Text = PortedDrive;
                                    }
                                    catch
                                    {
                                        cmbbox_PortableDrive.Text = Path.GetPathRoot(GlobalOp.sEXEPath)[0].ToString();
                                    }
                                }
                                else
                                {
                                    string strAppPath = Path.GetPathRoot(GlobalOp.sEXEPath);                                    
                                    cmbbox_PortableDrive.Text = strAppPath[0].ToString();
                                }
                            }
                            else
                            {
                                cmbbox_PortableDrive.Text = Path.GetPathRoot(GlobalOp.sEXEPath)[0].ToString();
                            }
                        }
                        catch
                        {
                            cmbbox_PortableDrive.SelectedIndex = 0;
                        }

                        objUtil.WriteUserProfile(GlobalOp.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, IBACKUPIDRIVE, "PortableDrive", cmbbox_PortableDrive.Text);
                    }
                    pnl_SelectDrive.Location = new Point(pictBackupNow.Left - pnl_SelectDrive.Width - 50, pictBackupNow.Top - 2);

                }


                AutoLogin(objUtil, GlobalOp);
                IsShowUpgrade();

                // The percentage text is roughly centered: for a bar 200 wide, X = 100 - 12 = 88.
                prgs_Quota.ProgressTextLocation = new Point(((prgs_Quota.Width) / 2) - 12, 2);

                GlobalOp = new GlobalOperation();

                FilterLogFiles.SelectedIndex = 0;
                string strrestoreLoc = "";
                    // A saved restore destination wins; an empty file result falls back to My
                    // Documents.
                    objUtil.Read_File(GlobalOp.sAppPath + IBCOMMON + "\\", "RestoreDestination.txt", ref strrestoreLoc);
                if (strrestoreLoc != "")
                    txtbox_RestoreDestination.Text = strrestoreLoc;
                else
                    txtbox_RestoreDestination.Text = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);;

                 schControl.Width = tab_MainTabCntrl.Width - tab_MainTabCntrl.HeaderWidth -
                    schControl.Left * 2-95;

                pnl_RestoreDestSelect.Location = new Point(7, pictBackupNow.Top + 5);
                lbl_WaterMarkBkpset.Parent = Sch_LV_bkset;
                //For setting version from user properties:
                  if (ResourceDictionary.Resources.GetResource("Version").Length > 0)
                    lbl_Version.Text = "Version  " + ResourceDictionary.Resources.GetResource("Version");

                  if (UserDetails.IDRIVEAPPLICATION != 1)
                  {
                      DisplayMPCname();
                  }
                  //For pre-login window, notify the calling application
                  int iWinPID = 0;
                  // A nonzero handle means the window with that title exists, and it is told the
                  // main window finished loading.
                  iWinPID = FindWindow(null, UserDetails.strPrefWindow);
                  if (iWinPID != 0)
                  {
                      SendMessage((IntPtr)iWinPID, WM_MAINUI_LOADCOMPLETE, 0, 0);
                  }
                  if (GlobalOp.sUsername != "")
                  {
                      GetPortableQuato();
                  }
                  string sReadRestTempLogPath = "";
                  objUtil.ReadUserProfile(GlobalOp.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, IBACKUPIDRIVE, "RESTORELOC", ref sReadRestTempLogPath);

                    // RESTORELOC "1" or empty hides the restore location; any other value shows
                    // it. ShowHideRestoreLoc applies the flag.
                    if (sReadRestTempLogPath.Trim() == "1" || sReadRestTempLogPath.Trim()=="")
                    {
                        bShowRestoreLoc = false;
                    }
                    else
                        bShowRestoreLoc = true;
                    ShowHideRestoreLoc();
            
                  Application.DoEvents();


                  
            }
            catch (Exception ex)
            {
                this.Write_Trace("Form1_Load: " + ex.Message);
            }

        }

       
        /// <summary>
        /// Paints a vertical gradient over the client area, then a 1-px gray border along the
        /// form's edges. The gradient is skipped for an empty client area, because
        /// LinearGradientBrush rejects zero-size rectangles.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            try
            {
            Rectangle backgroundRect = new Rectangle(0, 0, this.ClientSize.Width,
                                           this.ClientSize.Height);

            Rectangle borderRect = new Rectangle(0, this.Height - 1, this.Width, 1);
            Rectangle borderRectLeft = new Rectangle(0, 0, 1, this.Height);
            Rectangle borderRectTop = new Rectangle(0, 0, this.Width, 1);
            Rectangle borderRectRight = new Rectangle(this.Width - 1, 0, 1, this.Height);

            LinearGradientBrush backgroundBrush;

            if (backgroundRect.Width > 0 && backgroundRect.Height > 0)
            {
                backgroundBrush = new LinearGradientBrush(backgroundRect,
                    Color.FromArgb(255, 251, 253, 254),   // Light Blue
                    Color.FromArgb(255, 210, 226, 238),   // Darker Blue
               LinearGradientMode.Vertical);
                e.Graphics.FillRectangle(backgroundBrush, backgroundRect);
            }

            // border rectangel color
            SolidBrush borderColor = new SolidBrush(Color.FromArgb(255, 144, 144, 144));
            e.Graphics.FillRectangle(borderColor, borderRect);
            e.Graphics.FillRectangle(borderColor, borderRectLeft);
            e.Graphics.FillRectangle(borderColor, borderRectTop);
            e.Graphics.FillRectangle(borderColor, borderRectRight);

            //Image in bottom right corner to show main ui resizable.
            if (!m_WindowMaximized)
            {
                // The grip image is drawn only when not maximized, with its bottom-right corner at
                // the form's bottom-right corner.
                e.Graphics.DrawImage(BriveDor.Properties.Resources.ide_main_dragresize, this.Width - BriveDor.Properties.Resources.ide_main_dragresize.Width, this.Height - BriveDor.Properties.Resources.ide_main_dragresize.Height, BriveDor.Properties.Resources.ide_main_dragresize.Width, BriveDor.Properties.Resources.ide_main_dragresize.Height);
            }
            }
            catch (Exception ex)
            {
                this.Write_Trace("OnPaintBackground: " + ex.Message);
            }
        }

        /// <summary>
        /// A move changes the cursor while bMoveFlag is set, and the tab control is repainted.
        /// </summary>
        private void Form1_Move(object sender, EventArgs e)
        {
            FormMove();
        }

        private void FormMove()
        {
            try
            {
                if (bMoveFlag)
                {
                    Cursor = Cursors.SizeAll;
                }

                tab_MainTabCntrl.Invalidate();
            }
            catch (Exception ex)
            {
                this.Write_Trace("FormMove: " + ex.Message);
            }
        }

        /// <summary>
        /// Draws the logo at (50, 10) at its natural size. The control-button image's X comes from
        /// the form's Location plus its width: with Location.X 100, width 1000 and an image 90
        /// wide, X = 1100 - 140 = 960.
        /// </summary>
        private void DrawImages(Graphics g)
        {
            try
            {
                g.DrawImage(m_BriveDorLogo, 50, 10, m_BriveDorLogo.Width, m_BriveDorLogo.Height);
                g.DrawImage(BriveDor.Properties.Resources.ide_MinMaxClose, new Point(Location.X + Width - (BriveDor.Properties.Resources.ide_MinMaxClose.Width + 50), 5));
            }
            catch (Exception ex)
            {
                this.Write_Trace("DrawImages: " + ex.Message);
            }
        }
    }
}
