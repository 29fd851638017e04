using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using Microsoft.Win32;

namespace obrovex
{
    /// <summary>
    /// Shared helpers of both programs and the core: settings files (INI), text files, the trace
    /// and session logs, the registry, stored passwords, processes and progress messages.
    /// Folder arguments may come with or without a trailing separator. Apart from DeleteFileEx,
    /// no member throws: failures are traced and reported through the return value.
    /// </summary>
    public class Util
    {
        #region "Declarations"
        [StructLayout(LayoutKind.Sequential)]
        private struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, ref COPYDATASTRUCT lParam);

        private const int WM_COPYDATA = 0x4A;
        private const int INI_MAX_VALUE = 254;          // GetPrivateProfileString with a 255-char buffer
        private const long TRACE_MAX_BYTES = 1024 * 1024;
        private const string LOG_TIME = "MM/dd/yyyy H:mm:ss";

        /// <summary>
        /// One lock for every settings and log file: the backup threads and the UI write the same
        /// files.
        /// </summary>
        private static readonly object FileLock = new object();
        private static string sLastTimeStamp = "";

        private readonly string APPDATA_PATH;
        private readonly string EXEPATH;
        private readonly string IBCOMMON;
        private readonly string TRACE;
        private readonly string IBWINSERVERINI;
        private readonly string IBWINIDRIVEINI;
        private readonly string IBACKUPIDRIVE;
        #endregion

        /// <summary>
        /// sAppDataPath is the data folder (normally ending in a separator), sExePath the
        /// program folder. Both may be empty when only GetSysFont is wanted.
        /// </summary>
        public Util(string sAppDataPath, string sExePath)
        {
            APPDATA_PATH = sAppDataPath ?? "";
            EXEPATH = sExePath ?? "";
            IBCOMMON = ResourceDictionary.Resources.GetResource("IBCOMMON");
            TRACE = ResourceDictionary.Resources.GetResource("TraceFileName");
            IBWINSERVERINI = ResourceDictionary.Resources.GetResource("IBWINSERVERINI");
            IBWINIDRIVEINI = ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI");
            IBACKUPIDRIVE = ResourceDictionary.Resources.GetResource("IBACKUPIDRIVE");
        }

        #region "Paths, identity, environment"
        /// <summary>
        /// Joins a folder and a file name, adding a separator only when neither side has one.
        /// </summary>
        private static string Join(string sFolder, string sFile)
        {
            sFolder = sFolder ?? "";
            sFile = sFile ?? "";
            if (sFolder == "" || sFolder.EndsWith("\\") || sFolder.EndsWith("/") || sFile.StartsWith("\\") || sFile.StartsWith("/"))
                return sFolder + sFile;
            return sFolder + "\\" + sFile;
        }

        /// <summary>
        /// The folder part of a path, up to and including its last separator of either kind.
        /// </summary>
        private static string FolderOf(string sPath)
        {
            return sPath.Substring(0, sPath.LastIndexOfAny(new[] { '\\', '/' }) + 1);
        }

        private string CommonPath(string sFile)
        {
            return Join(APPDATA_PATH + IBCOMMON, sFile);
        }

        public string ConvertToUnixPath(string sPath)
        {
            return (sPath ?? "").Replace('\\', '/');
        }

        public string ConvertToWinPath(string sPath)
        {
            return (sPath ?? "").Replace('/', '\\');
        }

