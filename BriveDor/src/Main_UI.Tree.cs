/*
 * Keeps the backup set in step with the check boxes of the local tree, and keeps the restore set
 * in step with the check boxes of the remote tree. On the local tree, a Space key release or a
 * mouse press on a node's check box runs one sequence. It refuses blocked selections, adjusts
 * related checks through TVControl, rebuilds TVControl.EnumBkupSet from the tree, redraws
 * Sch_LV_bkset with drives first, folders next and files last, and saves. Both handlers share
 * TVControl's lists (EnumBkupSet, EnumBkupSetTmp, EnumMyFilesSet, EnumNodeRefPathSet) and its
 * nodeRefDrive node. ParentCheck must run before the set is rebuilt, and RefPathUncheck must run
 * while the selection is still set. A mouse press on the remote tree skips the list view and saves
 * a restore set instead.
 */
using System;
using System.IO;
using System.Web;
using System.Resources;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using obrovex;
using TreeView.Controls.Tree;

namespace BriveDor
{
    public partial class Main_UI : System.Windows.Forms.Form
    {
        #region Tree Related
        /// <summary>
        /// Handles Space on any tree except the remote one and repeats the MouseDown check-box path
        /// for the keyboard. It does not filter on the hot control, and it has fewer local catches
        /// than MouseDown. An exception in the folder and file part ends the whole handler at the
        /// outer catch, before SaveBackupSet runs.
        /// </summary>
        private void _treeView_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            TreeView.Controls.Tree.TreeViewAdv _treeView = sender as TreeView.Controls.Tree.TreeViewAdv;
            if (_treeView.Name != "_treeViewRemote" && Convert.ToString(e.KeyCode) == "Space")
            {
                try
                {
                    if (_treeView._hotControl != null)
                        Convert.ToString(_treeView._hotControl);

                    if (_treeView.SelectedNode == null)
                        return;

                    // JobProgressCheck(true) returning true stops the handler before any check
                    // state or set is changed.
                    if (JobProgressCheck(true))
                        return;

                    BaseItem file = (BaseItem)_treeView.SelectedNode.Tag;

                    // RefuseBackupPath unchecks the item and shows its own message when it
                    // refuses, so the handler only needs to return.
                    if (RefuseBackupPath(file))
                        return;

                    // A node whose tag text is "My Local" is never left checked: a check on it is
                    // undone at once and nothing else is rebuilt.
                    if (Convert.ToString(_treeView.SelectedNode.Tag) == "My Local" && file.IsChecked == System.Windows.Forms.CheckState.Checked)
                    {
                        file.IsChecked = System.Windows.Forms.CheckState.Unchecked;
                        return;
                    }

                    this.Refresh();

                    // When the toggled node is nodeRefDrive itself and is now checked, the node is
                    // expanded and then collapsed again, so its state is left as it was before.
                    if (Convert.ToString(_treeView.SelectedNode.Tag) == TVControl.nodeRefDrive.Tag.ToString() && file.IsChecked == System.Windows.Forms.CheckState.Checked)
                    {
                        TreeView.Controls.Tree.TreeNodeAdv tmpNode = TVControl.nodeRefDrive;
                        tmpNode.Expand();
                        tmpNode.Collapse();
                    }

                    // Unchecking a folder drops its entry, written as its text plus a trailing
                    // backslash, from EnumBkupSetTmp. This keeps the temporary set from holding a
                    // path the user just cleared.
                    if (file.IsChecked == CheckState.Unchecked && TVControl.EnumBkupSetTmp.Contains(file.ToString() + "\\"))
                    {
                        TVControl.EnumBkupSetTmp.Remove(file.ToString() + "\\");
                    }

                    for (int al = 0; al < TVControl.EnumMyFilesSet.Count; al++)
                    {
                        string itemPath = file.ItemPath.ToString();
                        if (itemPath.Contains(TVControl.EnumMyFilesSet[al]) && TVControl.EnumMyFilesSet[al].Length > 0)
                        {
                            if (file.IsChecked == CheckState.Unchecked)
                            {
                                string sPath = TVControl.nodeRefDrive.ToString();
                                if (sPath == itemPath.Substring(0, sPath.Length))
                                {
                                    TreeView.Controls.Tree.TreeNodeAdv tmpNode = TVControl.nodeRefDrive;
                                    BaseItem tmpRefItem = (BaseItem)tmpNode.Tag;
                                    tmpRefItem.IsChecked = System.Windows.Forms.CheckState.Indeterminate;
                                }
                            }
                            else
                            {
                                string[] unqbkset = TVControl.EnumBkupSet.Distinct().ToArray();
                                TreeView.Controls.Tree.TreeNodeAdv tmpNode = TVControl.nodeRefDrive;
                            }
                        }
                    }

                    if (file.ToString().Length == 1 && file.IsChecked == System.Windows.Forms.CheckState.Checked && TVControl.EnumMyFilesSet.Count > 0)
                    {
                        for (int k = 0; k < _treeView_Local.Root.Children[0].Children.Count; k++)
                        {
                            TreeView.Controls.Tree.TreeNodeAdv comp_childNode = _treeView_Local.Root.Children[0].Children[k];
                            BaseItem comp_childNodeTag = (BaseItem)comp_childNode.Tag;

                            // The length test keeps the Substring below in range, and it also
                            // skips a child whose text is the drive letter itself.
                            if (comp_childNodeTag.ToString().Length > file.ToString().Length)
                            {
                                string childTagPath = comp_childNodeTag.ToString().Substring(0, file.ToString().Length);

                                if (childTagPath == file.ToString())
                                {
                                    comp_childNodeTag.IsChecked = CheckState.Checked;
                                    TVControl.RefreshColChildChecks(comp_childNode);
                                }
                            }
                        }
                    }

                    // Child checks are only pushed down into a folder whose children are currently
                    // shown, so collapsed or leaf nodes skip this.
                    if (!_treeView.SelectedNode.IsLeaf && _treeView.SelectedNode.IsExpanded)
                    {
                        TVControl.RefreshColChildChecks(_treeView.SelectedNode);
                    }

                    // Builds a path key for the unchecked node. A multi-character text gets a
                    // trailing backslash and a lone drive letter goes through
                    // FolderBrowserModel.FolderOf. With the trailing backslash, "C:\Data\" matches
                    // nodes under C:\Data but not "C:\Database".
                    if (file.IsChecked == System.Windows.Forms.CheckState.Unchecked)
                    {
                        string nodePath = "";

                        if (Convert.ToString(_treeView.SelectedNode).Length > 1)
                        {
                            nodePath = Convert.ToString(_treeView.SelectedNode) + "\\";
                        }
                        else
                        {
                            nodePath = FolderBrowserModel.FolderOf(Convert.ToString(_treeView.SelectedNode));
                        }
                        // Each EnumNodeRefPathSet node whose text contains that key takes the
                        // unchecked state as well, and its own children are refreshed to match.
                        for (int j = 0; j < TVControl.EnumNodeRefPathSet.Count; j++)
                        {
                            if (Convert.ToString(TVControl.EnumNodeRefPathSet[j]).Contains(nodePath))
                            {
                                BaseItem refItem_nodepath = (BaseItem)TVControl.EnumNodeRefPathSet[j].Tag;
                                refItem_nodepath.IsChecked = file.IsChecked;
                                TVControl.RefreshColChildChecks(TVControl.EnumNodeRefPathSet[j]);
                            }
                        }
                    }
                    // Parent check states must be settled from the toggled node upward before the
                    // set is rebuilt, because the rebuild reads check states from the tree.
                    TVControl.ParentCheck(_treeView.SelectedNode);

                    TreeView.Controls.Tree.TreeNodeAdv Refer_parentNode = _treeView.Root.Children[0].Children[0];
                    BaseItem Refer_parentItem = (BaseItem)Refer_parentNode.Tag;

                    // EnumBkupSet is emptied before the traversal, so entries from an earlier pass
                    // do not carry over. The traversal starts from the first node under the root,
                    // and is given the toggled node.
                    TVControl.EnumBkupSet.Clear();
                    TVControl.TraverseColTreeForBkSetSmart(Refer_parentNode, _treeView.SelectedNode);
                    TVControl.ParentCheck(Refer_parentNode);

                    // Distinct keeps the first occurrence of each path and keeps their order, so
                    // repeated entries from the traversal collapse to one.
                    TVControl.EnumBkupSet = TVControl.EnumBkupSet.Distinct().ToList();

                    // When the set holds nodeRefDrive's own text, the entry for each
                    // EnumMyFilesSet folder (its path plus a backslash) is taken out, so those
                    // folders are not listed next to the node that covers them.
                    if (TVControl.EnumBkupSet.Contains(TVControl.nodeRefDrive.ToString()))
                    {
                        foreach (string mFiles in TVControl.EnumMyFilesSet)
                        {
                            if (TVControl.EnumBkupSet.Contains(mFiles + "\\"))
                            {
                                TVControl.EnumBkupSet.Remove(mFiles + "\\");
                            }
                        }
                    }
                    TreeView.Controls.Tree.TreeNodeAdv nd_refPath = TVControl.nodeRefDrive;
                    BaseItem nd_refPathTag = (BaseItem)nd_refPath.Tag;

                    // checkSpecialfolder only runs while nodeRefDrive's item is fully Checked;
                    // Indeterminate or Unchecked skips it.
                    if (nd_refPathTag.IsChecked == System.Windows.Forms.CheckState.Checked)
                    {
                        checkSpecialfolder(nd_refPath);
                    }
                    if (_treeView.Name != "_treeViewRemote")
                    {
                        // The list view and HASH_DUPLICATE are cleared together and refilled from
                        // the rebuilt set, so the view always shows the current set and never an
                        // earlier pass. The Util object is built from GlobalOperation's log and
                        // executable paths and is used to read folder and file dates and sizes.
                        Sch_LV_bkset.Items.Clear();
                        HASH_DUPLICATE.Clear();
                        GlobalOperation objGlb = new GlobalOperation();
                        obrovex.Util objUtil = new obrovex.Util(objGlb.sLogPath, objGlb.sEXEPath);

                        if (TVControl.EnumBkupSet.Count > 0)
                        {
                            // The sorted copy puts a drive letter ahead of the paths that begin
                            // with it. The insertion indexes below then keep drives on top,
                            // folders after them and files at the end. Example: sorted "C",
                            // "C:\A\", "C:\f.txt", "D" ends as C, D, C:\A\, C:\f.txt.
                            string[] unqbkset = TVControl.EnumBkupSet.Distinct().ToArray();
                            string[] unqbkset1 = unqbkset.Distinct().ToArray();
                            Array.Sort(unqbkset1);

                            int filefolderCount = 0;
                            int driveCount = 0;
                            string lstfsize = "";
                            for (long i = 0; i < unqbkset1.Length; i++)
                            {
                                // Entries of exactly one character are drives, shown with image 2.
                                // Entries of length 2 or 3 match neither branch, so they are
                                // skipped.
                                if (unqbkset1[i].Length == 1)
                                {
                                    try
                                    {
                                        // Drives are inserted at index driveCount, which keeps
                                        // them in sorted order at the top of the list. The first
                                        // drive sets the count to 1, and each later drive adds
                                        // one.
                                        if (driveCount == 0)
                                        {
                                            ListViewItem item = new ListViewItem(FolderBrowserModel.FolderOf(unqbkset1[i]), 2);
                                            // Getsize reads the size from FolderDataItems. When no
                                            // size is known the size column stays empty, and the
                                            // date column of a drive is always empty.
                                            bool bSizeKnown = Getsize(FolderDataItems, unqbkset1[i], out lstfsize);
                                            if (!bSizeKnown)
                                            {
                                                item.SubItems.Add("");
                                            }
                                            else
                                            {
                                                item.SubItems.Add(FormatSize(lstfsize));
                                            }
                                            item.SubItems.Add("");
                                            Sch_LV_bkset.Items.Insert(driveCount, item);
                                            driveCount = 1;
                                        }
                                        else
                                        {
                                            ListViewItem item = new ListViewItem(FolderBrowserModel.FolderOf(unqbkset1[i]), 2);

                                            bool bSizeKnown = Getsize(FolderDataItems, unqbkset1[i], out lstfsize);
                                            if (!bSizeKnown)
                                            {
                                                item.SubItems.Add("");
                                            }
                                            else
                                            {
                                                item.SubItems.Add(FormatSize(lstfsize));
                                            }
                                            item.SubItems.Add("");
                                            Sch_LV_bkset.Items.Insert(driveCount, item);
                                            driveCount++;
                                        }
                                        // The watermark label is shown only while the list is
                                        // empty. The check is repeated after the loop because the
                                        // loop may add no drive at all.
                                        if (Sch_LV_bkset.Items.Count == 0)
                                        {
                                            lbl_WaterMarkBkpset.Show();
                                        }
                                        else
                                        {
                                            lbl_WaterMarkBkpset.Hide();
                                        }
                                    }
                                    catch (Exception er)
                                    {
                                        // A failure on one drive is logged and the loop moves on
                                        // to the next entry.
                                        Write_Trace("Error in Tree_Mousedown " + er.Message);
                                    }
                                    continue;
                                }

                                // Paths longer than 240 characters get the \\?\ prefix, the Win32
                                // way of passing paths beyond the usual length limit to
                                // GetFileAttributes.
                                if (unqbkset1[i].Length > 3)
                                {
                                    System.IO.FileAttributes lpAttributes;
                                    if (unqbkset1[i].Length > 240){ 
                                        lpAttributes = GetFileAttributes(@"\\?\" + unqbkset1[i]);
                                    }
                                    else{
                                        lpAttributes = GetFileAttributes(unqbkset1[i]);
                                    }
                                    int ret = (int)lpAttributes;

                                    // The ret != -1 test matters because the failure value has
                                    // every bit set, Directory included. Without it, a path that
                                    // cannot be read would be listed as a folder.
                                    if ((lpAttributes & System.IO.FileAttributes.Directory) == System.IO.FileAttributes.Directory && ret != -1)
                                    {
                                        long outsize = 0;
                                        string outdate = "";
                                        objUtil.GetFileFolderDetails(false, unqbkset1[i], "", out outsize, out outdate);
                                        bool bSizeKnown = Getsize(FolderDataItems, unqbkset1[i], out lstfsize);
                                        ListViewItem item = new ListViewItem(unqbkset1[i], 1);

                                        if (!bSizeKnown)
                                        {
                                            item.SubItems.Add("");
                                            item.SubItems.Add(outdate);
                                        }
                                        else
                                        {
                                            item.SubItems.Add(FormatSize(lstfsize));
                                            item.SubItems.Add(outdate);
                                        }
                                        // Folders are inserted after all drives and the folders
                                        // already placed, at index filefolderCount plus
                                        // driveCount, and they use image 1.
                                        int toti = filefolderCount + driveCount;
                                        Sch_LV_bkset.Items.Insert(toti, item);
                                        filefolderCount++;
                                    }
                                    else
                                    {
                                        long outsize = 0;
                                        string outdate = "";
                                        // Anything that is not a readable directory is treated as
                                        // a file: its size comes from GetFileFolderDetails, it
                                        // uses image 0, and it is appended at the end.
                                        objUtil.GetFileFolderDetails(true, unqbkset1[i], "", out outsize, out outdate);
                                        ListViewItem item = new ListViewItem(unqbkset1[i], 0);
                                        item.SubItems.Add(FormatSize(outsize.ToString()));
                                        item.SubItems.Add(outdate);
                                        Sch_LV_bkset.Items.Add(item);
                                    }
                                }
                            }
                        }

                        // The set is saved before RefPathUncheck runs and before the selection is
                        // cleared. RefPathUncheck reads _treeView_Local.SelectedNode, so this
                        // order must stay.
                        TVControl.SaveBackupSet();
                        RefPathUncheck();

                        _treeView.SelectedNode = null;
                    }
                    if (Sch_LV_bkset.Items.Count == 0)
                    {
                        lbl_WaterMarkBkpset.Show();
                    }
                    else
                    {
                        lbl_WaterMarkBkpset.Hide();
                    }
                }
                catch (Exception ex)
                {
                    Write_Trace("treeview keyup:  " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Runs on a mouse press on any tree and first closes the disconnect form, ignoring any
        /// error from that. On a local tree it only goes on when the press hits a node's check box.
        /// A press on the plus/minus glyph only refreshes the child checks of the hot node. The
        /// remote tree takes a shorter path that ends in SaveRestoreSet.
        /// </summary>
        private void _treeView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                CloseDisconnectForm();
            }
            catch { }


            TreeView.Controls.Tree.TreeViewAdv _treeView = sender as TreeView.Controls.Tree.TreeViewAdv;
            if (_treeView.Name != "_treeViewRemote")
            {
                try
                {
                    string hotCntrName = "";
                    // The hot control's text decides the branch. "NodeCheckBox (IsChecked)" falls
                    // through to the check handling, "NodePlusMinus" refreshes the expanded node's
                    // children, and any other hit returns without changes.
                    if (_treeView._hotControl != null)
                        hotCntrName = Convert.ToString(_treeView._hotControl);

                    if (hotCntrName != null)
                    {
                        if (hotCntrName.Contains("NodeCheckBox (IsChecked)"))
                        {
                            Console.WriteLine("_treeView_MouseDown");
                        }
                        else if (hotCntrName.Contains("NodePlusMinus"))
                        {
                            TVControl.RefreshColChildChecks(_treeView._hotNode);
                            return;
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        return;
                    }

                    if (_treeView.SelectedNode == null)
                        return;

                    if (JobProgressCheck(true))
                        return;

                    BaseItem file = (BaseItem)_treeView.SelectedNode.Tag;

                    if (RefuseBackupPath(file))
                        return;

                    if (Convert.ToString(_treeView.SelectedNode.Tag) == "My Local" && file.IsChecked == System.Windows.Forms.CheckState.Checked)
                    {
                        file.IsChecked = System.Windows.Forms.CheckState.Unchecked;
                        return;
                    }

                    this.Refresh();


                    if (Convert.ToString(_treeView.SelectedNode.Tag) == Convert.ToString(TVControl.nodeRefDrive.Tag) && file.IsChecked == System.Windows.Forms.CheckState.Checked)
                    {
                        TreeView.Controls.Tree.TreeNodeAdv tmpNode = TVControl.nodeRefDrive;
                        tmpNode.Expand();
                        tmpNode.Collapse();
                    }

                    // Unchecking clears EnumBkupSetTmp of the item's own folder entry and of every
                    // entry found inside the item's text. Example: unchecking "C:\Docs\a.txt"
                    // removes "C:\Docs\" as well.
                    if (file.IsChecked == CheckState.Unchecked)
                    {
                        if (TVControl.EnumBkupSetTmp != null && TVControl.EnumBkupSetTmp.Count > 0)
                        {
                            if (TVControl.EnumBkupSetTmp.Contains(file.ToString() + "\\"))
                            {
                                TVControl.EnumBkupSetTmp.Remove(file.ToString() + "\\");
                            }

                            // The loop walks over a copy, because removing from a List while
                            // enumerating that same list throws InvalidOperationException.
                            List<string> enumbak = new List<string>(TVControl.EnumBkupSetTmp);
                            foreach (string itmn in enumbak)
                            {
                                if (file.ToString().IndexOf(itmn) >= 0)
                                {
                                    TVControl.EnumBkupSetTmp.Remove(itmn);
                                }
                            }

                        }
                    }
                    for (int al = 0; al < TVControl.EnumMyFilesSet.Count; al++)
                    {
                        string itemPath = file.ItemPath.ToString();
                        if (itemPath.Contains(TVControl.EnumMyFilesSet[al]) && TVControl.EnumMyFilesSet[al].Length > 0)
                        {
                            if (file.IsChecked == CheckState.Unchecked)
                            {
                                string sPath = TVControl.nodeRefDrive.ToString();
                                if (sPath == itemPath.Substring(0, sPath.Length))
                                {
                                    TreeView.Controls.Tree.TreeNodeAdv tmpNode = TVControl.nodeRefDrive;
                                    BaseItem tmpRefItem = (BaseItem)tmpNode.Tag;
                                    tmpRefItem.IsChecked = System.Windows.Forms.CheckState.Indeterminate;
                                }
                            }
                            else
                            {
                                string[] unqbkset = TVControl.EnumBkupSet.Distinct().ToArray();
                            }
                        }
                    }

                    if (file.ToString().Length == 1 && file.IsChecked == System.Windows.Forms.CheckState.Checked && TVControl.EnumMyFilesSet.Count > 0)
                    {
                        for (int k = 0; k < _treeView_Local.Root.Children[0].Children.Count; k++)
                        {
                            TreeView.Controls.Tree.TreeNodeAdv comp_childNode = _treeView_Local.Root.Children[0].Children[k];
                            BaseItem comp_childNodeTag = (BaseItem)comp_childNode.Tag;

                            if (comp_childNodeTag.ToString().Length > file.ToString().Length)
                            {
                                string childTagPath = comp_childNodeTag.ToString().Substring(0, file.ToString().Length);

                                if (childTagPath == file.ToString())
                                {
                                    comp_childNodeTag.IsChecked = CheckState.Checked;
                                    TVControl.RefreshColChildChecks(comp_childNode);
                                }
                            }
                        }
                    }
                    // Same rule as the Space path: children are refreshed only for an expanded
                    // node that is not a leaf.
                    if (!_treeView.SelectedNode.IsLeaf && _treeView.SelectedNode.IsExpanded && TVControl != null && _treeView.SelectedNode != null)
                    {
                        TVControl.RefreshColChildChecks(_treeView.SelectedNode);
                    }

                    if (file.IsChecked == System.Windows.Forms.CheckState.Unchecked)
                    {
                        string nodePath = "";

                        if (Convert.ToString(_treeView.SelectedNode).Length > 1)
                        {
                            nodePath = Convert.ToString(_treeView.SelectedNode) + "\\";
                        }
                        else
                        {
                            nodePath = FolderBrowserModel.FolderOf(Convert.ToString(_treeView.SelectedNode));
                        }

                        // EnumNodeRefPathSet may be null here, so the loop is guarded; in this
                        // state nothing is propagated.
                        if (TVControl.EnumNodeRefPathSet != null)
                        {
                            for (int j = 0; j < TVControl.EnumNodeRefPathSet.Count; j++)
                            {
                                if (Convert.ToString(TVControl.EnumNodeRefPathSet[j]).Contains(nodePath))
                                {
                                    BaseItem refItem_nodepath = (BaseItem)TVControl.EnumNodeRefPathSet[j].Tag;
                                    refItem_nodepath.IsChecked = file.IsChecked;
                                    TVControl.RefreshColChildChecks(TVControl.EnumNodeRefPathSet[j]);
                                }
                            }
                        }
                    }

                    TVControl.ParentCheck(_treeView.SelectedNode);

                    // Added Extra code to remove items from backupsettemp
                    if (file.IsChecked == CheckState.Checked && file.Parent.IsChecked == CheckState.Checked && TVControl.EnumBkupSetTmp != null && TVControl.EnumBkupSetTmp.Count > 0)
                    {
                        // When both the item and its parent end up checked, entries under the
                        // parent become redundant. Every EnumBkupSetTmp entry containing the
                        // parent's text plus a backslash is dropped, again iterating a copy.
                        // Example: parent "C:\Docs" removes "C:\Docs\a\".
                        List<string> tmpbktmp = new List<string>(TVControl.EnumBkupSetTmp);
                        foreach (string itmn in tmpbktmp)
                        {
                            if (itmn.IndexOf(file.Parent.ToString() + "\\") >= 0)
                            {
                                TVControl.EnumBkupSetTmp.Remove(itmn);
                            }
                        }
                        tmpbktmp = null;
                    }

                    TreeView.Controls.Tree.TreeNodeAdv Refer_parentNode = _treeView.Root.Children[0].Children[0];
                    BaseItem Refer_parentItem = (BaseItem)Refer_parentNode.Tag;

                    TVControl.EnumBkupSet.Clear();
                    TVControl.TraverseColTreeForBkSetSmart(Refer_parentNode, _treeView.SelectedNode);
                    TVControl.ParentCheck(Refer_parentNode);

                    TVControl.EnumBkupSet = TVControl.EnumBkupSet.Distinct().ToList();

                    // As on the Space path, folders from EnumMyFilesSet are removed from the set
                    // when nodeRefDrive's own entry is already in it.
                    if (TVControl.EnumBkupSet.Contains(TVControl.nodeRefDrive.ToString()))
                    {
                        foreach (string mFiles in TVControl.EnumMyFilesSet)
                        {
                            if (TVControl.EnumBkupSet.Contains(mFiles + "\\"))
                            {
                                TVControl.EnumBkupSet.Remove(mFiles + "\\");
                            }
                        }
                    }

                    TreeView.Controls.Tree.TreeNodeAdv nd_refPath = TVControl.nodeRefDrive;
                    BaseItem nd_refPathTag = (BaseItem)nd_refPath.Tag;
                    if (nd_refPathTag.IsChecked == System.Windows.Forms.CheckState.Checked)
                    {
                        checkSpecialfolder(nd_refPath);
                    }

                    if (_treeView.Name != "_treeViewRemote")
                    {
                        try
                        {

                            // Rebuilds the list view with the same ordering rules as the Space
                            // path: drives at the top, then folders, then files appended at the
                            // end. Here each entry has its own try, so one bad path is logged and
                            // skipped, and the save below still runs.
                            Sch_LV_bkset.Items.Clear();
                            HASH_DUPLICATE.Clear();
                            GlobalOperation objGlb = new GlobalOperation();
                            obrovex.Util objUtil = new obrovex.Util(objGlb.sLogPath, objGlb.sEXEPath);

                            if (TVControl.EnumBkupSet.Count > 0)
                            {
                                string[] unqbkset = TVControl.EnumBkupSet.Distinct().ToArray();
                                string[] unqbkset1 = unqbkset.Distinct().ToArray();
                                Array.Sort(unqbkset1);

                                int filefolderCount = 0;
                                int driveCount = 0;
                                string lstfsize = "";
                                for (long i = 0; i < unqbkset1.Length; i++)
                                {
                                    if (unqbkset1[i].Length == 1)
                                    {
                                        try
                                        {
                                            if (driveCount == 0)
                                            {
                                                ListViewItem item = new ListViewItem(FolderBrowserModel.FolderOf(unqbkset1[i]), 2);
                                                bool bSizeKnown = Getsize(FolderDataItems, unqbkset1[i], out lstfsize);
                                                if (!bSizeKnown)
                                                {
                                                    item.SubItems.Add("");
                                                }
                                                else
                                                {
                                                    item.SubItems.Add(FormatSize(lstfsize));
                                                }
                                                item.SubItems.Add("");
                                                Sch_LV_bkset.Items.Insert(driveCount, item);
                                                driveCount = 1;
                                            }
                                            else
                                            {
                                                ListViewItem item = new ListViewItem(FolderBrowserModel.FolderOf(unqbkset1[i]), 2);

                                                bool bSizeKnown = Getsize(FolderDataItems, unqbkset1[i], out lstfsize);
                                                if (!bSizeKnown)
                                                {
                                                    item.SubItems.Add("");
                                                }
                                                else
                                                {
                                                    item.SubItems.Add(FormatSize(lstfsize));
                                                }
                                                item.SubItems.Add("");
                                                Sch_LV_bkset.Items.Insert(driveCount, item);
                                                driveCount++;
                                            }
                                            if (Sch_LV_bkset.Items.Count == 0)
                                            {
                                                lbl_WaterMarkBkpset.Show();
                                            }
                                            else
                                            {
                                                lbl_WaterMarkBkpset.Hide();
                                            }
                                        }
                                        catch (Exception er)
                                        {
                                            Write_Trace("Error in Tree_Mousedown " + er.Message);
                                        }
                                        continue;
                                    }

                                    if (unqbkset1[i].Length > 3)
                                    {
                                        try
                                        {
                                            System.IO.FileAttributes lpAttributes;
                                            if (unqbkset1[i].Length > 240){ 
                                                lpAttributes = GetFileAttributes(@"\\?\" + unqbkset1[i]);
                                            }
                                            else{
                                                lpAttributes = GetFileAttributes(unqbkset1[i]);
                                            }
                                            int ret = (int)lpAttributes;

                                            if ((lpAttributes & System.IO.FileAttributes.Directory) == System.IO.FileAttributes.Directory && ret != -1)
                                            {
                                                long outsize = 0;
                                                string outdate = "";
                                                // If reading a folder's details fails, the date
                                                // stays empty and the folder is still listed, with
                                                // its size from Getsize.
                                                try
                                                {
                                                    objUtil.GetFileFolderDetails(false, unqbkset1[i], "", out outsize, out outdate);
                                                }
                                                catch (Exception er)
                                                {
                                                    Write_Trace("treeview GetFileFolderDetails :" + er.Message);
                                                }
                                                bool bSizeKnown = Getsize(FolderDataItems, unqbkset1[i], out lstfsize);
                                                ListViewItem item = new ListViewItem(unqbkset1[i], 1);

                                                if (!bSizeKnown)
                                                {
                                                    item.SubItems.Add("");
                                                    item.SubItems.Add(outdate);
                                                }
                                                else
                                                {
                                                    item.SubItems.Add(FormatSize(lstfsize));
                                                    item.SubItems.Add(outdate);
                                                }
                                                int toti = filefolderCount + driveCount;

                                                Sch_LV_bkset.Items.Insert(toti, item);

                                                filefolderCount++;
                                            }
                                            else
                                            {
                                                long outsize = 0;
                                                string outdate = "";
                                                objUtil.GetFileFolderDetails(true, unqbkset1[i], "", out outsize, out outdate);
                                                ListViewItem item = new ListViewItem(unqbkset1[i], 0);
                                                item.SubItems.Add(FormatSize(outsize.ToString()));
                                                item.SubItems.Add(outdate);
                                                Sch_LV_bkset.Items.Add(item);
                                            }
                                        }
                                        catch (Exception er)
                                        {
                                            Write_Trace("treeview mousedown adding items to backupset:  " + er.Message);
                                        }
                                    }
                                }
                            }

                            // Saving must come before RefPathUncheck and before the selection is
                            // cleared, for the same reason as on the Space path.
                            TVControl.SaveBackupSet();
                            RefPathUncheck();

                            _treeView.SelectedNode = null;
                        }
                        catch (Exception er)
                        {
                            Write_Trace("treeview mousedown adding items to listview:  " + er.Message);
                        }
                    }
                    // Runs whether or not the rebuild above succeeded, so the watermark reflects
                    // whatever the list holds now.
                    if (Sch_LV_bkset.Items.Count == 0)
                    {
                        lbl_WaterMarkBkpset.Show();
                    }
                    else
                    {
                        lbl_WaterMarkBkpset.Hide();
                    }
                }
                catch (Exception ex)
                {
                    Write_Trace("treeview mousedown:  " + ex.Message);
                }
            }
            else if (_treeView.Name == "_treeViewRemote")
            {
                // The remote branch is not wrapped in a try, so an exception here is not logged by
                // this handler.
                ShowHideVisualImg(false, "restore", false);

                if (_treeView_Remote.SelectedNode == null)
                    return;

                if (JobProgressCheck(true))
                    return;

                BaseItem file = (BaseItem)_treeView_Remote.SelectedNode.Tag;

                // The same "My Local" rule applies on the remote tree: a check on that node is
                // undone and nothing more happens.
                if (Convert.ToString(_treeView_Remote.SelectedNode.Tag) == "My Local" && file.IsChecked == System.Windows.Forms.CheckState.Checked)
                {
                    file.IsChecked = System.Windows.Forms.CheckState.Unchecked;
                    return;
                }

                if (!_treeView_Remote.SelectedNode.IsLeaf && _treeView_Remote.SelectedNode.IsExpanded)
                {
                    this.TVControl.RefreshColChildChecks(_treeView_Remote.SelectedNode);
                }

                TVControl.ParentCheck(_treeView_Remote.SelectedNode);

                // A remote tree with no nodes under its first root child is left alone. Otherwise
                // the set is rebuilt from that child and saved as a restore set, and the backup
                // list view is not touched.
                if (_treeView_Remote.Root.Children[0].Children.Count > 0)
                {
                    TreeView.Controls.Tree.TreeNodeAdv Refer_RemoteNode = _treeView_Remote.Root.Children[0].Children[0];
                    BaseItem Refer_RemoteItem = (BaseItem)Refer_RemoteNode.Tag;

                    TVControl.EnumBkupSet.Clear();
                    TVControl.TraverseColTreeForBkSetSmart(Refer_RemoteNode, _treeView.SelectedNode);
                    _treeView.Refresh();
                    TVControl.SaveRestoreSet();
                }
            }
        }



        /// <summary>
        /// Check and Diplay Message for Backup path. True when the item was refused and unchecked.
        /// </summary>
        private bool RefuseBackupPath(BaseItem file)
        {
            // The refusal only applies when UserDetails.IDRIVEAPPLICATION is 2 or 3, and only to
            // folders. Files always pass.
            if (UserDetails.IDRIVEAPPLICATION == 2 || UserDetails.IDRIVEAPPLICATION == 3)
            {
                if (file.IsFile == false)
                {
                    // A trailing backslash is added before comparing with GetPortablePath(), so
                    // "E:\Backup" and "E:\Backup\" both match a returned "E:\Backup\".
                    string foldPath = (file.ItemPath.EndsWith("\\")) ? file.ItemPath : file.ItemPath + "\\";
                    if (foldPath == GetPortablePath())
                    {
                        file.IsChecked = System.Windows.Forms.CheckState.Unchecked;
                        MessageBoxForm sMsg = new MessageBoxForm();
                        sMsg.SetMessage(Util.GetMsg("You cannot select '{0}' as your backup set. Reason: The selected path is same as that of backup path.", file.ToString()), "ok");
                        sMsg.ShowDialog();
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Clear local tree view.
        /// </summary>
        public void ClearLocalTreeView()
        {
            // Unchecks the item on the parent of the first node under the root, clears the checks
            // below that node through ClearLocalTreeTraverse, and empties EnumBkupSet. Any failure
            // is only logged.
            try
            {
                TreeView.Controls.Tree.TreeNodeAdv currentNode = this._treeView_Local.Root.Children[0].Children[0];
                BaseItem file = (BaseItem)currentNode.Tag;
                file.Parent.IsChecked = System.Windows.Forms.CheckState.Unchecked;
                TVControl.ClearLocalTreeTraverse(currentNode);
                TVControl.EnumBkupSet.Clear();
                this.Refresh();
            }
            catch (Exception ex)
            {
                Write_Trace("ClearLocalTreeView: " + ex.Message);
            }
        }

        /// <summary>
        /// Runs after each local rebuild. With an empty set, it unchecks the item on the parent of
        /// the first node under the root. It then unchecks the tree under nodeRefDrive whenever the
        /// selected node's text contains an EnumMyFilesSet entry, so it needs the local tree's
        /// selection to still be set.
        /// </summary>
        private void RefPathUncheck()
        {
            try
            {
                if (TVControl.EnumBkupSet.Count == 0)
                {
                    BaseItem file = (BaseItem)_treeView_Local.Root.Children[0].Children[0].Parent.Tag;
                    file.IsChecked = System.Windows.Forms.CheckState.Unchecked;
                }
                Console.WriteLine("NodeMouseClick");
                Console.WriteLine(TVControl.EnumBkupSet.Count.ToString());

                string path = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                foreach (string mfiles in TVControl.EnumMyFilesSet)
                {
                    // The loop may call UncheckColTree several times when several entries match;
                    // each call gets the same nodeRefDrive.
                    if (_treeView_Local.SelectedNode.Tag.ToString().Contains(mfiles))
                    {
                        TVControl.UncheckColTree(TVControl.nodeRefDrive);
                    }
                }
                this.Refresh();
            }
            catch (Exception ex)
            {
                Write_Trace("RefPathUncheck: " + ex.Message);
            }
        }
        #endregion Local Tree

        #region LV_BackupSet Controller

        private void _treeView_Click_1(object sender, EventArgs e)
        {
        }
        #endregion LV_BackupSet Controller

    }
}
