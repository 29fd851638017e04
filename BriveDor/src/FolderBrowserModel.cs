/*
 * Supplies nodes to the tree view through ITreeModel. GetChildren returns the single root item for
 * an empty path. For deeper paths it either runs the engine's authlist for the remote tree or
 * reads the local disk, and only local results go through _cache. IsLeaf treats only FileItem
 * nodes as leaves. Every listing builds its own GlobalOperation and Util, so no engine state is
 * shared between calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using obrovex;
using TreeView.Controls.Tree;

namespace BriveDor
{
    /// <summary>
    /// The tree model of the local and the remote trees. "Local" lists this machine under "My
    /// Local": the special folders first, then the drives (a drive letter such as "C", or a mount
    /// point such as "/"), then their folders and files; "LocalBrowse" lists folders only, for the
    /// restore destination. The remote model lists the account's files under "My Account" ("My
    /// Device" for the portable editions) through the engine's authlist, which the portable
    /// editions answer from the local index; remote items hold the path without its leading "/",
    /// its parts joined by "\". Local listings are kept in _cache, keyed by folder ("C" is read
    /// as "C:\"), until a refresh removes them.
    /// </summary>
    public class FolderBrowserModel : ITreeModel
    {
        /// <summary>
        /// A cache hit returns the stored list instance itself, so later changes to that list show
        /// on the next expand. Top-level items are keyed by the root's ItemPath; all others by
        /// their FolderOf path.
        /// </summary>
        public Dictionary<string, List<BaseItem>> _cache = new Dictionary<string, List<BaseItem>>();

        /// <summary>
        /// "Remote" lists through the engine, "LocalBrowse" lists folders without files, and any
        /// other value lists local folders and files.
        /// </summary>
        private string m_Mode;
        private RootItem m_Root;

        public event EventHandler<TreePathEventArgs> NodesChanged;
        public event EventHandler<TreePathEventArgs> StructureChanged;

        public FolderBrowserModel(string sMode)
        {
            m_Mode = sMode;
            m_Root = new RootItem("My Local", this);
        }

        /// <summary>
        /// The root label depends on IDRIVEAPPLICATION being 2 or 3, which mark the portable
        /// editions.
        /// </summary>
        public FolderBrowserModel(int nStart, string sMode)
        {
            m_Mode = sMode;
            m_Root = new RootItem((UserDetails.IDRIVEAPPLICATION == 2 || UserDetails.IDRIVEAPPLICATION == 3) ? "My Device" : "My Account", this);
        }

        public IEnumerable GetChildren(TreePath treePath)
        {
            if (treePath.IsEmpty())
                return new BaseItem[] { m_Root };
            BaseItem parent = (BaseItem)treePath.LastNode;
            // Remote listings bypass the cache, so every expand of a remote node runs authlist
            // again.
            if (m_Mode == "Remote")
                return ListRemote(parent);

            // A drive node "C" is keyed as "C:\", and a folder such as "C:\Users" is keyed by its
            // own path.
            string sKey = parent == m_Root ? parent.ItemPath : FolderOf(parent.ItemPath);
            List<BaseItem> items;
            if (!_cache.TryGetValue(sKey, out items))
            {
                // A miss is stored even when ListFolder hit an error and returned a short or empty
                // list, so that folder stays that way until its entry is removed.
                items = parent == m_Root ? ListTop() : ListFolder(sKey, parent);
                _cache[sKey] = items;
            }
            return items;
        }

        public bool IsLeaf(TreePath treePath)
        {
            // Drives, folders and the root are never leaves, so they keep an expand mark even when
            // empty.
            return treePath.LastNode is FileItem;
        }

        /// <summary>
        /// The folder of a drive node: "C" is "C:\"; anything else is its own path.
        /// </summary>
        public static string FolderOf(string sPath)
        {
            // Examples: "D" becomes "D:\", while "/" and "C:\Users" come back unchanged because
            // only a single letter is expanded.
            return sPath.Length == 1 && char.IsLetter(sPath[0]) ? sPath + ":\\" : sPath;
        }

        private List<BaseItem> ListTop()
        {
            List<BaseItem> items = new List<BaseItem>();
            Environment.SpecialFolder[] arrFolders = { Environment.SpecialFolder.Desktop, Environment.SpecialFolder.MyDocuments, Environment.SpecialFolder.MyMusic,
                                                       Environment.SpecialFolder.MyPictures, Environment.SpecialFolder.MyVideos, Environment.SpecialFolder.Favorites };
            List<string> paths = new List<string>();
            foreach (Environment.SpecialFolder folder in arrFolders)
            {
                string sPath = Environment.GetFolderPath(folder);
                // A special folder is skipped when it isn't defined on this system (empty path),
                // doesn't exist, or resolves to a path already added. Drives added below aren't
                // checked for duplicates.
                if (sPath != "" && Directory.Exists(sPath) && !paths.Contains(sPath))
                    paths.Add(sPath);
            }
            foreach (string sDrive in Environment.GetLogicalDrives())
            {
                // "C:\" is shown as its letter; a mount point keeps its path.
                paths.Add(sDrive.Length == 3 && sDrive[1] == ':' ? sDrive.Substring(0, 1) : sDrive);
            }
            foreach (string sPath in paths)
                items.Add(new FolderItem(sPath, m_Root, this));
            return items;
        }

        private List<BaseItem> ListFolder(string sFolder, BaseItem parent)
        {
            List<BaseItem> items = new List<BaseItem>();
            GlobalOperation objGO = new GlobalOperation();
            Util objUtil = new Util(objGO.sLogPath, objGO.sEXEPath);
            try
            {
                string[] folders = Directory.GetDirectories(sFolder);
                // Folders are sorted and added before files, so each level lists folders first,
                // each group in case-insensitive order.
                Array.Sort(folders, StringComparer.OrdinalIgnoreCase);
                foreach (string sPath in folders)
                {
                    DirectoryInfo info = new DirectoryInfo(sPath);
                    items.Add(new FolderItem(sPath, parent, this) { DisplayName = info.Name, Date = info.LastWriteTime.ToString() });
                }
                // The restore-destination browser stops here, before any file is read.
                if (m_Mode == "LocalBrowse")
                    return items;
                string[] files = Directory.GetFiles(sFolder);
                Array.Sort(files, StringComparer.OrdinalIgnoreCase);
                foreach (string sPath in files)
                {
                    FileInfo info = new FileInfo(sPath);
                    items.Add(new FileItem(sPath, parent, this) { DisplayName = info.Name, Size = objUtil.FormatSize(info.Length), Date = info.LastWriteTime.ToString() });
                }
            }
            catch (Exception ex)
            {
                // The items gathered before the failure are kept, so a folder whose files can't be
                // read still shows its subfolders.
                objUtil.Write_Trace("FolderBrowserModel.ListFolder: " + ex.Message);
            }
            return items;
        }

        /// <summary>
        /// Lists one remote folder ("/" for the top item) through the engine's authlist; folders
        /// end in "/" in its output.
        /// </summary>
        private List<BaseItem> ListRemote(BaseItem parent)
        {
            List<BaseItem> items = new List<BaseItem>();
            GlobalOperation GlobalOp = new GlobalOperation();
            Util objUtil = new Util(GlobalOp.sLogPath, GlobalOp.sEXEPath);
            Main_UI m_MainUI = (Main_UI)Application.OpenForms["Main_UI"];
            string sErrors = "";
            try
            {
                GlobalOp.OpType = "authlist";
                GlobalOp.sArgsFile = "AuthList_Args.txt";
                // Tree paths use "\" while authlist takes "/": a parent "Docs\Work" is sent as
                // "/Docs/Work/", and the root as "/".
                GlobalOp.sDestPath = parent == m_Root ? "/" : "/" + parent.ItemPath.Replace('\\', '/') + "/";
                GlobalOp.nTotRetryCount = 2;
                GlobalOp.pWinProcess = Process.GetCurrentProcess();
                GlobalOp.sTerminateFile = "AuthList_term.txt";
                GlobalOp.sLocalTemp = "IDTEMP";
                GlobalOp.sOutputLog = "OutputFile_AuthList.txt";
                GlobalOp.sErrorLog = "ErrorFile_AuthList.txt";
                if (UserDetails.IDRIVEAPPLICATION == 2 || UserDetails.IDRIVEAPPLICATION == 3)
                {
                    GlobalOp.nPortable = UserDetails.IDRIVEAPPLICATION;
                    // The portable path is GetPortablePath() followed by the user name and "\".
                    GlobalOp.sPortablePath = m_MainUI.GetPortablePath() + GlobalOp.sUsername + "\\";
                }

                ExecuteThread objEx = new ExecuteThread();
                string sOut = "";
                // Both the engine run and the read of its output must succeed. Otherwise nothing
                // is listed, and any error text is only traced.
                if (objEx.ThreadInterface(GlobalOp, new GlobalType.SearchMethods(), new GlobalType.RenameDetail(), ref sErrors, false)
                    && objUtil.ReadUTF8file(GlobalOp.sAppPath + "\\" + GlobalOp.sLocalTemp + "\\", objEx.sOutData, ref sOut, 0))
                {
                    Parser objParser = new Parser();
                    foreach (string sLine in sOut.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        AttributeDetails fAttributes = new AttributeDetails();
                        // Lines that fail to parse or carry no name are skipped.
                        if (!objParser.XMLParser(GlobalOp, sLine, ref fAttributes) || string.IsNullOrEmpty(fAttributes.fName))
                            continue;
                        // A name such as "/Docs/Work/" becomes "Docs\Work", the form the code
                        // above turns back into a remote path.
                        string sPath = fAttributes.fName.Trim('/').Replace('/', '\\');
                        if (fAttributes.fName.EndsWith("/") || fAttributes.frestype == "D")
                        {
                            items.Add(new FolderItem(sPath, parent, this));
                        }
                        else
                        {
                            // The size passes through ConvertToType before long.Parse. A value
                            // that won't parse throws to the catch, which ends the listing with
                            // only the items added so far.
                            items.Add(new FileItem(sPath, parent, this) { Size = objUtil.FormatSize(long.Parse(objUtil.ConvertToType("int64", fAttributes.fSize))),
                                                                          Version = fAttributes.fVersion, Date = fAttributes.fMod_Time });
                        }
                    }
                }
                else if (sErrors != "")
                {
                    objUtil.Write_Trace("FolderBrowserModel.ListRemote: " + sErrors);
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("FolderBrowserModel.ListRemote: " + ex.Message);
            }
            finally
            {
                // The "Listing" indicator is cleared whether the listing returned normally or
                // threw. The null check covers the case where the Main_UI form isn't open.
                if (m_MainUI != null)
                    m_MainUI.ShowProcessing(false, "Listing");
            }
            return items;
        }
    }
}
