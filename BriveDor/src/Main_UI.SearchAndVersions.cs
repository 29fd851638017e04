using System;
using System.Drawing;
using System.Windows.Forms;
using obrovex;

namespace BriveDor
{
    public partial class Main_UI : Form
    {
        #region Search pages

        /// <summary>
        /// The "of ..." text of the page bar: "of  many" until the last page has been read, then
        /// the number of results.
        /// </summary>
        public string SearchTotalCount
        {
            get { return lbl_SrchPgNo3.Text; }
            set { lbl_SrchPgNo3.Text = value; }
        }

        /// <summary>
        /// The number of the first row of the page shown.
        /// </summary>
        public string SearchStartCount
        {
            get { return lbl_SrchPgNo1.Text; }
            set { lbl_SrchPgNo1.Text = value; }
        }

        /// <summary>
        /// The number of the last row of the page shown.
        /// </summary>
        public string SearchEndCount
        {
            get { return lbl_SrchPgNo2.Text; }
            set { lbl_SrchPgNo2.Text = value; }
        }

        /// <summary>
        /// Called by Search after a page read forward: the page shown starts after the rows
        /// counted so far (Search then adds 1 to the start), and the next page starts after the
        /// reference id of its last row. SearchRefIds holds the start of each page read, the last
        /// entry being the start of the next one.
        /// </summary>
        public void SetSearchPageValues(string start, string end, string refid)
        {
            try
            {
                SearchStartCount = SearchEndCount;
                SearchEndCount = (Convert.ToInt32(SearchEndCount) + Convert.ToInt32(end)).ToString();
                SearchPages.Add(start);
                SearchRefIds.Add(refid);
                pictSearchPrev.Enabled = SearchRefIds.Count > 2;
                pictSearchNext.Enabled = SearchTotalCount == "of  many";
                lblNoItems.Visible = SearchEndCount == "0";
                pnl_SearchPage.Visible = SearchEndCount != "0";
                pnl_SearchPage.BringToFront();
            }
            catch (Exception ex)
            {
                Write_Trace("SetSearchPageValues: " + ex.Message);
            }
        }

        /// <summary>
        /// The reference id the page shown was read from, so that it can be read again.
        /// </summary>
        public string GetRefID()
        {
            return SearchRefIds.Count > 1 ? SearchRefIds[SearchRefIds.Count - 2] : "0";
        }

        private void pictSearchNext_Click(object sender, EventArgs e)
        {
            try
            {
                Search objSearch = new Search(SearchBar.m_RoundTextbox.Text, m_SreachPath, SearchRefIds[SearchRefIds.Count - 1], ref listView_Search, 1, IsTrashSearch, objGlobal);
                objSearch.cont_Search();
            }
            catch (Exception ex)
            {
                Write_Trace("pictSearchNext_Click: " + ex.Message);
            }
        }

        /// <summary>
        /// The page shown is dropped from the list, so the one before it becomes the last read.
        /// </summary>
        private void pictSearchPrev_Click(object sender, EventArgs e)
        {
            try
            {
                if (SearchRefIds.Count <= 2 || !m_OperComplete.IsSearchComplete)
                    return;
                SearchRefIds.RemoveAt(SearchRefIds.Count - 1);
                SearchPages.RemoveAt(SearchPages.Count - 1);
                Search objSearch = new Search(SearchBar.m_RoundTextbox.Text, m_SreachPath, SearchRefIds[SearchRefIds.Count - 2], ref listView_Search, 0, IsTrashSearch, objGlobal);
                objSearch.cont_Search();
                pictSearchPrev.Enabled = SearchRefIds.Count > 2;
                pictSearchNext.Enabled = true;
            }
            catch (Exception ex)
            {
                Write_Trace("pictSearchPrev_Click: " + ex.Message);
            }
        }

        /// <summary>
        /// Puts the edition's hint ("Search your device") into the empty search box, in grey; the
        /// first key typed clears it.
        /// </summary>
        public void UpdateSearchBarText(string strText)
        {
            try
            {
                SearchBar.SearchText = strText;
                SearchBar.m_RoundTextbox.ForeColor = Color.Gray;
            }
            catch (Exception ex)
            {
                Write_Trace("UpdateSearchBarText: " + ex.Message);
            }
        }

        #endregion Search pages

        /// <summary>
        /// Leaves the search results for the remote tree, on the page the search was started
        /// from; the tree is read again if items were deleted or moved meanwhile.
        /// </summary>
        private void pic_Back_Click(object sender, EventArgs e)
        {
            try
            {
                IsSearchWindow = false;
                IsTrashSearch = false;
                CloseVersionHistory();
                pnl_SearchIcons.Visible = false;
                pnl_TrashIcons.Visible = false;
                pnl_SearchPage.Visible = false;
                lblSearchPath.Visible = false;
                lblNoItems.Hide();
                pic_Back.Visible = false;
                listView_Search.Visible = false;
                TreeView_Remote.Visible = true;
                pictRestore.Visible = true;
                if (ResourceDictionary.Resources.GetResource("UpdateSearchBarText").Length > 0)
                {
                    UpdateSearchBarText(ResourceDictionary.Resources.GetResource("UpdateSearchBarText"));
                }
                if (m_LastTabIndex >= 0)
                {
                    tab_MainTabCntrl.SelectedIndex = m_LastTabIndex;
                }
                ShowTabHeader();
                if (m_bRefreshRemoteTree)
                {
                    pictureBox1111_Click(sender, e);
                }
            }
            catch (Exception ex)
            {
                Write_Trace("pic_Back_Click: " + ex.Message);
            }
        }

