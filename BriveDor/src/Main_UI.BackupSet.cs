using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using obrovex;
using TreeView.Controls.Tree;

namespace BriveDor
{
    public partial class Main_UI : Form
    {
        #region Backup set

        /// <summary>
        /// Reads the user's BackSetData.txt into the backup set and its list, and clears the
        /// checks of the local tree; traverse() then shows the set in the tree. A drive saved as
        /// "C:\" is read as "C", and a folder gets its "\" mark.
        /// </summary>
        private void LoadBackupSet()
        {
            GlobalOperation objGO = new GlobalOperation();
            Util objUtil = new Util(objGO.sAppPath, objGO.sEXEPath);
            string sData = "";
            try
            {
                bModeLoadBackupSet = true;
                RefreshExcludeList();
                TVControl.EnumBkupSet.Clear();
                TVControl.EnumBkupSetTmp.Clear();
                if (objGO.sUsername != "")
                {
                    objUtil.Read_File(objGO.sAppPath + IBCOMMON + "\\" + objGO.sUsername + "\\", "BackSetData.txt", ref sData);
                }
                foreach (string sItem in sData.Split(new char[] { '\b', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string sEntry = sItem.Trim();
                    if (sEntry.Length == 3 && sEntry.EndsWith(":\\"))
                        sEntry = sEntry.Substring(0, 1);
                    else if (sEntry.Length > 1)
                        sEntry = Directory.Exists(sEntry) ? sEntry.TrimEnd('\\', '/') + "\\" : sEntry;
                    if (sEntry != "" && !TVControl.EnumBkupSet.Contains(sEntry))
                    {
                        TVControl.EnumBkupSet.Add(sEntry);
                        TVControl.EnumBkupSetTmp.Add(sEntry);
                    }
                }
                if (_treeView_Local.Root.Children.Count > 0)
                {
                    ((BaseItem)_treeView_Local.Root.Children[0].Tag).IsChecked = CheckState.Unchecked;
                    TVControl.RefreshColChildChecks(_treeView_Local.Root.Children[0]);
                }
                FillBackupSetList();
            }
            catch (Exception ex)
            {
                Write_Trace("LoadBackupSet: " + ex.Message);
            }
            finally
            {
                bModeLoadBackupSet = false;
            }
        }

        /// <summary>
        /// Lists the backup set: drives first, then folders with their dates, then files with
        /// their sizes and dates.
        /// </summary>
        private void FillBackupSetList()
        {
            GlobalOperation objGO = new GlobalOperation();
            Util objUtil = new Util(objGO.sLogPath, objGO.sEXEPath);
            int nDrives = 0, nFolders = 0;
            Sch_LV_bkset.Items.Clear();
            foreach (string sEntry in TVControl.EnumBkupSet.Distinct().OrderBy(s => s, StringComparer.Ordinal))
            {
                long nSize = 0;
                string sDate = "", sSize = "";
                if (sEntry.Length == 1)
                {
                    ListViewItem item = new ListViewItem(FolderBrowserModel.FolderOf(sEntry), 2);
                    item.SubItems.Add(Getsize(FolderDataItems, sEntry, out sSize) ? FormatSize(sSize) : "");
                    item.SubItems.Add("");
                    Sch_LV_bkset.Items.Insert(nDrives++, item);
                }
                else if (Directory.Exists(sEntry))
                {
                    objUtil.GetFileFolderDetails(false, sEntry, "", out nSize, out sDate);
                    ListViewItem item = new ListViewItem(sEntry, 1);
                    item.SubItems.Add(Getsize(FolderDataItems, sEntry, out sSize) ? FormatSize(sSize) : "");
                    item.SubItems.Add(sDate);
                    Sch_LV_bkset.Items.Insert(nDrives + nFolders++, item);
                }
                else
                {
                    objUtil.GetFileFolderDetails(true, sEntry, "", out nSize, out sDate);
                    ListViewItem item = new ListViewItem(sEntry, 0);
                    item.SubItems.Add(FormatSize(nSize.ToString()));
                    item.SubItems.Add(sDate);
                    Sch_LV_bkset.Items.Add(item);
                }
            }
            if (Sch_LV_bkset.Items.Count == 0)
                lbl_WaterMarkBkpset.Show();
            else
                lbl_WaterMarkBkpset.Hide();
        }

        /// <summary>
        /// The default backup set: the special folders (desktop, documents, music, pictures,
        /// videos, favourites), written only when the signed-in user's set is missing or empty.
        /// </summary>
        private void CreateDefaultBackupsetforsplfolder()
        {
            GlobalOperation objGO = new GlobalOperation();
            Util objUtil = new Util(objGO.sAppPath, objGO.sEXEPath);
            string sData = "";
            try
            {
                if (objGO.sUsername == "")
                    return;
                objUtil.Read_File(objGO.sAppPath + IBCOMMON + "\\" + objGO.sUsername + "\\", "BackSetData.txt", ref sData);
                if (sData.Trim('\b', '\r', '\n', ' ', '\0') != "")
                    return;
                TVControl.EnumBkupSet = TVControl.EnumMyFilesSet.Select(s => s + "\\").ToList();
                TVControl.SaveBackupSet();
            }
            catch (Exception ex)
            {
                Write_Trace("CreateDefaultBackupsetforsplfolder: " + ex.Message);
            }
        }

        private void CreateDefaultBackupset()
        {
            CreateDefaultBackupsetforsplfolder();
        }

        /// <summary>
        /// The reference drive is checked: so are the special folders under "My Local" that lie
        /// on it.
        /// </summary>
        private void checkSpecialfolder(TreeNodeAdv nodeRef)
        {
            try
            {
                foreach (TreeNodeAdv node in TVControl.EnumNodeRefPathSet)
                {
                    if (TreeViewControl.IsUnder(node.ToString(), nodeRef.ToString()))
                    {
                        ((BaseItem)node.Tag).IsChecked = CheckState.Checked;
                        TVControl.RefreshColChildChecks(node);
                    }
                }
                TVControl.ParentCheck(nodeRef);
            }
            catch (Exception ex)
            {
                Write_Trace("checkSpecialfolder: " + ex.Message);
            }
        }

        /// <summary>
        /// The byte count of a folder from the sizes gathered so far; false when it has none.
        /// </summary>
        private bool Getsize(List<FolderSizeList> lstFolders, string sPath, out string sSize)
        {
            sSize = "";
            foreach (FolderSizeList folder in lstFolders)
            {
                if (folder.Folderpath == sPath)
                {
                    sSize = folder.FolderSize.ToString();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Adds dropped files and folders to the backup set.
        /// </summary>
        private void AddToBackupSet(string[] arrPaths)
        {
            if (arrPaths == null || JobProgressCheck(true))
                return;
            foreach (string sPath in arrPaths)
            {
                string sEntry = sPath.Length == 3 && sPath.EndsWith(":\\") ? sPath.Substring(0, 1)
                              : Directory.Exists(sPath) && sPath.Length > 1 ? sPath.TrimEnd('\\', '/') + "\\" : sPath;
                if (!TVControl.EnumBkupSet.Contains(sEntry))
                    TVControl.EnumBkupSet.Add(sEntry);
            }
            TVControl.SaveBackupSet();
            LoadBackupSet();
            traverse();
        }

        #endregion

        #region Exclusions

        /// <summary>
        /// Reads the exclusions the Preferences program keeps (each line a path or name and its
        /// checked flag, "1" or "0"; only checked ones apply): full-path folders
        /// (ExcludeOption.txt) and files (ExcludeFileFullpath.txt), and parts of folder and file
        /// names (ExcludeWldFld.txt, ExcludeWldFile.txt).
        /// </summary>
        private void RefreshExcludeList()
        {
            GlobalOperation objGO = new GlobalOperation();
            Util objUtil = new Util(objGO.sAppPath, objGO.sEXEPath);
            string[] arrFiles = { "ExcludeOption.txt", "ExcludeFileFullpath.txt", "ExcludeWldFld.txt", "ExcludeWldFile.txt" };
            try
            {
                Excludefolderfiles.Clear();
                lstExcludefolderfiles.Clear();
                Excludepartialfolder.Clear();
                Excludepartialfile.Clear();
                for (int i = 0; i < arrFiles.Length; i++)
                {
                    string sData = "";
                    objUtil.Read_File(objGO.sAppPath + IBCOMMON + "\\", arrFiles[i], ref sData);
                    foreach (string sLine in sData.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        if (sLine.Length < 2 || !sLine.EndsWith("1"))
                            continue;
                        string sItem = sLine.Substring(0, sLine.Length - 1);
                        if (i < 2)
                        {
                            sItem = sItem.Length > 1 ? sItem.TrimEnd('\\', '/') : sItem;
                            Excludefolderfiles[sItem] = i == 0 ? "folder" : "file";
                            lstExcludefolderfiles.Add(sItem);
                        }
                        else if (i == 2)
                            Excludepartialfolder.Add(sItem.ToLower());
                        else
                            Excludepartialfile.Add(sItem.ToLower());
                    }
                }
            }
            catch (Exception ex)
            {
                Write_Trace("RefreshExcludeList: " + ex.Message);
            }
        }

        /// <summary>
        /// True when a part of the folder path (for a folder), or the file name (for a file),
        /// holds one of the partial exclusions.
        /// </summary>
        public bool GetExcludepartialitem(bool bFolder, string sPath)
        {
            string[] arrParts = sPath.ToLower().Split('\\', '/');
            if (bFolder)
                return Excludepartialfolder.Any(x => arrParts.Any(p => p.Contains(x)));
            return Excludepartialfile.Any(x => arrParts[arrParts.Length - 1].Contains(x));
        }

        /// <summary>
        /// Excludes a "file" or "folder" from backup, checked, in the file the Preferences program
        /// lists it from; an unchecked line of the same path is replaced.
        /// </summary>
        private void AddItemExcludeList(string strFileOrFolder, string strItem)
        {
            GlobalOperation objGO = new GlobalOperation();
            Util objUtil = new Util(objGO.sAppPath, objGO.sEXEPath);
            try
            {
                RemoveItemExcludeList(strFileOrFolder, strItem);
                objUtil.WriteFile_Append(objGO.sAppPath + "IBCOMMON\\", strFileOrFolder == "file" ? "ExcludeFileFullpath.txt" : "ExcludeOption.txt", strItem + "1\r", Encoding.Unicode);
                RefreshExcludeList();
            }
            catch (Exception ex)
            {
                Write_Trace("AddItemExcludeList: " + ex.Message);
            }
        }

        private void RemoveExcludedItem(BaseItem item)
        {
            RemoveItemExcludeList(item.IsFile ? "file" : "folder", item.ToString());
            RefreshExcludeList();
        }

        #endregion

        #region Tree and backup list handlers

        private void _treeView_MouseClick1(object sender, MouseEventArgs e)
        {
            CloseDisconnectForm();
        }

        /// <summary>
        /// Children just shown take their checks from the parent and the backup set, and their
        /// exclusions; on the remote tree a checked parent checks them.
        /// </summary>
        private void _treeView_Expanded(object sender, TreeViewAdvEventArgs e)
        {
            try
            {
                foreach (TreeNodeAdv child in e.Node.Children)
                {
                    if (sender == _treeView_Remote)
                    {
                        if (((BaseItem)e.Node.Tag).IsChecked == CheckState.Checked)
                            ((BaseItem)child.Tag).IsChecked = CheckState.Checked;
                    }
                    else
                    {
                        TVControl.TraverseColtree(child);
                    }
                }
            }
            catch (Exception ex)
            {
                Write_Trace("_treeView_Expanded: " + ex.Message);
            }
        }

        private void NodeCheck(object sender, TreeNodeAdvMouseEventArgs e)
        {
            this.Refresh();
        }

        private void NodeMouseClick(object sender, TreeNodeAdvMouseEventArgs e)
        {
            if (sender == _treeView_Local)
                ShowHideVisualImg(false, "backup", false);
        }

        private void _treeView_Local_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private void _treeView_Local_DragDrop(object sender, DragEventArgs e)
        {
            AddToBackupSet(e.Data.GetData(DataFormats.FileDrop) as string[]);
        }

        private void Sch_LV_bkset_DragEnter(object sender, DragEventArgs e)
        {
            _treeView_Local_DragEnter(sender, e);
        }

        private void Sch_LV_bkset_DragDrop(object sender, DragEventArgs e)
        {
            AddToBackupSet(e.Data.GetData(DataFormats.FileDrop) as string[]);
        }

        /// <summary>
        /// Delete takes the selected rows out of the backup set.
        /// </summary>
        private void Sch_LV_bkset_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode != Keys.Delete || Sch_LV_bkset.SelectedItems.Count == 0 || JobProgressCheck(true))
                    return;
                foreach (ListViewItem item in Sch_LV_bkset.SelectedItems)
                {
                    string sEntry = item.Text.Length == 3 && item.Text.EndsWith(":\\") ? item.Text.Substring(0, 1) : item.Text;
                    TVControl.EnumBkupSet.Remove(sEntry);
                }
                TVControl.SaveBackupSet();
                LoadBackupSet();
                traverse();
            }
            catch (Exception ex)
            {
                Write_Trace("Sch_LV_bkset_KeyDown: " + ex.Message);
            }
        }

        #endregion

        #region Schedule and portable drive

        /// <summary>
        /// The root of a drive of the portable list: "E" is "E:\"; a mount point ends in "/".
        /// </summary>
        private string DriveRoot(string sDrive)
        {
            string sRoot = FolderBrowserModel.FolderOf(sDrive);
            return sRoot.EndsWith("\\") || sRoot.EndsWith("/") ? sRoot : sRoot + "/";
        }

        #endregion
    }
}