        /// <summary>
        /// There are no 8.3 names here: the folder itself is returned in the system's form, always
        /// with a trailing separator, since the caller appends the program name directly.
        /// </summary>
        public string GetShortPath(string sFolder)
        {
            string sPath = (sFolder ?? "").Replace('\\', Path.DirectorySeparatorChar);
            return sPath.EndsWith(Path.DirectorySeparatorChar.ToString()) ? sPath : sPath + Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// The computer name the user chose (IBMPC.txt in the user's folder), upper-cased, else the
        /// machine name.
        /// </summary>
        public string GetCompName(string sUsername)
        {
            string sName = "";
            Read_File(CommonPath((sUsername ?? "").Trim() + "\\"), "IBMPC.txt", ref sName);
            return sName.Trim().Trim('\0') != "" ? sName.Trim().Trim('\0').ToUpper() : Environment.MachineName.ToUpper();
        }

        /// <summary>
        /// The account prefix put before every remote path: "user@host::home". The host is the
        /// account's storage server from the per-user settings, else "localhost".
        /// </summary>
        public string GetModuleString(string sUsername, string sPassword)
        {
            string sHost = "";
            ReadUserProfile(CommonPath((sUsername ?? "").Trim() + "\\"), IBWINSERVERINI, IBACKUPIDRIVE, "QUOTASERVER", ref sHost);
            return (sUsername ?? "").Trim() + "@" + (sHost.Trim() != "" ? sHost.Trim() : "localhost") + "::home";
        }

        /// <summary>
        /// True when the engine program exists; otherwise the session log says why nothing runs.
        /// </summary>
        public bool CheckCLUDependency(string sExeFullPath, string sSessionFile, string sOpType)
        {
            if (File.Exists(sExeFullPath))
                return true;
            Write_Log("\\Session\\" + sOpType + "\\" + sSessionFile, "Unable to proceed. Reason : " + sExeFullPath + " not found", 2);
            Write_Trace("CheckCLUDependency: " + sExeFullPath + " not found");
            return false;
        }

        /// <summary>
        /// 1 for an image (thumbnails are made), 2 for a video, 0 for anything else, by extension.
        /// </summary>
        public int CheckforImageFile(string sPath)
        {
            string sExt = Path.GetExtension(sPath ?? "").ToLower();
            if (Array.IndexOf(new[] { ".jpg", ".jpeg", ".png", ".gif", ".bmp", ".tif", ".tiff" }, sExt) >= 0)
                return 1;
            if (Array.IndexOf(new[] { ".mp4", ".avi", ".mov", ".wmv", ".mpg", ".mpeg", ".mkv", ".3gp", ".m4v", ".flv" }, sExt) >= 0)
                return 2;
            return 0;
        }

        public bool ChkforWriteAccess_Folder(string sFolder)
        {
            try
            {
                string sProbe = Join(sFolder, Guid.NewGuid().ToString("N") + ".tmp");
                File.WriteAllText(sProbe, "");
                File.Delete(sProbe);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The name of the system's message font; the designers build their fonts from it.
        /// </summary>
        public string GetSysFont()
        {
            try
            {
                return SystemFonts.MessageBoxFont.Name;
            }
            catch
            {
                return "Microsoft Sans Serif";
            }
        }

        /// <summary>
        /// "XP", "2003", "Vista", "7", "8" for those Windows versions, the major version number for
        /// later ones, and the platform name elsewhere.
        /// </summary>
        public string GetOSVersion()
        {
            OperatingSystem os = Environment.OSVersion;
            if (os.Platform != PlatformID.Win32NT)
                return os.Platform.ToString();
            switch (os.Version.Major * 10 + os.Version.Minor)
            {
                case 51: return "XP";
                case 52: return "2003";
                case 60: return "Vista";
                case 61: return "7";
                case 62:
                case 63: return "8";
                default: return os.Version.Major.ToString();
            }
        }

        public int getOSArchitecture()
        {
            return Environment.Is64BitOperatingSystem ? 64 : 32;
        }
        #endregion

        #region "File I/O"
        /// <summary>
        /// Reads a whole text file that other writers may hold open. A byte order mark decides the
        /// encoding; without one the given encoding is used.
        /// </summary>
        private static string ReadText(string sPath, Encoding enc)
        {
            using (FileStream fs = new FileStream(sPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            using (StreamReader sr = new StreamReader(fs, enc, true))
            {
                return sr.ReadToEnd();
            }
        }

        private bool ReadInto(string sFolder, string sFile, Encoding enc, bool bFirstLine, ref string sData)
        {
            try
            {
                string sPath = Join(sFolder, sFile);
                if (!File.Exists(sPath))
                    return false;
                string sText = ReadText(sPath, enc);
                sData = bFirstLine ? (new StringReader(sText).ReadLine() ?? "") : sText;
                return true;
            }
            catch (Exception ex)
            {
                Write_Trace("Error reading " + sFile + ": " + ex.Message);
                return false;
            }
        }

        private bool WriteText(string sFolder, string sFile, string sData, Encoding enc, bool bAppend)
        {
            try
            {
                lock (FileLock)
                {
                    if ((sFolder ?? "") != "")
                        Directory.CreateDirectory(sFolder);
                    if (bAppend)
                        File.AppendAllText(Join(sFolder, sFile), sData ?? "", enc);
                    else
                        File.WriteAllText(Join(sFolder, sFile), sData ?? "", enc);
                }
                return true;
            }
            catch (Exception ex)
            {
                Write_Trace("Error writing " + sFile + ": " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// The whole UTF-8 file (a BOM is allowed). Every mode reads the whole file.
        /// </summary>
        public bool ReadUTF8file(string sFolder, string sFile, ref string sData, int nMode)
        {
            return ReadInto(sFolder, sFile, Encoding.UTF8, false, ref sData);
        }

        /// <summary>
        /// Creates the folder and writes UTF-8 without a BOM (command files, file lists and the
        /// bandwidth file, all read by the engine). False appends.
        /// </summary>
        public bool WriteintoUTF8file(string sFolder, string sFile, string sData, bool bOverwrite)
        {
            return WriteText(sFolder, sFile, sData, new UTF8Encoding(false), !bOverwrite);
        }

        /// <summary>
        /// The whole file, in the encoding its BOM names (UTF-16 files written by WriteFile).
        /// </summary>
        public bool Read_File(string sFolder, string sFile, ref string sData)
        {
            return ReadInto(sFolder, sFile, Encoding.UTF8, false, ref sData);
        }

        public bool Read_File_ASCII(string sFolder, string sFile, ref string sData)
        {
            return ReadInto(sFolder, sFile, Encoding.ASCII, false, ref sData);
        }

        public bool Read_File_Line(string sFolder, string sFile, ref string sData)
        {
            return ReadInto(sFolder, sFile, Encoding.UTF8, true, ref sData);
        }

        /// <summary>
        /// Creates the folder and replaces the file; the encoding's BOM is written first.
        /// </summary>
        public bool WriteFile(string sFolder, string sFile, string sData, Encoding enc)
        {
            return WriteText(sFolder, sFile, sData, enc, false);
        }

        /// <summary>
        /// Appends; a new file starts with the encoding's BOM.
        /// </summary>
        public bool WriteFile_Append(string sFolder, string sFile, string sData, Encoding enc)
        {
            return WriteText(sFolder, sFile, sData, enc, true);
        }

        /// <summary>
        /// Appends or replaces, with or without a CRLF after the data. nFormat 1 marks an item line
        /// of a session log, which is written in the log's item layout
        /// "[SUCCESS] [MM/dd/yyyy H:mm:ss] [data]"; 0 writes the data as it is.
        /// </summary>
        public bool File_WriteAppend(string sFolder, string sFile, string sData, bool bAppend, bool bNewLine, int nFormat, Encoding enc)
        {
            if (nFormat == 1)
                sData = "[SUCCESS] [" + DateTime.Now.ToString(LOG_TIME) + "] [" + sData + "]";
            return WriteText(sFolder, sFile, sData + (bNewLine ? "\r\n" : ""), enc, bAppend);
        }

        /// <summary>
        /// Copies a file list, replacing the target; a failure is written to the session log.
        /// </summary>
        public bool CopyFile(string sSource, string sDest, string sOpType, string sSessionFile)
        {
            try
            {
                File.Copy(sSource, sDest, true);
                return true;
            }
            catch (Exception ex)
            {
                Write_Log("\\Session\\" + sOpType + "\\" + sSessionFile, "[Unable to copy " + sSource + ". Reason : " + ex.Message + "]", 2);
                return false;
            }
        }

        /// <summary>
        /// True deletes a folder with its contents, false a file. A missing path is no error.
        /// </summary>
        public void Delete(bool bFolder, string sPath)
        {
            try
            {
                if (bFolder && Directory.Exists(sPath))
                    Directory.Delete(sPath, true);
                else if (!bFolder && File.Exists(sPath))
                    File.Delete(sPath);
            }
            catch (Exception ex)
            {
                Write_Trace("Error in Delete " + sPath + ": " + ex.Message);
            }
        }

        /// <summary>
        /// Deletes a file; unlike the other members it lets an IOException through.
        /// </summary>
        public void DeleteFileEx(string sPath)
        {
            File.Delete(sPath);
        }

        public void DeleteFileFolderList(List<string> lstPaths)
        {
            foreach (string sPath in lstPaths)
            {
                Delete(Directory.Exists(sPath), sPath);
            }
        }

        /// <summary>
        /// Where the shadow-copy folder keeps the copy of a listed file: its path without drive
        /// colon and leading separators, below the folder.
        /// </summary>
        private static string RelativeCopyPath(string sListedPath)
        {
            return sListedPath.Replace(":", "").TrimStart('\\', '/');
        }

        /// <summary>
        /// Removes the copies that MoveFilesToVSSTemp made for this list.
        /// </summary>
        public bool DeleteFilesFromVSSTemp(string sVSSTemp, string sDumpDir, string sListFile)
        {
            string sList = "";
            ReadUTF8file(sDumpDir, sListFile, ref sList, -1);
            foreach (string sLine in sList.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                Delete(false, Join(sVSSTemp, RelativeCopyPath(sLine)));
            }
            return true;
        }

        /// <summary>
        /// Copies every file of the list below eng.sVSSTemp, keeping its path, and returns the list
        /// of those relative paths: the engine then reads the files from the copy.
        /// </summary>
        public bool MoveFilesToVSSTemp(EVSGlobals objGlobal, ref GlobalType.ENGINE eng, string sDumpDir, string sListFile, out string sNewList)
        {
            StringBuilder sbList = new StringBuilder();
            sNewList = "";
            try
            {
                string sList = "";
                if (!ReadUTF8file(sDumpDir, sListFile, ref sList, -1))
                    return false;
                foreach (string sLine in sList.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string sCopy = Join(eng.sVSSTemp, RelativeCopyPath(sLine));
                    Directory.CreateDirectory(FolderOf(sCopy));
                    File.Copy(sLine, sCopy, true);
                    sbList.Append(RelativeCopyPath(sLine) + "\n");
                }
                sNewList = sbList.ToString();
                return true;
            }
            catch (Exception ex)
            {
                Write_Trace("Error in MoveFilesToVSSTemp: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Returns the engine output (APPDATA\eng.sIBTemp\eng.sOutputLog) written since the last
        /// call. While the engine runs only whole lines are returned and the offset is kept in
        /// eng.nLPrevFileLength; once the engine has stopped (eng.iStatus false) the rest is
        /// returned and eng.bEof is set, which lets the session go on to the next list.
        /// </summary>
        public bool ReadFilefromeNPos(ref GlobalType.ENGINE eng, Util objUtil, out string sChunk)
        {
            sChunk = "";
            bool bRunning = eng.iStatus;
            try
            {
                string sPath = APPDATA_PATH + eng.sIBTemp + "\\" + eng.sOutputLog;
                if (File.Exists(sPath))
                {
                    byte[] bData;
                    using (FileStream fs = new FileStream(sPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                    {
                        // A shorter file is a new run's output.
                        if (fs.Length < eng.nLPrevFileLength)
                            eng.nLPrevFileLength = 0;
                        fs.Seek(eng.nLPrevFileLength, SeekOrigin.Begin);
                        bData = new BinaryReader(fs).ReadBytes((int)(fs.Length - eng.nLPrevFileLength));
                    }
                    int nUse = bRunning ? Array.LastIndexOf(bData, (byte)'\n') + 1 : bData.Length;
                    sChunk = Encoding.UTF8.GetString(bData, 0, nUse);
                    eng.nLPrevFileLength += nUse;
                    eng.sRemainPart = "";
                }
                if (!bRunning)
                    eng.bEof = true;
                return true;
            }
            catch (Exception ex)
            {
                Write_Trace("Error in ReadFilefromeNPos: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Copies the session log to its per-user copy; bOverwrite replaces an older copy.
        /// </summary>
        public void ReadDataBlockByBlock(EVSGlobals objGlobal, string sSource, string sDest, bool bOverwrite)
        {
            try
            {
                Directory.CreateDirectory(FolderOf(sDest));
                File.Copy(sSource, sDest, bOverwrite);
            }
            catch (Exception ex)
            {
                Write_Trace("Error in ReadDataBlockByBlock: " + ex.Message);
            }
        }

        /// <summary>
        /// The end of a log: about nMaxBytes bytes, counted at nBytesPerChar bytes a character,
        /// starting after the first cSep of that part so that no line is cut.
        /// </summary>
        public string ReadLogFile(string sPath, char cSep, int nMaxBytes, int nBytesPerChar)
        {
            try
            {
                string sText = ReadText(sPath, Encoding.UTF8);
                int nChars = nMaxBytes / Math.Max(nBytesPerChar, 1);
                if (sText.Length > nChars)
                {
                    sText = sText.Substring(sText.Length - nChars);
                    sText = sText.Substring(sText.IndexOf(cSep) + 1);
                }
                return sText;
            }
            catch (Exception ex)
            {
                Write_Trace("Error in ReadLogFile: " + ex.Message);
                return "";
            }
        }

        /// <summary>
        /// The first nCount characters of a file in the common folder (the schedule file's status
        /// flag).
        /// </summary>
        public bool ReadFileBits(string sFile, int nCount, ref string sValue)
        {
            string sText = "";
            if (!Read_File(APPDATA_PATH + IBCOMMON + "\\", sFile, ref sText))
                return false;
            sValue = sText.Length > nCount ? sText.Substring(0, nCount) : sText;
            return true;
        }

        /// <summary>
        /// Replaces the status flag, the first character of a UTF-16 file in the common folder.
        /// </summary>
        public bool WriteFirstBit(string sFile, string sBit)
        {
            try
            {
                // Decoded with the byte order mark kept as a character, so the flag is the
                // second character.
                string sText = Encoding.Unicode.GetString(File.ReadAllBytes(CommonPath(sFile)));
                return WriteFile(APPDATA_PATH + IBCOMMON + "\\", sFile, sBit + sText.Substring(2), Encoding.Unicode);
            }
            catch (Exception ex)
            {
                Write_Trace("Error in WriteFirstBit: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// A finished ".temp" index of a session becomes "&lt;name&gt;.ibt", the form the merge
        /// picks up.
        /// </summary>
        public bool RenameIBTFileForMerge(string sFolder, string sTempDbName)
        {
            try
            {
                string sSource = Join(sFolder, sTempDbName);
                if (!File.Exists(sSource))
                    return false;
                string sDest = (sSource.EndsWith(".temp") ? sSource.Substring(0, sSource.Length - 5) : sSource) + ".ibt";
                if (File.Exists(sDest))
                    File.Delete(sDest);
                File.Move(sSource, sDest);
                return true;
            }
            catch (Exception ex)
            {
                Write_Trace("Error in RenameIBTFileForMerge: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// The size (files only) and the last write time of a local file or folder. sFormat uses
        /// YYYY, MM, DD, hh (24 hours), mm, ss; an empty one gives the local default form.
        /// </summary>
        public void GetFileFolderDetails(bool bFile, string sPath, string sFormat, out long nSize, out string sModified)
        {
            nSize = 0;
            sModified = "";
            try
            {
                FileSystemInfo info = bFile ? (FileSystemInfo)new FileInfo(sPath) : new DirectoryInfo(sPath);
                if (!info.Exists)
                    return;
                if (bFile)
                    nSize = ((FileInfo)info).Length;
                string sNetFormat = (sFormat ?? "").Replace("YYYY", "yyyy").Replace("DD", "dd").Replace("hh", "HH");
                sModified = sNetFormat == "" ? info.LastWriteTime.ToString() : info.LastWriteTime.ToString(sNetFormat, CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                Write_Trace("Error in GetFileFolderDetails: " + ex.Message);
            }
        }

        /// <summary>
        /// The source folder that the enumeration recorded for a list file.
        /// </summary>
        public bool RetrieveNoMirrorSrc(EVSGlobals objGlobal, string sListFile, ref string sSource)
        {
            try
            {
                object oSource = objGlobal.HSH_SRC_NO_MIRROR[sListFile];
                if (oSource == null)
                    return false;
                sSource = oSource.ToString();
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region "Trace, session log, history"
        /// <summary>
        /// Appends "[MM/dd/yyyy H:mm:ss] text" to the trace file (UTF-8) in the common folder.
        /// </summary>
        public void Write_Trace(string sText)
        {
            try
            {
                if (APPDATA_PATH == "" || TRACE == "")
                    return;
                lock (FileLock)
                {
                    Directory.CreateDirectory(APPDATA_PATH + IBCOMMON);
                    File.AppendAllText(CommonPath(TRACE), "[" + DateTime.Now.ToString(LOG_TIME) + "] " + sText + "\r\n", new UTF8Encoding(false));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Keeps the trace file under 1 MB by dropping its older half. The trace file's name is
        /// matched without regard to case, as Windows does.
        /// </summary>
        public void TruncateLogTrace(string sFile)
        {
            try
            {
                string sPath = CommonPath(string.Equals(sFile, TRACE, StringComparison.OrdinalIgnoreCase) ? TRACE : sFile);
                lock (FileLock)
                {
                    if (!File.Exists(sPath) || new FileInfo(sPath).Length <= TRACE_MAX_BYTES)
                        return;
                    string sText = ReadText(sPath, Encoding.UTF8);
                    sText = sText.Substring(sText.Length / 2);
                    File.WriteAllText(sPath, sText.Substring(sText.IndexOf('\n') + 1), new UTF8Encoding(false));
                }
            }
            catch (Exception ex)
            {
                Write_Trace("Error in TruncateLogTrace: " + ex.Message);
            }
        }

        /// <summary>
        /// Appends a line to a session log, APPDATA + IBCOMMON + sRelPath, in UTF-16 like the other
        /// session logs. Kind 2 (an error or file line) gives "[ERROR] [MM/dd/yyyy H:mm:ss] [text]",
        /// any other kind (headers, summary, counts) "[text]". LogManager reads the summary back.
        /// </summary>
        public void Write_Log(string sRelPath, string sText, int nKind)
        {
            string sLine = nKind == 2 ? "[ERROR] [" + DateTime.Now.ToString(LOG_TIME) + "] [" + sText + "]" : "[" + sText + "]";
            string sPath = APPDATA_PATH + IBCOMMON + sRelPath;
            WriteText(FolderOf(sPath), sPath.Substring(FolderOf(sPath).Length), sLine + "\r\n", Encoding.Unicode, true);
        }

        /// <summary>
        /// Appends lines already in the session log's layout.
        /// </summary>
        public void Write_Log_Bulk(string sFolder, string sFile, string sText)
        {
            WriteText(sFolder, sFile, sText + "\r\n", Encoding.Unicode, true);
        }

        /// <summary>
        /// Writes the bandwidth setting (percent, 100 when unlimited) into the session log.
        /// </summary>
        public void ThrottleValueLogEntry(string sOpType, string sSessionFile)
        {
            string sValue = "";
            ReadUserProfile(APPDATA_PATH + IBCOMMON + "\\", IBWINIDRIVEINI, IBACKUPIDRIVE, "BANDWIDTH", ref sValue);
            sValue = (sValue.Trim() == "" || sValue.Trim() == "0") ? "100" : sValue.Trim();
            Write_Log("\\Session\\" + sOpType + "\\" + sSessionFile, "Bandwidth throttle : " + sValue + "%", 3);
        }

        /// <summary>
        /// A new name for a session or temporary file, "yyyy-MM-dd HH-mm-ss-fff" (it contains a
        /// space); two calls never give the same name.
        /// </summary>
        public bool CreateTimeStampFile(ref string sName)
        {
            lock (FileLock)
            {
                string sStamp;
                do
                {
                    sStamp = DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss-fff", CultureInfo.InvariantCulture);
                } while (sStamp == sLastTimeStamp);
                sLastTimeStamp = sStamp;
                sName = sStamp;
            }
            return true;
        }

        /// <summary>
        /// The name of the per-user copy of a session log (IBCOMMON\logs\user\computer\log\): the
        /// session's own name.
        /// </summary>
        public void CreateXMLTimeStampFile(string sSessionFile, ref string sLogName)
        {
            sLogName = sSessionFile;
        }

        /// <summary>
        /// The fixed session name of continuous-protection runs.
        /// </summary>
        public string CreateCDPTimeStampFile()
        {
            return "CDP";
        }

        private void AppendXmlRecord(string sFile, bool bReplace, params string[] sAttributes)
        {
            try
            {
                lock (FileLock)
                {
                    string sFolder = CommonPath("Session\\LOGXML\\");
                    Directory.CreateDirectory(sFolder);
                    XmlDocument doc = new XmlDocument();
                    if (!bReplace && File.Exists(sFolder + sFile))
                    {
                        using (FileStream fs = File.OpenRead(sFolder + sFile))
                            doc.Load(fs);
                    }
                    else
                    {
                        doc.AppendChild(doc.CreateElement("sessions"));
                    }
                    XmlElement record = doc.CreateElement("session");
                    for (int i = 0; i + 1 < sAttributes.Length; i += 2)
                        record.SetAttribute(sAttributes[i], sAttributes[i + 1]);
                    doc.DocumentElement.AppendChild(record);
                    using (FileStream fs = File.Create(sFolder + sFile))
                        doc.Save(fs);
                }
            }
            catch (Exception ex)
            {
                Write_Trace("Error writing " + sFile + ": " + ex.Message);
            }
        }

        /// <summary>
        /// Adds a session to the user's history, IBCOMMON\Session\LOGXML\&lt;user&gt;.xml:
        /// &lt;sessions&gt;&lt;session start end user name status total success sync error op/&gt;.
        /// Status 1 is success, otherwise a GlobalType.JOBEXIT_STATUS value.
        /// </summary>
        public void WriteToXMLFile(string sStart, string sEnd, string sUsername, string sSessionFile, int nStatus, long nTotal, long nSuccess, long nSync, long nError, string sOpType, string sKind)
        {
            AppendXmlRecord((sUsername ?? "").Trim() + ".xml", false, "start", sStart, "end", sEnd, "user", sUsername, "name", sSessionFile,
                "status", nStatus.ToString(), "total", nTotal.ToString(), "success", nSuccess.ToString(), "sync", nSync.ToString(),
                "error", nError.ToString(), "op", sOpType);
        }

        /// <summary>
        /// Marks the running session: IBCOMMON\Session\LOGXML\CurrIntBackup.xml or
        /// CurrIntRestore.xml, removed again when the session ends.
        /// </summary>
        public void WriteToTempXMLFile(string sStart, string sUsername, string sOpType, string sSessionFile)
        {
            string sOp = (sOpType ?? "").ToLower();
            sOp = sOp == "" ? "" : char.ToUpper(sOp[0]) + sOp.Substring(1);
            AppendXmlRecord("CurrInt" + sOp + ".xml", true, "start", sStart, "user", sUsername, "op", sOpType, "name", sSessionFile);
        }
        #endregion

        #region "Settings: INI, registry, credentials"
        private static string[] IniLines(string sPath)
        {
            return File.Exists(sPath) ? ReadText(sPath, Encoding.UTF8).Replace("\r", "").Split('\n') : new string[0];
        }

        /// <summary>
        /// The section name of a "[name]" line, or null for any other line.
        /// </summary>
        private static string IniSection(string sLine)
        {
            sLine = sLine.Trim();
            return sLine.StartsWith("[") && sLine.EndsWith("]") ? sLine.Substring(1, sLine.Length - 2).Trim() : null;
        }

        private static bool IniKeyIs(string sLine, string sKey)
        {
            int nEq = sLine.IndexOf('=');
            return nEq > 0 && string.Equals(sLine.Substring(0, nEq).Trim(), sKey, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Reads sKey of sSection in the INI file sFolder\sIniFile as GetPrivateProfileString does:
        /// names are matched without regard to case, the value is trimmed, one pair of surrounding
        /// quotes is removed and at most 254 characters are kept. A missing file, section or key
        /// gives "". False only when the file could not be read.
        /// </summary>
        public bool ReadUserProfile(string sFolder, string sIniFile, string sSection, string sKey, ref string sValue)
        {
            sValue = "";
            try
            {
                string sCurrent = null;
                foreach (string sLine in IniLines(Join(sFolder, sIniFile)))
                {
                    string sName = IniSection(sLine);
                    if (sName != null)
                    {
                        sCurrent = sName;
                    }
                    else if (string.Equals(sCurrent, sSection, StringComparison.OrdinalIgnoreCase) && IniKeyIs(sLine, sKey))
                    {
                        string sText = sLine.Substring(sLine.IndexOf('=') + 1).Trim();
                        if (sText.Length > 1 && (sText[0] == '"' || sText[0] == '\'') && sText[sText.Length - 1] == sText[0])
                            sText = sText.Substring(1, sText.Length - 2);
                        sValue = sText.Length > INI_MAX_VALUE ? sText.Substring(0, INI_MAX_VALUE) : sText;
                        break;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Write_Trace("Error in ReadUserProfile " + sIniFile + ": " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Sets sKey of sSection, replacing the key's line or adding it at the end of the section;
        /// the folder, file and section are created as needed. The file is UTF-8 with CRLF lines.
        /// </summary>
        public bool WriteUserProfile(string sFolder, string sIniFile, string sSection, string sKey, string sValue)
        {
            try
            {
                lock (FileLock)
                {
                    string sPath = Join(sFolder, sIniFile);
                    List<string> lstLines = new List<string>(IniLines(sPath));
                    while (lstLines.Count > 0 && lstLines[lstLines.Count - 1].Trim() == "")
                        lstLines.RemoveAt(lstLines.Count - 1);
                    string sEntry = sKey + "=" + sValue;
                    int nInsert = -1;
                    bool bInSection = false;
                    for (int i = 0; i < lstLines.Count; i++)
                    {
                        string sName = IniSection(lstLines[i]);
                        if (sName != null)
                        {
                            if (bInSection)
                                break;
                            bInSection = string.Equals(sName, sSection, StringComparison.OrdinalIgnoreCase);
                        }
                        else if (bInSection && IniKeyIs(lstLines[i], sKey))
                        {
                            lstLines[i] = lstLines[i].Substring(0, lstLines[i].IndexOf('=') + 1) + sValue;
                            nInsert = -2;
                            break;
                        }
                        if (bInSection && lstLines[i].Trim() != "")
                            nInsert = i + 1;
                    }
                    if (nInsert == -1)
                    {
                        lstLines.Add("[" + sSection + "]");
                        lstLines.Add(sEntry);
                    }
                    else if (nInsert >= 0)
                    {
                        lstLines.Insert(nInsert, sEntry);
                    }
                    if ((sFolder ?? "") != "")
                        Directory.CreateDirectory(sFolder);
                    File.WriteAllText(sPath, string.Join("\r\n", lstLines) + "\r\n", new UTF8Encoding(false));
                }
                return true;
            }
            catch (Exception ex)
            {
                Write_Trace("Error in WriteUserProfile " + sIniFile + ": " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// WriteUserProfile on the user's server settings (IBCOMMON\user\IBWINSERVERINI, product
        /// section).
        /// </summary>
        public bool WriteUserServerProfile(string sKey, string sValue, string sUsername)
        {
            return WriteUserProfile(CommonPath((sUsername ?? "").Trim() + "\\"), IBWINSERVERINI, IBACKUPIDRIVE, sKey, sValue);
        }

        /// <summary>
        /// The account's server from the user's settings (sFolder\user\sIniFile), else the
        /// account server of the edition settings (ServerAddress).
        /// </summary>
        public bool ReadServerProfile(string sFolder, string sIniFile, string sSection, string sKey, string sUsername, string sPassword, ref string sValue)
        {
            bool bRead = ReadUserProfile(Join(sFolder, (sUsername ?? "").Trim() + "\\"), sIniFile, sSection, sKey, ref sValue);
            if (sValue.Trim() == "")
                sValue = ResourceDictionary.Resources.GetResource("ServerAddress");
            return bRead;
        }

        private static RegistryKey Hive(string sHive)
        {
            return sHive == "HKEY_LOCAL_MACHINE" ? Registry.LocalMachine : Registry.CurrentUser;
        }

        /// <summary>
        /// A value of HKEY_CURRENT_USER or HKEY_LOCAL_MACHINE, or null.
        /// </summary>
        public object ReadFromRegistry(string sHive, string sSubKey, string sName)
        {
            try
            {
                using (RegistryKey key = Hive(sHive).OpenSubKey(sSubKey))
                    return key == null ? null : key.GetValue(sName);
            }
            catch (Exception ex)
            {
                Write_Trace("Error in ReadFromRegistry: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Writes a value, creating the key; sKind names a RegistryValueKind ("String").
        /// </summary>
        public void WriteIntoRegistry(string sHive, string sSubKey, string sName, string sValue, string sKind)
        {
            try
            {
                using (RegistryKey key = Hive(sHive).CreateSubKey(sSubKey))
                    key.SetValue(sName, sValue, (RegistryValueKind)Enum.Parse(typeof(RegistryValueKind), sKind, true));
            }
            catch (Exception ex)
            {
                Write_Trace("Error in WriteIntoRegistry: " + ex.Message);
            }
        }

        public void ReadSubKeysFromRegistry(string sHive, string sSubKey, ref List<string> lstSubKeys)
        {
            try
            {
                using (RegistryKey key = Hive(sHive).OpenSubKey(sSubKey))
                {
                    if (key != null)
                        lstSubKeys.AddRange(key.GetSubKeyNames());
                }
            }
            catch (Exception ex)
            {
                Write_Trace("Error in ReadSubKeysFromRegistry: " + ex.Message);
            }
        }

        /// <summary>
        /// The engine-encoded password and key stored after sign-in (IBCOMMON\user\&lt;user&gt;enctxt
        /// and ibwtempenctxt), decrypted; "" when missing.
        /// </summary>
        public void ReadEvsEncPswdPvtKey(string sUsername, ref string sEncPassword, ref string sEncKey)
        {
            string sFolder = CommonPath((sUsername ?? "").Trim() + "\\");
            string sPassword = "", sKey = "";
            Read_File(sFolder, (sUsername ?? "").Trim() + "enctxt", ref sPassword);
            Read_File(sFolder, "ibwtempenctxt", ref sKey);
            sEncPassword = DecryptPwd(sPassword);
            sEncKey = DecryptPwd(sKey);
        }
        #endregion

        #region "Strings and encoding"
        /// <summary>
        /// The value when it parses as the named type (int16, int32/int, int64, double), else "0".
        /// </summary>
        public string ConvertToType(string sType, string sValue)
        {
            bool bOk;
            switch ((sType ?? "").ToLower())
            {
                case "int16": bOk = short.TryParse(sValue, out _); break;
                case "int":
                case "int32": bOk = int.TryParse(sValue, out _); break;
                case "int64": bOk = long.TryParse(sValue, out _); break;
                case "double": bOk = double.TryParse(sValue, out _); break;
                default: bOk = false; break;
            }
            return bOk ? sValue : "0";
        }

        /// <summary>
        /// The text between the first sAttribute (for example "size=\"") and the next quote; fname
        /// values have their XML entities decoded.
        /// </summary>
        public string GetAttributeValue(string sAttribute, string sLine)
        {
            try
            {
                int nStart = sLine.IndexOf(sAttribute);
                if (nStart < 0)
                    return "";
                nStart += sAttribute.Length;
                int nEnd = sLine.IndexOf("\"", nStart);
                if (nEnd <= nStart)
                    return "";
                string sData = sLine.Substring(nStart, nEnd - nStart);
                if (sAttribute == "fname=\"")
                    sData = sData.Replace("&apos;", "'").Replace("&quot;", "\"").Replace("&amp;", "&").Replace("&gt;", ">").Replace("&lt;", "<");
                return sData;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// The leading number of a text such as "123.4kB/s", 0 when there is none.
        /// </summary>
        public double KeepOnlyNumbers(string sText)
        {
            Match m = Regex.Match(sText ?? "", @"\d+(\.\d+)?");
            return m.Success ? double.Parse(m.Value, CultureInfo.InvariantCulture) : 0;
        }

        private static readonly string[] SizeUnits = { "B", "KB", "MB", "GB", "TB" };

        /// <summary>
        /// "1.50 KB" style: divided by 1024 while at least 1024 remains, two decimals.
        /// </summary>
        public string FormatSize(long nBytes)
        {
            double dSize = nBytes;
            int nUnit = 0;
            while (dSize >= 1024 && nUnit < SizeUnits.Length - 1)
            {
                dSize /= 1024;
                nUnit++;
            }
            return string.Format("{0:0.00} {1}", dSize, SizeUnits[nUnit]);
        }

        /// <summary>
        /// The byte count of a FormatSize text ("1.50 KB" gives "1536"); "0" when it is not one.
        /// </summary>
        public string GetProperBytes(string sDisplaySize)
        {
            try
            {
                string[] sParts = sDisplaySize.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                int nUnit = sParts.Length > 1 ? Math.Max(Array.IndexOf(SizeUnits, sParts[1].ToUpper()), 0) : 0;
                return ((long)Math.Round(double.Parse(sParts[0]) * Math.Pow(1024, nUnit))).ToString();
            }
            catch
            {
                return "0";
            }
        }

        /// <summary>
        /// Removes a marker and the number that follows it, as a restored version's name carries
        /// "_IBVER" and its version ("a.txt_IBVER2" gives "a.txt").
        /// </summary>
        public string RemoveSepcificString(string sText, string sMarker)
        {
            return string.IsNullOrEmpty(sMarker) ? sText : Regex.Replace(sText ?? "", Regex.Escape(sMarker) + "[0-9]*", "");
        }

        /// <summary>
        /// Removes trailing newlines and NULs; "" for null.
        /// </summary>
        public string StripNull(string sText, bool bFlag)
        {
            return sText == null ? "" : sText.TrimEnd('\n', '\0');
        }

        /// <summary>
        /// Encrypts a stored password or key for the current user of this machine (Windows data
        /// protection), as Base64. Both programs read what the other wrote.
        /// </summary>
        public string EncryptPwd(string sPlain)
        {
            try
            {
                return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(sPlain ?? ""), null, DataProtectionScope.CurrentUser));
            }
            catch (Exception ex)
            {
                Write_Trace("Error in EncryptPwd: " + ex.Message);
                return "";
            }
        }

        /// <summary>
        /// The reverse of EncryptPwd; "" for an empty or unreadable value.
        /// </summary>
        public string DecryptPwd(string sEncrypted)
        {
            try
            {
                string sText = (sEncrypted ?? "").Trim().Trim('\0');
                if (sText == "")
                    return "";
                return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(sText), null, DataProtectionScope.CurrentUser));
            }
            catch (Exception ex)
            {
                Write_Trace("Error in DecryptPwd: " + ex.Message);
                return "";
            }
        }

        /// <summary>
        /// string.Format; the format itself when the arguments do not fit it.
        /// </summary>
        public static string GetMsg(string sFormat, params object[] args)
        {
            try
            {
                return string.Format(sFormat, args);
            }
            catch (FormatException)
            {
                return sFormat;
            }
        }

        /// <summary>
        /// One record of the schedule file: 20 fields separated by two backspaces. A line with
        /// another number of fields (the status line) only fills username, from its first field.
        /// </summary>
        public GlobalType.Scheduledval SchstringtoSchvalstruct(string sLine)
        {
            GlobalType.Scheduledval sch = new GlobalType.Scheduledval();
            try
            {
                string[] f = sLine.Split(new string[] { "\b\b" }, StringSplitOptions.None);
                if (f.Length == 20)
                {
                    sch.recordno = f[0];
                    sch.BackupsetName = f[1];
                    sch.Nexttransfer = f[2];
                    sch.Actualtransfer = f[3];
                    sch.destination = f[4];
                    sch.Frequency = f[5];
                    sch.Type = f[6];
                    sch.Mailto = f[8];
                    sch.Ccto = f[9];
                    sch.hostname = f[10];
                    sch.Attachlog = f[11];
                    sch.EncOption = f[12];
                    sch.Mirroring = f[13];
                    sch.mailnoti = f[14];
                    sch.Datesort = f[15];
                    sch.username = f[16];
                    sch.deletefile = f[18];
                    sch.ScheduledForDay = f[19];
                }
                else
                {
                    sch.username = f[0];
                }
            }
            catch (Exception ex)
            {
                Write_Trace("Error in SchstringtoSchvalstruct: " + ex.Message);
            }
            return sch;
        }
        #endregion

        #region "Processes, cancel, messages"
        /// <summary>
        /// Whether a process of that program ("name.exe" or "name") runs; bKill ends every one.
        /// </summary>
        public bool IsExeRunning(string sExeName, bool bKill)
        {
            bool bFound = false;
            try
            {
                foreach (Process p in Process.GetProcessesByName(Path.GetFileNameWithoutExtension(sExeName ?? "")))
                {
                    using (p)
                    {
                        bFound = true;
                        if (bKill)
                            p.Kill();
                    }
                }
            }
            catch (Exception ex)
            {
                Write_Trace("Error in IsExeRunning " + sExeName + ": " + ex.Message);
            }
            return bFound;
        }

        /// <summary>
        /// Releases the handle of an engine process without stopping it.
        /// </summary>
        public void CloseProcess(Process p)
        {
            try
            {
                if (p != null)
                    p.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets bCancel when the cancel file (APPDATA + sCancelFile) holds "1", or when the given
        /// window process has ended. True once the check has run.
        /// </summary>
        public bool VerifyForCancel(Process pGui, string sCancelFile, string sMode, ref bool bCancel)
        {
            try
            {
                string sPath = Path.IsPathRooted(sCancelFile) ? sCancelFile : APPDATA_PATH + sCancelFile;
                if (File.Exists(sPath) && ReadText(sPath, Encoding.UTF8).Trim().Trim('\0') == "1")
                    bCancel = true;
                if (pGui != null)
                {
                    pGui.Refresh();
                    if (pGui.HasExited)
                        bCancel = true;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Sends sData (UTF-8) to the window nHwnd as WM_COPYDATA with dwData = nType. Nothing is
        /// sent to window 0, and a failure is only traced.
        /// </summary>
        public void SendOutData(string sData, int nType, long nHwnd)
        {
            if (nHwnd == 0)
                return;
            IntPtr pData = IntPtr.Zero;
            try
            {
                byte[] bData = Encoding.UTF8.GetBytes(sData ?? "");
                pData = Marshal.AllocHGlobal(Math.Max(bData.Length, 1));
                Marshal.Copy(bData, 0, pData, bData.Length);
                COPYDATASTRUCT cds = new COPYDATASTRUCT { dwData = new IntPtr(nType), cbData = bData.Length, lpData = pData };
                SendMessage(new IntPtr(nHwnd), WM_COPYDATA, IntPtr.Zero, ref cds);
            }
            catch (Exception ex)
            {
                Write_Trace("Error in SendOutData: " + ex.Message);
            }
            finally
            {
                if (pData != IntPtr.Zero)
                    Marshal.FreeHGlobal(pData);
            }
        }
        #endregion
    }
}
