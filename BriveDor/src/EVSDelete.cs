using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using obrovex;
using TreeView.Controls.Tree;

namespace BriveDor
{
    /// <summary>
    /// Deletes the items checked in the remote tree, or in the search or trash list. The editions
    /// that back up to a drive (2 and 3) delete the stored copies on the drive themselves and take
    /// them out of the drive's index through the delete log; the online edition sends the list to
    /// the engine ("delete", or "dft" to empty them from the trash) and logs its answer.
    /// </summary>
    class EVSDelete
    {
        private Main_UI m_UIForm;
        private TreeViewAdv m_TreeView = null;
        private ListViewControl.ListViewControl listview_Search = null;
        private bool m_bTrash;
        private EVSGlobals objGlobal;
        string sVerificationCheck = "";
        string IBWINIDRIVEINI = "";
        string IBACKUPIDRIVE = "";
        string IBCOMMON = "";

        public EVSDelete(ref TreeViewAdv treeview, EVSGlobals objGlobalParam)
        {
            objGlobal = objGlobalParam;
            m_TreeView = treeview;
            Init();
        }

        public EVSDelete(ref ListViewControl.ListViewControl listview, bool bTrash, EVSGlobals objGlobalParam)
        {
            objGlobal = objGlobalParam;
            listview_Search = listview;
            m_bTrash = bTrash;
            Init();
        }

        private void Init()
        {
            m_UIForm = (Main_UI)Application.OpenForms["Main_UI"];
            IBWINIDRIVEINI = ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI");
            IBACKUPIDRIVE = ResourceDictionary.Resources.GetResource("IBACKUPIDRIVE");
            IBCOMMON = ResourceDictionary.Resources.GetResource("IBCOMMON");
        }

        public void cont_Delete()
        {
            ExecuteThread objExecuteThread = new ExecuteThread();
            GlobalType.SearchMethods obj_SearchMethods = new GlobalType.SearchMethods();
            GlobalType.RenameDetail objRenameDetail = new GlobalType.RenameDetail();
            GlobalOperation obj = new GlobalOperation();
            Util objUtil = new Util(obj.sLogPath, obj.sEXEPath);
            WriteLog objWriteLog = new WriteLog();
            string strDateTime = DateTime.Now.ToString();
            List<TreeNodeAdv> lstNodes = new List<TreeNodeAdv>();
            bool bDeleted = false;

            try
            {
                // Like a move back, a delete waits for the one running and for a reindex.
                if (!Main_UI.m_OperComplete.IsDeleteComplete || !Main_UI.m_OperComplete.IsMTOComplete || !Main_UI.m_OperComplete.IsReindexingComplete)
                    return;

                List<string> lstItems = GetCheckedItems(lstNodes);
                if (lstItems.Count == 0)
                {
                    m_UIForm.ShowNotSelected();
                    return;
                }
                MessageBoxForm msgConfirm = new MessageBoxForm();
                msgConfirm.SetMessage("Are you sure you want to delete the selected file(s) / folder(s)?", "YesNo");
                if (msgConfirm.ShowDialog() != DialogResult.Yes)
                    return;

                Main_UI.m_OperComplete.IsDeleteComplete = false;
                m_UIForm.ShowProcessing(true, "Deleting");
                obj.OpType = m_bTrash ? "dft" : "delete";

                if (UserDetails.IDRIVEAPPLICATION == 2 || UserDetails.IDRIVEAPPLICATION == 3)
                {
                    // Remote paths are the drive's paths below the user's folder.
                    string sUserPath = m_UIForm.GetPortablePath() + obj.sUsername;
                    List<string> lstDeleted = new List<string>();
                    Main_UI.STOP_PORTABLE_DELETE = false;
                    foreach (string sItem in lstItems)
                    {
                        string sLocal = sUserPath + sItem.TrimEnd('/').Replace('/', '\\');
                        if (sItem.EndsWith("/") ? DeleteFolder(sLocal, true, objUtil, false) : DeleteFile(sLocal, objUtil))
                            lstDeleted.Add(sItem);
                    }
                    objWriteLog.WriteDeleteLogForPortable(objUtil, obj, strDateTime, lstDeleted);
                    bDeleted = lstDeleted.Count > 0;
                }
                else
                {
                    obj.sArgsFile = "Delete_Args.txt";
                    obj.sOutputLog = "OutputFile_Delete.txt";
                    obj.sErrorLog = "ErrorFile_Delete.txt";
                    obj.sFilesFrom = "DeleteFile.txt";
                    obj.sTerminateFile = "delete_term.txt";
                    objUtil.WriteintoUTF8file(obj.sAppPath + "\\" + obj.sLocalTemp, obj.sFilesFrom, string.Join(Environment.NewLine, lstItems.ToArray()), true);
                    m_UIForm.WriteTerminateFile(obj.sTerminateFile, "0");
                    if (objExecuteThread.ThreadInterface(obj, obj_SearchMethods, objRenameDetail, ref sVerificationCheck, false) && sVerificationCheck == "")
                    {
                        objWriteLog.OperationWriteLog(objUtil, obj, strDateTime);
                        bDeleted = true;
                    }
                    else if (sVerificationCheck != "")
                    {
                        Write_Trace(sVerificationCheck);
                        if (sVerificationCheck.ToLower() == "encryption verification failed")
                        {
                            ShowKeyScreen(obj, objUtil);
                        }
                    }
                }

                if (bDeleted)
                {
                    UpdateView(lstNodes);
                }
                m_UIForm.ShowProcessing(false, "Deleting");
                Main_UI.m_OperComplete.IsDeleteComplete = true;
            }
            catch (Exception ex)
            {
                Write_Trace("cont_Delete: " + ex.Message);
                m_UIForm.ShowProcessing(false, "Deleting");
                Main_UI.m_OperComplete.IsDeleteComplete = true;
            }
        }