        /// <summary>
        /// The blue strip above the pages, outside the search results: the caption of the page,
        /// archive cleanup on the backup page, and on the restore page the icons of the remote
        /// tree (refresh and delete for the editions that back up to a drive).
        /// </summary>
        private void ShowTabHeader()
        {
            if (IsSearchWindow)
                return;
            lbl_Header.Text = tab_MainTabCntrl.SelectedTab.Text;
            pnl_Sync.Visible = tab_MainTabCntrl.SelectedTab == Backuptabpage;
            bool bShow = tab_MainTabCntrl.SelectedTab == Restoretabpage;
            if (UserDetails.IDRIVEAPPLICATION == 2 || UserDetails.IDRIVEAPPLICATION == 3)
                pnl_RestorePortable.Visible = bShow;
            else
                pnl_RestoreIcons.Visible = bShow;
        }

        /// <summary>
        /// Mono gives a text box in a menu no KeyPress for Enter, only its KeyUp: there the Enter
        /// that renames or searches in a folder is passed on as its KeyPress.
        /// </summary>
        private void MenuTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter || Type.GetType("Mono.Runtime") == null)
                return;
            if (sender == mnu_RenameTextbox || sender == mnu_RenameTextbox.TextBox)
                mnu_RenameTextbox_KeyPress(sender, new KeyPressEventArgs('\r'));
            else
                mnu_SearchTextBox_KeyPress(sender, new KeyPressEventArgs('\r'));
        }

        /// <summary>
        /// Shows "No files / folders selected" under the list for a moment.
        /// </summary>
        public void ShowNotSelected()
        {
            try
            {
                lbl_NotSelected.Left = (Restoretabpage.Width - lbl_NotSelected.Width) / 2;
                lbl_NotSelected.Show();
                lbl_NotSelected.BringToFront();
                timer_Message.Stop();
                timer_Message.Start();
            }
            catch (Exception ex)
            {
                Write_Trace("ShowNotSelected: " + ex.Message);
            }
        }

        private void timer_Message_Tick(object sender, EventArgs e)
        {
            timer_Message.Stop();
            lbl_NotSelected.Hide();
        }

        #region Version history

        /// <summary>
        /// Opens the version list beside the tree or the search results, headed by the name of the
        /// file (m_VersionFileName, its remote path).
        /// </summary>
        public void ShowVersionHistory()
        {
            try
            {
                splitContainer2.Panel2Collapsed = false;
                lblVersionFileName.Text = m_VersionFileName.Substring(m_VersionFileName.LastIndexOf('/') + 1);
                pnl_VersionHistory.Show();
                pnl_VersionHistory.BringToFront();
                lblVersionFileName.Show();
                pict_CloseVerHistory.Show();
            }
            catch (Exception ex)
            {
                Write_Trace("ShowVersionHistory: " + ex.Message);
            }
        }

        /// <summary>
        /// Version history of the file selected in the remote tree.
        /// </summary>
        private void mnu_Version_Click(object sender, EventArgs e)
        {
            try
            {
                BaseItem baseTag = (BaseItem)_treeView_Remote.SelectedNode.Tag;
                if (baseTag != null && baseTag.IsFile)
                {
                    GetVersionHistory("/" + baseTag.ItemPath.Replace('\\', '/').Trim('/'));
                }
            }
            catch (Exception ex)
            {
                Write_Trace("mnu_Version_Click: " + ex.Message);
            }
        }

        /// <summary>
        /// Version history of the file selected in the search results.
        /// </summary>
        private void mnuSearchVersion_Click(object sender, EventArgs e)
        {
            try
            {
                if (listView_Search.m_ListViewControl.SelectedItems.Count > 0)
                {
                    GetVersionHistory(listView_Search.m_ListViewControl.SelectedItems[0].Text);
                }
            }
            catch (Exception ex)
            {
                Write_Trace("mnuSearchVersion_Click: " + ex.Message);
            }
        }

        /// <summary>
        /// True while the version list is open with versions checked: a restore then takes them.
        /// </summary>
        private bool IsVersionChecked
        {
            get { return pnl_VersionHistory.Visible && listview_VersionHistory.m_ListViewControl.CheckedItems.Count > 0; }
        }

        private void GetVersionHistory(string strPath)
        {
            m_VersionFileName = strPath;
            VersionHistory objVersion = new VersionHistory(ref listview_VersionHistory, pnl_VersionHistory, strPath, objGlobal);
            objVersion.cont_VersisonHistory();
        }

        #endregion Version history

        /// <summary>
        /// Deletes the files checked in the search results.
        /// </summary>
        private void pictureBox15_Click(object sender, EventArgs e)
        {
            try
            {
                EVSDelete objEVSDelete = new EVSDelete(ref listView_Search, false, objGlobal);
                objEVSDelete.cont_Delete();
            }
            catch (Exception ex)
            {
                Write_Trace("pictureBox15_Click: " + ex.Message);
            }
        }

        /// <summary>
        /// No share request is known to this code (no engine operation or server call carries
        /// one), and the editions this window runs turn sharing off (PictSearchShareVisible,
        /// MenuSearchShareVisible): the menu item only leaves a trace line.
        /// </summary>
        public void ShareFilesFolders(string strFrom)
        {
            Write_Trace("ShareFilesFolders: " + strFrom);
        }
    }
}
