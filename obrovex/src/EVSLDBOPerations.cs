using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace obrovex
{
    /// <summary>
    /// The local file index: one record for each file held in the account's storage. The index
    /// and its pending batches are plain UTF-8 text files, one record a line, with tab-separated
    /// fields: op, remote path, size in bytes, file version, modified time, session version and
    /// image flag. Op "I" adds or replaces the record of a path, "D" removes a file and "F" removes
    /// every record under a folder path (ending in "/").
    /// The main index of a folder is LocalDB.ldb. A portable session writes its records into a
    /// batch file of its own (".temp", or ".ibt"); a merge folds every closed batch into LocalDB.ldb
    /// and deletes it. The portable list, search and size queries read LocalDB.ldb and write the
    /// same item lines the engine writes.
    /// </summary>
    public class EVSLDBOPerations
    {
        #region Variables

        public const string LDB_NAME = "LocalDB.ldb";

        /// <summary>
        /// Non-null while a database file is open; it holds the records not yet committed.
        /// </summary>
        public object objCdataBaseInterface = null;

        /// <summary>
        /// Every instance works on shared files (the merge thread, the session and the queries),
        /// so reads and writes of the files are serialised through one lock.
        /// </summary>
        private static readonly object m_FileLock = new object();
        private string m_DBRoot = "";
        private string EXEPATH = "";
        private string m_DBFile = "";
        private List<string> m_Pending = new List<string>();

        #endregion

        public EVSLDBOPerations(string sDBRoot, string sExePath)
        {
            m_DBRoot = AddSep(sDBRoot);
            EXEPATH = sExePath;
        }

        #region Open, write and close

        /// <summary>
        /// Opens the main index of the user under the application data folder.
        /// </summary>
        public void DB_InitializeLocalDB(string sAppPath, string sUsername, int nMode)
        {
            Open(AddSep(sAppPath) + ResourceDictionary.Resources.GetResource("IBCOMMON") + "\\" + sUsername.Trim() + "\\" + LDB_NAME);
        }

        /// <summary>
        /// Opens a batch file of the portable index; a merge moves its records into the index.
        /// </summary>
        public void DB_InitializePortableDB(string sPortablePath, string sUsername, int nMode, string sDBFile)
        {
            Open(AddSep(sPortablePath) + sDBFile);
        }

        private void Open(string sFile)
        {
            lock (m_FileLock)
            {
                Directory.CreateDirectory(sFile.Substring(0, sFile.Length - FileName(sFile).Length));
                File.AppendAllText(sFile, "");
                m_DBFile = sFile;
                m_Pending.Clear();
                objCdataBaseInterface = m_Pending;
            }
        }

        public void DB_InsertRecordDB(string sPath, string sSize, int nFileVer, string sModified, string sSessionVer, bool bImage)
        {
            AddRecord("I", sPath, sSize, nFileVer.ToString(), sModified, sSessionVer, bImage ? "1" : "0");
        }

        /// <summary>
        /// Version -2 marks a file found in sync: its record keeps the version it had.
        /// </summary>
        public void DB_UpdateRecordDB(string sPath, string sSize, int nFileVer, string sModified, int nMode, string sSessionVer, int nImage)
        {
            AddRecord("I", sPath, sSize, nFileVer.ToString(), sModified, sSessionVer, nImage.ToString());
        }

        /// <summary>
        /// Mode 1 removes the record of a file, or of everything under a folder; mode 2 commits.
        /// </summary>
        public void DB_DeleteRecordDB(string sPath, bool bFolder, int nMode)
        {
            if (nMode == 2)
            {
                DB_Commit();
            }
            else if (nMode == 1)
            {
                if (bFolder && !sPath.EndsWith("/"))
                {
                    sPath = sPath + "/";
                }
                AddRecord(bFolder ? "F" : "D", sPath, "0", "0", "", "", "0");
            }
        }

        /// <summary>
        /// Moves the record of a file, or every record under a folder (a path ending in "/"),
        /// from the old path to the new one, as read from the index: "D" or "F" for the old
        /// path and "I" for each new one.
        /// </summary>
        public void DB_RenameRecordDB(string sOldPath, string sNewPath)
        {
            bool bFolder = sOldPath.EndsWith("/");
            List<string[]> moved;
            lock (m_FileLock)
            {
                moved = Load(m_DBRoot + LDB_NAME).Values.Where(f => bFolder ? f[1].StartsWith(sOldPath, StringComparison.Ordinal) : f[1] == sOldPath).ToList();
            }
            AddRecord(bFolder ? "F" : "D", sOldPath, "0", "0", "", "", "0");
            foreach (string[] f in moved)
            {
                f[1] = sNewPath + f[1].Substring(sOldPath.Length);
                AddRecord(f);
            }
        }

        private void AddRecord(params string[] fields)
        {
            lock (m_FileLock)
            {
                m_Pending.Add(string.Join("\t", fields.Select(f => (f ?? "").Replace("\t", " "))));
            }
        }

        public void DB_Commit()
        {
            lock (m_FileLock)
            {
                if (m_DBFile != "" && m_Pending.Count > 0)
                {
                    File.AppendAllText(m_DBFile, string.Join("\n", m_Pending) + "\n", new UTF8Encoding(false));
                }
                m_Pending.Clear();
            }
        }

        /// <summary>
        /// Closes the open file; records not committed are dropped.
        /// </summary>
        public void DB_UnInitializeLocalDB()
        {
            lock (m_FileLock)
            {
                m_DBFile = "";
                m_Pending.Clear();
                objCdataBaseInterface = null;
            }
        }

        #endregion

        #region Merge, cleanup and rebuild

        /// <summary>
        /// Folds every closed batch file of this folder into the index, oldest first.
        /// </summary>
        public void DB_PortabledbMerge(string sUsername)
        {
            Compact(true);
        }

        /// <summary>
        /// Rewrites the index with one line for each live record.
        /// </summary>
        public void DB_CleanupDB(string sUsername)
        {
            Compact(false);
        }

        private void Compact(bool bMergeBatches)
        {
            lock (m_FileLock)
            {
                SortedDictionary<string, string[]> records = Load(m_DBRoot + LDB_NAME);
                List<FileInfo> batches = new List<FileInfo>();
                if (bMergeBatches && Directory.Exists(m_DBRoot))
                {
                    batches = Directory.GetFiles(m_DBRoot).Where(f => IsBatch(f) && FileName(f) != FileName(m_DBFile))
                        .Select(f => new FileInfo(f)).OrderBy(f => f.LastWriteTimeUtc).ThenBy(f => f.Name).ToList();
                    foreach (FileInfo batch in batches)
                    {
                        Replay(batch.FullName, records);
                    }
                }
                Save(records);
                foreach (FileInfo batch in batches)
                {
                    batch.Delete();
                }
            }
        }

        /// <summary>
        /// Builds the index again from the files in the storage folder: every file below it, but
        /// the index files at its top and the engine's own ".evs" folders, each with its version
        /// (older versions kept in its computer's ".evs/versions" folder, plus one). The caller writes "1"
        /// into the terminate file before the run; the rebuild stops, leaving the index as it
        /// was, once the file holds anything else.
        /// </summary>
        public void DB_RecreateDatabase(string sUsername, string sDBDir, string sSrcDir, string sTerminateFile)
        {
            SortedDictionary<string, string[]> records = new SortedDictionary<string, string[]>(StringComparer.Ordinal);
            string sRoot = AddSep(sSrcDir);
            string sSession = DateTime.Now.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture);
            Stack<string> folders = new Stack<string>(Directory.GetDirectories(sRoot));
            while (folders.Count > 0)
            {
                string sFolder = folders.Pop();
                if (File.Exists(sTerminateFile) && File.ReadAllText(sTerminateFile).Trim() != "1")
                {
                    return;
                }
                foreach (string sSub in Directory.GetDirectories(sFolder).Where(d => FileName(d) != ".evs"))
                {
                    folders.Push(sSub);
                }
                foreach (string sFile in Directory.GetFiles(sFolder))
                {
                    FileInfo file = new FileInfo(sFile);
                    string sKey = "/" + sFile.Substring(sRoot.Length).Replace('\\', '/').TrimStart('/');
                    int nSep = sKey.IndexOf('/', 1);
                    string sVersions = sRoot + sKey.Substring(1, nSep) + ".evs/versions" + sKey.Substring(nSep);
                    int nVersion = Directory.Exists(sVersions) ? Directory.GetFiles(sVersions).Length + 1 : 1;
                    records[sKey] = new string[] { "I", sKey, file.Length.ToString(), nVersion.ToString(),
                        file.LastWriteTime.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture), sSession, "0" };
                }
            }
            lock (m_FileLock)
            {
                string sSaveRoot = m_DBRoot;
                m_DBRoot = AddSep(sDBDir);
                Save(records);
                foreach (string sBatch in Directory.GetFiles(m_DBRoot).Where(IsBatch))
                {
                    File.Delete(sBatch);
                }
                m_DBRoot = sSaveRoot;
            }
        }

        private SortedDictionary<string, string[]> Load(string sFile)
        {
            SortedDictionary<string, string[]> records = new SortedDictionary<string, string[]>(StringComparer.Ordinal);
            Replay(sFile, records);
            return records;
        }

        private void Replay(string sFile, SortedDictionary<string, string[]> records)
        {
            if (!File.Exists(sFile))
            {
                return;
            }
            foreach (string sLine in File.ReadAllLines(sFile, Encoding.UTF8))
            {
                string[] f = sLine.Split('\t');
                string[] old;
                if (f.Length < 7)
                {
                    continue;
                }
                if (f[0] == "I")
                {
                    if (f[3] == "-2")
                    {
                        f[3] = records.TryGetValue(f[1], out old) ? old[3] : "1";
                    }
                    records[f[1]] = f;
                }
                else if (f[0] == "D")
                {
                    records.Remove(f[1]);
                }
                else if (f[0] == "F")
                {
                    foreach (string sKey in records.Keys.Where(k => k.StartsWith(f[1], StringComparison.Ordinal)).ToList())
                    {
                        records.Remove(sKey);
                    }
                }
            }
        }

        private void Save(SortedDictionary<string, string[]> records)
        {
            Directory.CreateDirectory(m_DBRoot);
            File.WriteAllLines(m_DBRoot + LDB_NAME + ".new", records.Values.Select(f => string.Join("\t", f)), new UTF8Encoding(false));
            File.Delete(m_DBRoot + LDB_NAME);
            File.Move(m_DBRoot + LDB_NAME + ".new", m_DBRoot + LDB_NAME);
        }

        #endregion

        #region Portable queries

        /// <summary>
        /// Answers "list" (the files and folders directly in sRemoteDir), "search" (files below
        /// sRemoteDir whose name matches the wildcard pattern, or contains a text without "*" or "?",
        /// paged by the search limit and row id)
        /// and "getsize" (size and count of the files below sRemoteDir) from the index of
        /// sPortablePath, writing the engine's item lines to sOutFile. Returns 1 on success.
        /// </summary>
        public int DB_PortableOPerations(string sPortablePath, string sUsername, string sRemoteDir, string sOutFile,
                                         string sPattern, string sOperation, string sSourcePath, GlobalType.SearchMethods searchType)
        {
            try
            {
                SortedDictionary<string, string[]> records;
                lock (m_FileLock)
                {
                    records = Load(AddSep(sPortablePath) + LDB_NAME);
                }
                string sDir = "/" + sRemoteDir.Replace('\\', '/').Trim('/') + "/";
                if (sDir == "//")
                {
                    sDir = "/";
                }
                var below = records.Values.Where(f => f[1].StartsWith(sDir, StringComparison.Ordinal));
                string sMatch = sPattern == "" ? "*" : sPattern;
                if (sOperation == "search" && sMatch.IndexOfAny(new[] { '*', '?' }) < 0)
                {
                    sMatch = "*" + sMatch + "*";
                }
                Regex pattern = new Regex("^" + Regex.Escape(sMatch).Replace(@"\*", ".*").Replace(@"\?", ".") + "$",
                                          searchType.setcase ? RegexOptions.None : RegexOptions.IgnoreCase);
                StringBuilder sOut = new StringBuilder();

                if (sOperation == "list")
                {
                    List<string> sFiles = new List<string>();
                    SortedSet<string> sFolders = new SortedSet<string>(StringComparer.Ordinal);
                    foreach (string[] f in below)
                    {
                        int nSep = f[1].IndexOf('/', sDir.Length);
                        if (nSep < 0)
                        {
                            sFiles.Add(Item(f[1], f[2], f[3], "", f[4]) + " restype=\"F\"/>");
                        }
                        else
                        {
                            sFolders.Add(f[1].Substring(0, nSep + 1));
                        }
                    }
                    foreach (string sFolder in sFolders)
                    {
                        sOut.Append(Item(sFolder, "0", "0", "", "") + " restype=\"D\"/>\r\n");
                    }
                    foreach (string sFile in sFiles)
                    {
                        sOut.Append(sFile + "\r\n");
                    }
                }
                else if (sOperation == "search" && !searchType.Trash)
                {
                    long nRefId = 0, nCount = 0;
                    foreach (string[] f in below.Where(f => pattern.IsMatch(f[1].Substring(f[1].LastIndexOf('/') + 1))))
                    {
                        nRefId++;
                        if (searchType.Limit && nRefId <= searchType.nStartVal)
                        {
                            continue;
                        }
                        if (searchType.Limit && nCount >= searchType.nMaxLimit)
                        {
                            break;
                        }
                        nCount++;
                        sOut.Append(Item(f[1], f[2], f[3], nRefId.ToString(), f[4]) + "/>\r\n");
                    }
                }
                else if (sOperation == "getsize")
                {
                    long nSize = 0, nCount = 0;
                    foreach (string[] f in below.Where(f => pattern.IsMatch(f[1].Substring(f[1].LastIndexOf('/') + 1))))
                    {
                        nSize += long.Parse(f[2]);
                        nCount++;
                    }
                    sOut.Append("<item folder_size=\"" + nSize + "\" files_count=\"" + nCount + "\"/>\r\n");
                }
                File.WriteAllText(sOutFile, sOut.ToString(), new UTF8Encoding(false));
                return 1;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// The start of an item line, in the engine's attribute order: fname first, so that a
        /// search for size=" never lands inside another attribute.
        /// </summary>
        private static string Item(string sName, string sSize, string sVer, string sRefId, string sModified)
        {
            string sEsc = sName.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("'", "&apos;").Replace("\"", "&quot;");
            return "<item fname=\"" + sEsc + "\" size=\"" + sSize + "\" file_ver=\"" + sVer + "\""
                + (sRefId != "" ? " ref_id=\"" + sRefId + "\"" : "") + " mod_time=\"" + sModified + "\"";
        }

        #endregion

        /// <summary>
        /// Records in Lastupdate.ini of the user when the local index was last listed for upload,
        /// under the given kind (NoSessionUpload, BgdLdb or SessionUpload).
        /// </summary>
        public void SetRestLdbIniUploadListing(string sKey, string sUsername)
        {
            Util objUtil = new Util(m_DBRoot, EXEPATH);
            objUtil.WriteUserProfile(m_DBRoot + ResourceDictionary.Resources.GetResource("IBCOMMON") + "\\" + sUsername.Trim() + "\\",
                                     "Lastupdate.ini", "LDB", sKey, DateTime.Now.ToString("yyyyMMddHHmmss"));
        }

        private static string AddSep(string sPath)
        {
            return (sPath.EndsWith("\\") || sPath.EndsWith("/")) ? sPath : sPath + "\\";
        }

        /// <summary>
        /// The last part of a path written with either separator.
        /// </summary>
        private static string FileName(string sPath)
        {
            return sPath.Substring(sPath.Replace('\\', '/').TrimEnd('/').LastIndexOf('/') + 1).TrimEnd('/', '\\');
        }

        private static bool IsBatch(string sPath)
        {
            return sPath.EndsWith(".ibt") || sPath.EndsWith(".temp");
        }
    }
}