        /// <summary>
        /// The remote paths to delete; folders end in "/". From the tree: every checked node
        /// under the top nodes, without its children, and the children of the half-checked ones.
        /// From a list: the paths checked in its cache, as a move back takes them.
        /// </summary>
        private List<string> GetCheckedItems(List<TreeNodeAdv> lstNodes)
        {
            List<string> lstItems = new List<string>();
            if (m_TreeView == null)
            {
                lstItems.AddRange(listview_Search.Search_Cache.Where(k => k.Value).Select(k => k.Key));
                return lstItems;
            }
            Stack<TreeNodeAdv> nodes = new Stack<TreeNodeAdv>(m_TreeView.Root.Children.SelectMany(n => n.Children));
            while (nodes.Count > 0)
            {
                TreeNodeAdv node = nodes.Pop();
                BaseItem item = (BaseItem)node.Tag;
                if (item.IsChecked == CheckState.Checked)
                {
                    lstNodes.Add(node);
                    lstItems.Add("/" + item.ItemPath.Replace('\\', '/').Trim('/') + (item.IsFile ? "" : "/"));
                }
                else if (item.IsChecked == CheckState.Indeterminate)
                {
                    foreach (TreeNodeAdv child in node.Children)
                        nodes.Push(child);
                }
            }
            return lstItems;
        }

        /// <summary>
        /// The tree reads again the folders that held the deleted nodes; a list loses the deleted
        /// rows, and its page counts follow as after a move back.
        /// </summary>
        private void UpdateView(List<TreeNodeAdv> lstNodes)
        {
            if (m_TreeView != null)
            {
                foreach (TreeNodeAdv parent in lstNodes.Select(n => n.Parent).Distinct().ToList())
                {
                    m_TreeView.SelectedNode = parent;
                    m_UIForm.RefreshTree(m_TreeView);
                }
                return;
            }
            foreach (string path in listview_Search.Search_Cache.Where(k => k.Value).Select(k => k.Key).ToList())
            {
                listview_Search.Search_Cache.Remove(path);
            }
            List<ListViewItem> lstRows = listview_Search.m_ListViewControl.CheckedItems.Cast<ListViewItem>().ToList();
            listview_Search.m_ListViewControl.BeginUpdate();
            foreach (ListViewItem lvItem in lstRows)
            {
                listview_Search.m_ListViewControl.Items.Remove(lvItem);
            }
            listview_Search.m_ListViewControl.EndUpdate();
            listview_Search.ChkSelectAll = false;
            Main_UI.m_bRefreshRemoteTree = true;
            // "of   1236" less 2 rows gives "of   1234".
            m_UIForm.SearchEndCount = (Convert.ToInt32(m_UIForm.SearchEndCount) - lstRows.Count).ToString();
            if (m_UIForm.SearchTotalCount != "of  many")
            {
                m_UIForm.SearchTotalCount = "of   " + (Convert.ToInt32(m_UIForm.SearchTotalCount.Substring(2).Trim()) - lstRows.Count).ToString();
            }
        }

        private bool DeleteFile(string sPath, Util objUtil)
        {
            try
            {
                if (!File.Exists(sPath))
                    return false;
                File.Delete(sPath);
                return true;
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("DeleteFile: " + sPath + ": " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Deletes the files below a folder of the drive, and the folder itself when bDeleteFolder
        /// is set. With bCheckOnly nothing is deleted: the answer is whether the folder holds any
        /// file. A delete stops, answering false, once STOP_PORTABLE_DELETE is set.
        /// </summary>
        public bool DeleteFolder(string sFolderPath, bool bDeleteFolder, Util objUtil, bool bCheckOnly)
        {
            try
            {
                if (!Directory.Exists(sFolderPath))
                    return false;
                if (bCheckOnly)
                    return Directory.GetFiles(sFolderPath, "*", SearchOption.AllDirectories).Length > 0;

                foreach (string sFile in Directory.GetFiles(sFolderPath))
                {
                    if (Main_UI.STOP_PORTABLE_DELETE)
                        return false;
                    File.Delete(sFile);
                }
                foreach (string sFolder in Directory.GetDirectories(sFolderPath))
                {
                    if (!DeleteFolder(sFolder, true, objUtil, false))
                        return false;
                }
                if (bDeleteFolder)
                    Directory.Delete(sFolderPath);
                return true;
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("DeleteFolder: " + sFolderPath + ": " + ex.Message);
                return false;
            }
        }

        private void ShowKeyScreen(GlobalOperation obj, Util objUtil)
        {
            string sStatusKey = "";
            MessageBoxForm objMess = new MessageBoxForm();
            objMess.SetMessage("Unable to continue the operation as the private encryption key verification has failed.", "OK");
            objMess.ShowDialog();
            objUtil.ReadUserProfile(obj.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, IBACKUPIDRIVE, "StatusKey", ref sStatusKey);
            if (sStatusKey == "1" || sStatusKey == "")
                m_UIForm.ShowPrivateKeyScreen(m_UIForm, new Login(), obj.sUsername, obj.sPassword, true);
            else if (sStatusKey == "0")
                m_UIForm.ShowPrivateKeyScreen(m_UIForm, new Login(), obj.sUsername, obj.sPassword, false);
        }

        public void Write_Trace(string str)
        {
            try
            {
                GlobalOperation m_GlobalOp = new GlobalOperation();
                Util objUtil = new Util(m_GlobalOp.sLogPath, m_GlobalOp.sEXEPath);
                objUtil.Write_Trace(str);
            }
            catch { }
        }
    }
}
