using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace obrovex
{
    /// <summary>
    /// Enumerates the backup or restore set on a thread of its own into numbered list files,
    /// file1, file2, ..., in the dump folder APPDATA\&lt;temp&gt;\&lt;dump&gt;\, while the transfer
    /// workers already take the lists dumped so far. A list holds up to MAX_LIST_ITEMS paths, one
    /// a line (CRLF), relative to the source the engine gets: full paths in Unix form, or, for a
    /// no-mirror transfer, paths below the item's parent folder, which HSH_SRC_NO_MIRROR gives for
    /// that list.
    /// The backup set (BackSetData.txt) holds local files and folders; folders are walked, and the
    /// exclusions saved in Preferences are left out. The restore set (RestoresetData.txt) holds
    /// remote entries "\b&lt;path&gt;:&lt;bytes&gt;"; a folder (ending in "/") is listed through the
    /// engine's authlist, or the local index for the portable editions. Both files are UTF-16 in
    /// APPDATA\IBCOMMON\&lt;user&gt;\, their entries separated by "\b".
    /// Locked files are a Windows matter: no open-file lists are made here.
    /// </summary>
    public class EnumWorker
    {
        private const int MAX_LIST_ITEMS = 1000;

        private string APPDATA_PATH = "";
        private string EXEPATH = "";
        private string IBCOMMON = "";
        private string m_OpType = "";
        private Thread m_EnumThread;
        private long m_FileDmpCnt = 0;
        private volatile bool m_Complete = false;
        private volatile bool m_Stop = false;
        private bool m_EmptySet = false;
        private List<string> m_SetItems = new List<string>();
        private List<string> m_Items = new List<string>();
        private string m_ListSrc = null;

        public EnumWorker(string sOpType, string sAppPath, string sExePath)
        {
            m_OpType = sOpType;
            APPDATA_PATH = sAppPath;
            EXEPATH = sExePath;
            IBCOMMON = ResourceDictionary.Resources.GetResource("IBCOMMON");
        }

        /// <summary>
        /// Reads the set at once, so that an empty set is known on return, and starts the walk.
        /// </summary>
        public void LaunchEnumThread(EVSGlobals objGlobal, GlobalType.SearchMethods strucSearch, GlobalType.RenameDetail strucRename,
                                     GlobalType.OperationTypes strucOptType, EVSOperations objExecute, GlobalType.ENGINE objEngine,
                                     string sFilter, string sOpType)
        {
            Util objUtil = new Util(APPDATA_PATH, EXEPATH);
            string sSet = "";
            m_OpType = sOpType;
            m_Complete = m_Stop = false;
            objUtil.Read_File(APPDATA_PATH + IBCOMMON + "\\" + objEngine.sUsername + "\\", objEngine.sBksetFile, ref sSet);
            m_SetItems = sSet.Split(new char[] { '\b', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                             .Where(s => s.Trim() != "").ToList();
            m_EmptySet = m_SetItems.Count == 0;
            if (m_EmptySet)
            {
                m_Complete = true;
                return;
            }
            m_EnumThread = new Thread(() => Enumerate(objGlobal, objExecute, objEngine));
            m_EnumThread.IsBackground = true;
            m_EnumThread.Start();
        }

        private void Enumerate(EVSGlobals objGlobal, EVSOperations objExecute, GlobalType.ENGINE objEngine)
        {
            Util objUtil = new Util(APPDATA_PATH, EXEPATH);
            string sDumpFolder = APPDATA_PATH + objEngine.sIBTemp + "\\" + objEngine.sDumpPath + "\\";
            try
            {
                if (m_OpType.ToLower() == "restore")
                {
                    EnumerateRestoreSet(objGlobal, objUtil, objExecute, objEngine, sDumpFolder);
                }
                else
                {
                    EnumerateBackupSet(objGlobal, objUtil, sDumpFolder);
                }
                DumpList(objGlobal, objUtil, sDumpFolder);
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in EnumWorker - " + ex.ToString());
                objGlobal.OPER_ABORT = true;
            }
            finally
            {
                m_Complete = true;
            }
        }

        #region Backup set

        private void EnumerateBackupSet(EVSGlobals objGlobal, Util objUtil, string sDumpFolder)
        {
            List<string>[] excludes = new List<string>[4];
            string[] sExcludeFiles = { "ExcludeOption.txt", "ExcludeFileFullpath.txt", "ExcludeWldFld.txt", "ExcludeWldFile.txt" };
            for (int i = 0; i < 4; i++)
            {
                // Each line is the path or name followed by its checked flag; only checked ones apply.
                string sData = "";
                objUtil.Read_File(APPDATA_PATH + IBCOMMON + "\\", sExcludeFiles[i], ref sData);
                excludes[i] = sData.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                                   .Where(s => s.Length > 1 && s.EndsWith("1"))
                                   .Select(s => objUtil.ConvertToUnixPath(s.Substring(0, s.Length - 1)).TrimEnd('/').ToLower()).ToList();
            }

            foreach (string sItem in m_SetItems.TakeWhile(s => !Stopped(objGlobal)))
            {
                string sPath = objUtil.ConvertToUnixPath(sItem.Trim()).TrimEnd('/');
                Stack<string> folders = new Stack<string>();
                if (Directory.Exists(sItem.Trim()))
                {
                    folders.Push(sItem.Trim());
                }
                else if (File.Exists(sItem.Trim()))
                {
                    AddBackupFile(objGlobal, objUtil, sDumpFolder, sItem.Trim(), sPath, excludes);
                }
                while (folders.Count > 0 && !Stopped(objGlobal))
                {
                    string sFolder = folders.Pop();
                    foreach (string sSub in Directory.GetDirectories(sFolder).OrderByDescending(d => d, StringComparer.Ordinal))
                    {
                        folders.Push(sSub);
                    }
                    foreach (string sFile in Directory.GetFiles(sFolder).OrderBy(f => f, StringComparer.Ordinal))
                    {
                        AddBackupFile(objGlobal, objUtil, sDumpFolder, sFile, sPath, excludes);
                    }
                }
            }
        }

        private void AddBackupFile(EVSGlobals objGlobal, Util objUtil, string sDumpFolder, string sFile, string sSetPath, List<string>[] excludes)
        {
            string sUnix = objUtil.ConvertToUnixPath(sFile);
            string sLower = sUnix.ToLower();
            string sName = sLower.Substring(sLower.LastIndexOf('/') + 1);
            string sFolder = sLower.Substring(0, sLower.LastIndexOf('/') + 1);
            if (excludes[0].Any(x => sLower.StartsWith(x + "/"))
                || excludes[1].Any(x => sLower == x)
                || excludes[2].Any(x => sFolder.Split('/').Any(part => part.Contains(x)))
                || excludes[3].Any(x => sName.Contains(x)))
            {
                objGlobal.FILE_FOLDER_EXCLUDE = true;
                return;
            }
            // A no-mirror list is relative to the parent folder of the set item.
            AddItem(objGlobal, objUtil, sDumpFolder, sUnix, sSetPath.Substring(0, sSetPath.LastIndexOf('/') + 1), new FileInfo(sFile).Length);
        }

        #endregion

        #region Restore set

        private void EnumerateRestoreSet(EVSGlobals objGlobal, Util objUtil, EVSOperations objExecute, GlobalType.ENGINE objEngine, string sDumpFolder)
        {
            foreach (string sItem in m_SetItems.TakeWhile(s => !Stopped(objGlobal)))
            {
                string sPath = sItem.Trim();
                long nSize = 0;
                int nColon = sPath.LastIndexOf(':');
                if (nColon > 0 && long.TryParse(sPath.Substring(nColon + 1), out nSize))
                {
                    sPath = sPath.Substring(0, nColon);
                }
                string sParent = sPath.TrimEnd('/');
                sParent = sParent.Substring(0, sParent.LastIndexOf('/') + 1);
                if (!sPath.EndsWith("/"))
                {
                    AddItem(objGlobal, objUtil, sDumpFolder, sPath, sParent, nSize);
                    continue;
                }
                Stack<string> folders = new Stack<string>();
                folders.Push(sPath);
                while (folders.Count > 0 && !Stopped(objGlobal))
                {
                    string sFolder = folders.Pop();
                    foreach (string[] item in ListRemoteFolder(objGlobal, objUtil, objExecute, objEngine, sFolder))
                    {
                        if (item[0].EndsWith("/"))
                        {
                            folders.Push(item[0]);
                        }
                        else
                        {
                            AddItem(objGlobal, objUtil, sDumpFolder, item[0], sParent, long.Parse(objUtil.ConvertToType("Int64", item[1])));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lists one remote folder through the engine (authlist) with the enumeration's own output,
        /// error and args files. Returns (path, size) pairs, folders ending in "/". A failed listing
        /// sets RST_LISTING_MAX_RETRY_FAIL and stops the enumeration.
        /// </summary>
        private List<string[]> ListRemoteFolder(EVSGlobals objGlobal, Util objUtil, EVSOperations objExecute, GlobalType.ENGINE objEngine, string sFolder)
        {
            List<string[]> items = new List<string[]>();
            GlobalType.OperationTypes strucOptType = new GlobalType.OperationTypes();
            string sErrors = "";
            string sOut = "";
            objExecute.InitializeOpStruct("authlist", ref strucOptType);
            if (!objExecute.EVS_API_EXECUTE(objGlobal, strucOptType, new GlobalType.SearchMethods(), new GlobalType.RenameDetail(),
                                            objEngine.sUsername, objEngine.sPassword, objEngine.sCLUCloseFile, "", "",
                                            objEngine.sOutputLog, objEngine.sErrorLog, objEngine.sBWFile, objEngine.sArgsFile,
                                            sFolder, objEngine.sIBTemp, "", ref sErrors, objEngine.sPvtKey, objEngine.BACKUP_MAX_RETRY,
                                            objEngine.EVS_PROXY, 0, false, objEngine.sSessionFile, "", "authlist")
                || sErrors != ""
                || !objUtil.ReadUTF8file(APPDATA_PATH + objEngine.sIBTemp + "\\", objEngine.sOutputLog, ref sOut, 0))
            {
                objGlobal.RST_LISTING_MAX_RETRY_FAIL = true;
                m_Stop = true;
                return items;
            }
            foreach (string sLine in sOut.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string sName = objUtil.GetAttributeValue("fname=\"", sLine);
                if (sName != "")
                {
                    // A name given without its folder is joined to it.
                    items.Add(new string[] { sName.StartsWith("/") ? sName : sFolder + sName, objUtil.GetAttributeValue("size=\"", sLine) });
                }
            }
            return items;
        }

        #endregion

        #region Lists

        /// <summary>
        /// Adds one file to the current list and the set totals. The list is dumped when it is
        /// full, or when a no-mirror transfer moves to another source folder.
        /// </summary>
        private void AddItem(EVSGlobals objGlobal, Util objUtil, string sDumpFolder, string sPath, string sParent, long nSize)
        {
            if (objGlobal.NO_MIRROR_TRF)
            {
                if (m_ListSrc != null && m_ListSrc != sParent)
                {
                    DumpList(objGlobal, objUtil, sDumpFolder);
                }
                m_ListSrc = sParent;
                sPath = sPath.Substring(sParent.Length);
            }
            m_Items.Add(sPath);
            objGlobal.TotalFileCnt++;
            objGlobal.TotalBkSetSize += nSize;
            if (m_Items.Count >= MAX_LIST_ITEMS)
            {
                DumpList(objGlobal, objUtil, sDumpFolder);
            }
        }

        /// <summary>
        /// Writes the current list as the next file&lt;n&gt;; the count rises only once it is written.
        /// </summary>
        private void DumpList(EVSGlobals objGlobal, Util objUtil, string sDumpFolder)
        {
            if (m_Items.Count == 0)
            {
                return;
            }
            string sName = "file" + (Interlocked.Read(ref m_FileDmpCnt) + 1).ToString();
            if (objGlobal.NO_MIRROR_TRF)
            {
                objGlobal.HSH_SRC_NO_MIRROR[sName] = m_ListSrc;
            }
            if (!objUtil.WriteintoUTF8file(sDumpFolder, sName, string.Join("\r\n", m_Items) + "\r\n", true))
            {
                objGlobal.OPER_ABORT = true;
                m_Stop = true;
            }
            m_Items.Clear();
            Interlocked.Increment(ref m_FileDmpCnt);
        }

        private bool Stopped(EVSGlobals objGlobal)
        {
            return m_Stop || objGlobal.OPER_ABORT || objGlobal.OPER_CANCEL;
        }

        #endregion

        #region Status

        /// <summary>
        /// The highest list index dumped so far.
        /// </summary>
        public long GetEThFileDmpCnt()
        {
            return Interlocked.Read(ref m_FileDmpCnt);
        }

        public long GetEThOpenFileDmpCnt()
        {
            return 0;
        }

        public bool GetEThOpenFile()
        {
            return false;
        }

        public bool GetEThComplete()
        {
            return m_Complete;
        }

        public bool GetEThEmptySet()
        {
            return m_EmptySet;
        }

        public void EThRequestStop(bool bStop)
        {
            m_Stop = bStop;
        }

        public void JoinEnumThread()
        {
            if (m_EnumThread != null)
            {
                m_EnumThread.Join();
            }
        }

        #endregion
    }
}
