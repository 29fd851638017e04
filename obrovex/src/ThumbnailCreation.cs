/*
 * Turns lists of images into thumbnails and backs them up, using two background threads joined by
 * the static BackupImageList. The merge thread reads Backup.ThumbCreationList by index and runs an
 * external image tool on each list file. It rewrites that list's entries into a new list of
 * thumbnail names and queues the new file's name. The backup thread reads those names and hands
 * each one to EVSOperations as a thumbnail backup. Both threads stop at an "end" entry or when
 * bForceStop is set. The merge thread always passes "end" on to the backup thread, which then
 * removes the working folders.
 */
using System;
using System.Text;
using System.IO;
using System.Collections.Generic;
using System.Threading;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace obrovex
{
    class ThumbnailCreation
    {
        /// <summary>
        /// Sets the fixed character length that marshaling uses for the cFileName buffer in
        /// WIN32_FIND_DATA below.
        /// </summary>
        public const int MAX_PATH = 3072;
        public const Int32 MAX_ALTERNATE = 14;

        internal static readonly IntPtr INVALID_HANDLE_VALUE = new System.IntPtr(-1);
        internal static int FILE_ATTRIBUTE_DIRECTORY = 0x00000010;

        /// <summary>
        /// LONG_FILE_HEADER is the Win32 extended-length path prefix; m_LDBPath is copied from the
        /// globals once, in the constructor.
        /// </summary>
        private string LONG_FILE_HEADER = @"\\?\", m_LDBPath = "", m_sUsername = "";
        /// <summary>
        /// Static, so all instances share one queue. Entries are appended but never removed one at
        /// a time; readers track their own index, and the whole list is cleared only when the
        /// backup thread finishes.
        /// </summary>
        private static List<string> BackupImageList = new List<string>();

        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        public static extern IntPtr FindFirstFile(string lpFileName, out WIN32_FIND_DATA lpFindFileData);
        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        public static extern bool FindNextFile(IntPtr hFindFile, out WIN32_FIND_DATA lpFindFileData);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool FindClose(IntPtr hFindFile);

        /// <summary>
        /// Field order and sizes must match the native structure, because FindFirstFile and
        /// FindNextFile fill it in directly.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct WIN32_FIND_DATA
        {
            public FileAttributes dwFileAttributes;
            public System.Runtime.InteropServices.FILETIME ftCreationTime;
            public System.Runtime.InteropServices.FILETIME ftLastAccessTime;
            public System.Runtime.InteropServices.FILETIME ftLastWriteTime;
            public uint nFileSizeHigh;
            public uint nFileSizeLow;
            public uint dwReserved0;
            public uint dwReserved1;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)]
            public string cFileName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 14)]
            public string cAlternate;
        }
        /// <summary>
        /// A flags enum, so attribute values combine with bitwise OR and are tested with AND.
        /// </summary>
        [Flags]
        public enum FileAttributes : int
        {
            FILE_ATTRIBUTE_READONLY = 0x00000001,
            FILE_ATTRIBUTE_HIDDEN = 0x00000002,
            FILE_ATTRIBUTE_SYSTEM = 0x00000004,
            FILE_ATTRIBUTE_DIRECTORY = 0x00000010,
            FILE_ATTRIBUTE_ARCHIVE = 0x00000020,
            FILE_ATTRIBUTE_DEVICE = 0x00000040,
            FILE_ATTRIBUTE_NORMAL = 0x00000080,
            FILE_ATTRIBUTE_TEMPORARY = 0x00000100,
            FILE_ATTRIBUTE_SPARSE_FILE = 0x00000200,
            FILE_ATTRIBUTE_REPARSE_POINT = 0x00000400,
            FILE_ATTRIBUTE_COMPRESSED = 0x00000800,
            FILE_ATTRIBUTE_OFFLINE = 0x00001000,
            FILE_ATTRIBUTE_NOT_CONTENT_INDEXED = 0x00002000,
            FILE_ATTRIBUTE_ENCRYPTED = 0x00004000,
            FILE_ATTRIBUTE_VIRTUAL = 0x00010000,
        }

        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        internal static extern FileAttributes GetFileAttributes(string lpFileName);

        private Util m_util;
        private bool m_ThreadStop;
        private string sAppPath = "", sExePath = "", sTerminatefilename = "";
        private EVSGlobals m_Global;
        private Thread MergeThread, ImageBackupThread;
        /// <summary>
        /// bForceStop is the only flag the two worker loops check, once after each sleep.
        /// Oper_Cancel receives the cancel state from Util.VerifyForCancel.
        /// </summary>
        bool bForceStop = false, Oper_Cancel = false;

        public ThumbnailCreation(EVSGlobals global, Util util , string Username , string AppPath, string exepath , string termfile)
        {
            m_LDBPath = global.sPortablePath;
            m_util = util;
            m_sUsername = Username;
            sExePath = exepath;
            sAppPath = AppPath;
            m_Global = global;
            sTerminatefilename = termfile;
        }

        /// <summary>
        /// Both threads start at the same time; the backup thread idles at 3-second polls until the
        /// merge thread queues its first list.
        /// </summary>
        public void StartMergeThread()
        {
            MergeThread = new Thread(new ThreadStart(ThumbnailMerge));
            MergeThread.Start();

            ImageBackupThread = new Thread(new ThreadStart(ThumbnailBackupThread));
            ImageBackupThread.Start();
        }

        /// <summary>
        /// Sets the stop flags, then polls every 2 seconds until both threads have ended. With
        /// ImmediateStop false, the threads drain their lists up to "end". While waiting, a cancel
        /// found through the terminate file, or OPER_ABORT, turns the stop into a forced one.
        /// Calling this before StartMergeThread makes the IsAlive checks throw, and the method then
        /// returns false.
        /// </summary>
        public bool StopMergeThread(bool ImmediateStop)
        {
            m_ThreadStop = true;
            bForceStop = ImmediateStop;
            try
            {
                /// Wait for thread to end
                do
                {
                    Thread.Sleep(2000);

                    // Whenever the check returns true, bForceStop takes the current value of
                    // Oper_Cancel.
                    if (m_util.VerifyForCancel(null, sTerminatefilename, "3", ref Oper_Cancel) == true)
                    {
                        bForceStop = Oper_Cancel;
                    }
                    if (m_Global.OPER_ABORT)
                    {
                        bForceStop = true;
                    }


                } while (MergeThread.IsAlive || ImageBackupThread.IsAlive);

                return true;
            }
            catch (Exception exp)
            {
                return false;
            }

        }
        private void ThumbnailMerge()
        {
            int i = 0;
            // Sleeps 3000 ms while the list has no new entries and 20 ms while entries are
            // waiting, so a backlog is worked through quickly.
            int iPauseTime = 3000;
            string filename = "";

            try
            {
                while (true)
                {
                    Thread.Sleep(iPauseTime);
                    if (bForceStop)
                    {
                        break;
                    }

                    // i marks the next unread entry. The list is read by index rather than
                    // drained, so entries that Backup appends while this loop runs are still
                    // picked up.
                    if (Backup.ThumbCreationList.Count > i)
                    {
                        iPauseTime = 20;
                        filename = Backup.ThumbCreationList[i];
                        // The "end" entry is matched without regard to case, and it ends the loop
                        // without being processed.
                        if (filename.ToLower() == "end")
                        {
                            break;
                        }
                        i++;

                        // The order matters: thumbnails are made from the list file first, then
                        // the same file is parsed into backup names, and only then is it deleted.
                        // A failed delete is ignored.
                        CreateThumbnailImages(sAppPath + "IBCOMMON\\" + m_sUsername + "\\" + filename, sAppPath + "IBCOMMON\\" + m_sUsername + "\\IBThumbImages");

                        //* ParseFile *//
                        ParseThumbnailFile(sAppPath + "IBCOMMON\\" + m_sUsername + "\\", filename);
                        try
                        {
                            System.IO.File.Delete(sAppPath + "IBCOMMON\\" + m_sUsername + "\\" + filename);
                        }
                        catch (Exception)
                        {
                        }

                    }
                    else
                    {
                        iPauseTime = 3000;
                        continue;
                    }
                }
                // "end" is queued even after a forced stop so the backup thread's loop can finish.
                // The source list is cleared for the next run. A forced stop also removes leftover
                // .imglst files.
                try
                {
                    BackupImageList.Add("end");
                    Backup.ThumbCreationList.Clear();
                    i = 0;
                    if (bForceStop)
                    {
                        DeleteThumbnailfilelist(sAppPath + "IBCOMMON\\" + m_sUsername + "\\");
                    }
                }
                catch
                {
                }
            }
            catch (Exception exp)
            {
                m_util.Write_Trace("ThumbnailMerge: " + exp.Message);                
            }
        }

        /// <summary>
        /// Uses the same polling and sentinel scheme as ThumbnailMerge, but over BackupImageList.
        /// Each queued list file is backed up and then deleted from the IDTEMP list folder.
        /// </summary>
        private void ThumbnailBackupThread()
        {
            int i = 0;
            int iPauseTime = 3000;
            string filename = "";

            try
            {
                while (true)
                {
                    Thread.Sleep(iPauseTime);
                    if (bForceStop)
                    {
                        break;
                    }

                    if (BackupImageList.Count > i)
                    {
                        iPauseTime = 20;
                        filename = BackupImageList[i];
                        if (filename.ToLower() == "end")
                        {
                            break;
                        }
                        i++;

                        DoThumbnailBackup(filename);
                        try
                        {
                            System.IO.File.Delete(sAppPath + @"\IDTEMP\ImageBackupList\" + m_sUsername + "\\" + filename);
                        }
                        catch (Exception)
                        {
                        }

                    }
                    else
                    {
                        iPauseTime = 3000;
                        continue;
                    }
                }
                try
                {
                    i = 0;
                    // Waits for the merge thread so that it no longer writes into the folders.
                    // Both folders are then deleted recursively, and any error is ignored.
                    MergeThread.Join();
                    BackupImageList.Clear();
                    System.IO.Directory.Delete(sAppPath + "IBCOMMON\\" + m_sUsername + "\\IBThumbImages\\", true);
                    System.IO.Directory.Delete(sAppPath + @"\IDTEMP\ImageBackupList\" + m_sUsername + "\\", true);
                }
                catch
                {
                }

            }
            catch (Exception exp)
            {
               
                m_util.Write_Trace("ThumbnailBackupThread: " + exp.Message);                
            }
        }

        /// <summary>
        /// Deletes every file in path whose name contains ".imglst", then removes the IBThumbImages
        /// folder. All exceptions are swallowed.
        /// </summary>
        private void DeleteThumbnailfilelist(string path)
        {
            try
            {
                DirectoryInfo dir = null;

                if (System.IO.Directory.Exists(path))
                {
                    dir = new DirectoryInfo(path);
                    
                    foreach (FileInfo file in dir.GetFiles())
                    {
                        if (file.Name.Contains(".imglst"))
                        {
                            file.Delete();
                        }
                    }
                    
                    if (System.IO.Directory.Exists(path + "IBThumbImages\\"))  
                    {
                        // This is not a recursive delete, so it throws when the folder still holds
                        // files; the catch then ends the method quietly.
                        System.IO.Directory.Delete(path + "IBThumbImages\\");
                    }
                }
             
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads one list file and builds a thumbnail list from it. For each non-empty line, the
        /// text after the last "&lt;&lt;" is taken as a base. A line ending "&lt;&lt;X12" adds
        /// "X12_THINT", "X12_THSML" and "X12_THTIN", one per line. Returns true when the file was
        /// read and not empty, and false on a read failure, an empty file or an exception.
        /// </summary>
        private bool ParseThumbnailFile(string filepath, string filename)
        {
            string[] sSplitData = null;
            string sBuffer = "", sPathtoWrite = "", OutputBuffer = "", sTmpFileName="";
            int iIndex;
            string sSLen, sFirPath;

            try
            {
                if (m_util.Read_File(filepath, filename, ref sBuffer) == true)
                {
                    if (sBuffer != "")
                    {
                        /* Split the contents in a array in 'CRLF' */
                        sSplitData = sBuffer.Split(new char[] { '\n', '\r' });
                        if (sSplitData.Length >= 0)
                        {
                            for (int k = 0; k < sSplitData.Length; k++)
                            {
                                if (sSplitData[k] != "")
                                {
                                    sSLen = "";
                                    sFirPath = "";

                                    // A new GUID name is made for every line, so the single output
                                    // file ends up named after the GUID from the last non-empty
                                    // line.
                                    m_util.CreateTimeStampFile(ref sTmpFileName);
                                    Guid newGuid = Guid.NewGuid();
                                    sTmpFileName = newGuid.ToString() + ".txt";

                                    iIndex = sSplitData[k].LastIndexOf("<<");
                                    sSLen = sSplitData[k].Substring(iIndex + 2);

                                    sFirPath = sSLen + "_THINT" + Environment.NewLine + sSLen + "_THSML" + Environment.NewLine + sSLen + "_THTIN" + Environment.NewLine;
                                    OutputBuffer += sFirPath;
                                }
                            }
                            
                            // The file is written in UTF-8 before its name is queued, so the file
                            // already exists when the backup thread reads it.
                            m_util.WriteFile(sAppPath + @"\IDTEMP\ImageBackupList\" + m_sUsername + "\\", sTmpFileName, OutputBuffer, System.Text.Encoding.UTF8);

                            BackupImageList.Add(sTmpFileName);
                        }
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }

            }
            catch (System.Exception exp)
            {
                m_util.Write_Trace("ParseThumbnailFile Reason: " + exp.ToString());                
                return false;
            }
            
        }

        /// <summary>
        /// Chooses the tool by IDRIVEAPPLICATION (2 or 3), quotes both paths as arguments, and runs
        /// the tool hidden and without the shell. The method then polls every 5 ms until the tool
        /// exits. Any exception, including a failure to start, is swallowed, so the caller is not
        /// told that no thumbnails were made.
        /// </summary>
        public void CreateThumbnailImages( string sSourceFile, string sDestPath)
        {
            string arg = "";
            string sFileName = "";
            ProcessStartInfo processstartinfo = new ProcessStartInfo();
            Process p = new Process();
            try
            {
                if (m_Global.IDRIVEAPPLICATION == 2)
                {
                    sFileName = "idpimg.exe";
                }
                else if (m_Global.IDRIVEAPPLICATION == 3)
                {
                    sFileName = "ibpimg.exe";
                }

                arg = "\"" + sSourceFile + "\" \"" + sDestPath + "\"";

                processstartinfo.FileName = sExePath + sFileName;
                processstartinfo.Arguments = arg.ToString();
                processstartinfo.CreateNoWindow = true;
                processstartinfo.UseShellExecute = false;
                processstartinfo.WindowStyle = ProcessWindowStyle.Hidden;

                p = Process.Start(processstartinfo);
                do
                {
                    Thread.Sleep(5);
                } while (!p.HasExited);
            }
            catch (Exception exp)
            {
            }
        }


        /// <summary>
        /// Loads the user's stored password file and the "ibwtemptxt" key file from the folder
        /// named by the IBCOMMON resource, and decrypts both through Util. It then runs a backup
        /// whose file list is the queued list under ImageBackupList and whose source is the
        /// IBThumbImages folder. Returns true once EVS_API_EXECUTE returns; sRetVal is not checked,
        /// and any exception gives false.
        /// </summary>
        private bool DoThumbnailBackup(string filename)
        {
            EVSOperations ev;
            GlobalType.OperationTypes gOpType;
            GlobalType.SearchMethods gSearch;
            GlobalType.RenameDetail gRenameDetail;
            string sPass;
            string sPrivateKey;
            string sRetVal;
            
            string sUser_profile = ResourceDictionary.Resources.GetResource("IBCOMMON");
            ev = new EVSOperations(sAppPath, sExePath);
            gOpType = new GlobalType.OperationTypes();
            sRetVal = "";
            sPass = "";
            sPrivateKey = "";

            try
            {
                ev.InitializeOpStruct("backup", ref gOpType);
                gSearch = new GlobalType.SearchMethods();
                gRenameDetail = new GlobalType.RenameDetail();
                // The password file path trims the username, but the key file path on the next
                // read uses it untrimmed.
                m_util.Read_File(sAppPath + sUser_profile + @"\" + m_sUsername.Trim() + @"\", m_sUsername.Trim() + ".txt", ref sPass);
                sPass = m_util.DecryptPwd(sPass);

                m_util.Read_File(sAppPath + sUser_profile + @"\" + m_sUsername + @"\", "ibwtemptxt", ref sPrivateKey);
                sPrivateKey = m_util.DecryptPwd(sPrivateKey);

                ev.EVS_API_EXECUTE(m_Global, gOpType, gSearch, gRenameDetail, m_sUsername, sPass, "", "\\ImageBackupList\\" + m_sUsername + "\\" + filename, sAppPath + "IBCOMMON\\" + m_sUsername + "\\IBThumbImages\\", "Outputfile_IBThumb.txt", "Errorfile_IBThumb.txt", "", "Args_IBThumb.txt", m_LDBPath, "IDTEMP", "", ref sRetVal, sPrivateKey, 1, false, 0, false, "", "thumbnail", "backup");
                return true;
            }
            catch (System.Exception exp)
            {
                return false;
            }
        }


    }
}
