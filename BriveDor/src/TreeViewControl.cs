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
    /// <summary>
    /// The check states of the trees and the sets built from them. An entry of a set is a drive
    /// as its node shows it ("C", or "/"), a folder followed by "\" and a file as its path.
    /// EnumBkupSet holds the backup set (the remote tree uses it for the restore selection);
    /// EnumBkupSetTmp holds the saved entries whose nodes have not been read yet, which the
    /// rebuild keeps under the partly checked nodes that are not expanded.
    /// </summary>
    public class TreeViewControl
    {
        public List<string> EnumBkupSet = new List<string>();
        public List<string> EnumBkupSetTmp = new List<string>();
        public List<string> EnumMyFilesSet = new List<string>();
        public List<TreeNodeAdv> EnumNodeRefPathSet = new List<TreeNodeAdv>();
        public TreeNodeAdv nodeRefDrive;

        private Dictionary<string, BaseItem> m_RestoreItems = new Dictionary<string, BaseItem>();

        /// <summary>
        /// The entry of an item: see the class summary.
        /// </summary>
        public static string Entry(BaseItem item)
        {
            return item.IsFile || item.ItemPath.Length == 1 ? item.ItemPath : item.ItemPath + "\\";
        }

        /// <summary>
        /// The path of an entry, without the folder mark.
        /// </summary>
        public static string KeyOf(string sEntry)
        {
            return sEntry.Length > 1 && sEntry.EndsWith("\\") ? sEntry.Substring(0, sEntry.Length - 1) : sEntry;
        }

        /// <summary>
        /// True when the entry's path is the path given or lies below it.
        /// </summary>
        public static bool IsUnder(string sEntry, string sPath)
        {
            string sKey = KeyOf(sEntry);
            string sFolder = FolderBrowserModel.FolderOf(sPath);
            if (!sFolder.EndsWith("\\") && !sFolder.EndsWith("/"))
                sFolder += Path.DirectorySeparatorChar;
            return sKey == sPath || sKey.StartsWith(sFolder);
        }

        /// <summary>
        /// The state a node takes from its parent and the sets: a checked parent checks it, an
        /// unchecked one (below the top items) unchecks it; otherwise it is checked when its entry
        /// is in a set, partly checked when an entry lies below it. An entry found for it moves
        /// from EnumBkupSetTmp to EnumBkupSet.
        /// </summary>
        public void ApplySetState(TreeNodeAdv node)
        {
            BaseItem item = (BaseItem)node.Tag;
            BaseItem parent = item.Parent;
            bool bTop = parent == null || parent is RootItem;
            string sEntry = Entry(item);
            if (!bTop && parent.IsChecked != CheckState.Indeterminate)
            {
                item.IsChecked = parent.IsChecked;
            }
            else if (EnumBkupSet.Contains(sEntry) || EnumBkupSetTmp.Contains(sEntry))
            {
                item.IsChecked = CheckState.Checked;
                if (!EnumBkupSet.Contains(sEntry))
                    EnumBkupSet.Add(sEntry);
                EnumBkupSetTmp.Remove(sEntry);
            }
            else if (EnumBkupSet.Concat(EnumBkupSetTmp).Any(s => IsUnder(s, item.ItemPath)))
            {
                item.IsChecked = CheckState.Indeterminate;
            }
            else
            {
                item.IsChecked = CheckState.Unchecked;
            }
        }

        /// <summary>
        /// Applies the saved set and the exclusions of the main window to a node and to the
        /// children read below it.
        /// </summary>
        public void TraverseColtree(TreeNodeAdv node)
        {
            Main_UI objMainUI = (Main_UI)Application.OpenForms["Main_UI"];
            BaseItem item = (BaseItem)node.Tag;
            ApplySetState(node);
            if (objMainUI != null)
            {
                node.IsExclude = (node.Parent != null && node.Parent.IsExclude) || objMainUI.Excludefolderfiles.ContainsKey(item.ItemPath)
                                 || objMainUI.GetExcludepartialitem(!item.IsFile, item.ItemPath);
            }
            foreach (TreeNodeAdv child in node.Children)
                TraverseColtree(child);
        }

        /// <summary>
        /// Gives the node's checked or unchecked state to every child read below it.
        /// </summary>
        public void RefreshColChildChecks(TreeNodeAdv node)
        {
            if (node == null)
                return;
            CheckState state = ((BaseItem)node.Tag).IsChecked;
            if (state == CheckState.Indeterminate)
                return;
            foreach (TreeNodeAdv child in node.Children)
            {
                ((BaseItem)child.Tag).IsChecked = state;
                RefreshColChildChecks(child);
            }
        }

        /// <summary>
        /// Sets each parent up the tree from its children: checked when all are, unchecked when
        /// none is, else partly checked. The top item ("My Local") is never more than partly
        /// checked.
        /// </summary>
        public void ParentCheck(TreeNodeAdv node)
        {
            for (TreeNodeAdv parent = node.Parent; parent != null && parent.Tag != null; parent = parent.Parent)
            {
                List<CheckState> states = parent.Children.Select(n => ((BaseItem)n.Tag).IsChecked).ToList();
                CheckState state = states.All(s => s == CheckState.Checked) ? CheckState.Checked
                                 : states.All(s => s == CheckState.Unchecked) ? CheckState.Unchecked : CheckState.Indeterminate;
                if (parent.Tag is RootItem && state == CheckState.Checked)
                    state = CheckState.Indeterminate;
                ((BaseItem)parent.Tag).IsChecked = state;
            }
        }

        /// <summary>
        /// Adds to EnumBkupSet the node and the siblings after it: a checked one as its entry, a
        /// partly checked one through its children, or, when they are not read yet, through the
        /// saved entries below it. The entries at or below the node the user changed leave
        /// EnumBkupSetTmp, as its new state now covers them.
        /// </summary>
        public void TraverseColTreeForBkSetSmart(TreeNodeAdv node, TreeNodeAdv selected)
        {
            if (selected != null)
            {
                m_RestoreItems.Clear();
                EnumBkupSetTmp.RemoveAll(s => IsUnder(s, ((BaseItem)selected.Tag).ItemPath));
            }
            for (int i = node.Parent.Children.IndexOf(node); i < node.Parent.Children.Count; i++)
            {
                TreeNodeAdv current = node.Parent.Children[i];
                BaseItem item = (BaseItem)current.Tag;
                if (item.IsChecked == CheckState.Checked)
                {
                    EnumBkupSet.Add(Entry(item));
                    m_RestoreItems[Entry(item)] = item;
                }
                else if (item.IsChecked == CheckState.Indeterminate)
                {
                    if (current.Children.Count > 0)
                        TraverseColTreeForBkSetSmart(current.Children[0], null);
                    else
                        EnumBkupSet.AddRange(EnumBkupSetTmp.Where(s => IsUnder(s, item.ItemPath)));
                }
            }
        }

        /// <summary>
        /// Writes EnumBkupSet to BackSetData.txt of the user (UTF-16), each entry after a "\b": a
        /// drive letter as "C:\", a folder or file as its path (a root such as "/" ends only the
        /// drive's entry). Backup enumerates this file.
        /// </summary>
        public void SaveBackupSet()
        {
            GlobalOperation objGO = new GlobalOperation();
            Util objUtil = new Util(objGO.sAppPath, objGO.sEXEPath);
            StringBuilder sData = new StringBuilder();
            foreach (string sEntry in EnumBkupSet.Distinct())
                sData.Append("\b" + FolderBrowserModel.FolderOf(KeyOf(sEntry)));
            objUtil.WriteFile(objGO.sAppPath + ResourceDictionary.Resources.GetResource("IBCOMMON") + "\\" + objGO.sUsername + "\\", "BackSetData.txt", sData.ToString(), Encoding.Unicode);
        }

        /// <summary>
        /// Writes the remote selection to RestoresetData.txt of the user (UTF-16): "\b/path:bytes"
        /// for a file, "\b/path/:0" for a folder, which the restore lists.
        /// </summary>
        public void SaveRestoreSet()
        {
            GlobalOperation objGO = new GlobalOperation();
            Util objUtil = new Util(objGO.sAppPath, objGO.sEXEPath);
            StringBuilder sData = new StringBuilder();
            foreach (string sEntry in EnumBkupSet.Distinct())
            {
                BaseItem item;
                if (!m_RestoreItems.TryGetValue(sEntry, out item))
                    continue;
                string sPath = "/" + item.ItemPath.Replace('\\', '/');
                sData.Append(item.IsFile ? "\b" + sPath + ":" + objUtil.GetProperBytes(item.Size) : "\b" + sPath + "/:0");
            }
            objUtil.WriteFile(objGO.sAppPath + ResourceDictionary.Resources.GetResource("IBCOMMON") + "\\" + objGO.sUsername + "\\", "RestoresetData.txt", sData.ToString(), Encoding.Unicode);
        }

        /// <summary>
        /// Unchecks the node, the siblings after it and all that is read below them.
        /// </summary>
        public void ClearLocalTreeTraverse(TreeNodeAdv node)
        {
            for (int i = node.Parent.Children.IndexOf(node); i < node.Parent.Children.Count; i++)
            {
                TreeNodeAdv current = node.Parent.Children[i];
                ((BaseItem)current.Tag).IsChecked = CheckState.Unchecked;
                RefreshColChildChecks(current);
            }
            EnumBkupSetTmp.Clear();
        }

        /// <summary>
        /// Unchecks, below the node, the copies of the special folders, which are selected
        /// through their own items under "My Local", and sets their parents again.
        /// </summary>
        public void UncheckColTree(TreeNodeAdv node)
        {
            if (node == null)
                return;
            foreach (TreeNodeAdv child in node.Children)
            {
                if (EnumMyFilesSet.Contains(child.ToString()))
                {
                    ((BaseItem)child.Tag).IsChecked = CheckState.Unchecked;
                    RefreshColChildChecks(child);
                    ParentCheck(child);
                }
                else if (((BaseItem)child.Tag).IsChecked != CheckState.Unchecked)
                {
                    UncheckColTree(child);
                }
            }
        }
    }
}
