using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Security.Permissions;
using System.Runtime.InteropServices;

namespace BriveDor
{
    public class Clientutil
    {
        public const int MAX_PATH = 3072;
        public const int MAX_ALTERNATE = 14;
        /// <summary>
        /// Running total that every recursive call adds to and returns, so it keeps growing across
        /// calls to CalculateSize on the same instance unless it is reset.
        /// </summary>
        public long Foldersize = 0;
         [DllImport("kernel32", CharSet = CharSet.Unicode)]
        public static extern IntPtr FindFirstFile(string lpFileName, out WIN32_FIND_DATA lpFindFileData);

        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        public static extern bool FindNextFile(IntPtr hFindFile, out WIN32_FIND_DATA lpFindFileData);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool FindClose(IntPtr hFindFile);
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int GetFileAttributes(string lpFileName);
        [DllImport("Kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern IntPtr CreateFile(
            string fileName,
            [MarshalAs(UnmanagedType.U4)] FileAccess fileAccess,
            [MarshalAs(UnmanagedType.U4)] FileShare fileShare,
            IntPtr securityAttributes,
            [MarshalAs(UnmanagedType.U4)] FileMode creationDisposition,
            int flags,
            IntPtr template
        );

        [DllImport("kernel32", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern int CloseHandle(IntPtr hObject);

        private IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);
        List<string> lstFileFolderFullPath = new List<string>();
        List<string> lstFilePartial = new List<string>();
        List<string> lstFolderPartial = new List<string>();
        public long CalculateSize(string Folderlist)
        {
           Foldersize = 0;
           long nFolderSize= GetFolderSizeitems(Folderlist,"*.*",false);
            return nFolderSize;
           
        }
        /// <summary>
        /// Removes trailing newline and null characters, and returns an empty string if anything
        /// throws, including a null input.
        /// </summary>
        public string StripNull(string strdata, bool bflag)
        {

            string sTemp;
            string stemp2;


            try
            {
                sTemp = strdata.ToString();
                sTemp = sTemp.TrimEnd('\n', '\0');
                stemp2 = sTemp.ToString();
                return stemp2;
            }
            catch
            {
                return "";
            }

        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct WIN32_FIND_DATA
        {
            public FileAttributes dwFileAttributes;
            public System.Runtime.InteropServices.FILETIME ftCreationTime;
            public System.Runtime.InteropServices.FILETIME ftLastAccessTime;
            public System.Runtime.InteropServices.FILETIME ftLastWriteTime;
            public UInt32 nFileSizeHigh;
            public UInt32 nFileSizeLow;
            public UInt32 dwReserved0;
            public UInt32 dwReserved1;
            /// <summary>
            /// The name buffer size comes from MAX_PATH, so changing that constant changes the
            /// marshalled layout of this struct.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)]
            public string cFileName;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_ALTERNATE)]
            public string cAlternate;
        }
        public long GetFolderSizeitems(string sEnumPath, string SearchCriteria,bool bFile)
        {

            WIN32_FIND_DATA fdFindFileData;
            fdFindFileData = new WIN32_FIND_DATA();

            bool bNextEntryFlag = false;
            IntPtr hSearchFiles = new IntPtr(-1);
           
            string sEnumeratedItem = "";

            string sItem = "";

            string sDir = "";

            string stemp = "";
            string sLongDir = @"\\?\";
            int iCount = 0;


            try
            {
                sDir = sEnumPath;
                if (!bFile)
                {
                    // A single letter is taken as a drive letter, so "C" becomes "C:\".
                    if (sDir.Length == 1)
                    {
                        sDir += ":\\";
                    }
                    if (!sDir.EndsWith("\\"))
                    {
                        sDir += "\\";
                    }
                    // With bFile false, the search pattern is appended to the folder path, e.g.
                    // "C:\Data\*.*".
                    sItem = sDir + SearchCriteria + '\0';

                }
                else
                {
                    sItem = sDir;
                }

                // Paths longer than 240 characters get the \\?\ prefix so the search can reach
                // past the usual path length limit.
                if (sItem.Length > 240)
                {
                    hSearchFiles = FindFirstFile(sLongDir + sItem, out fdFindFileData);                    
                }
                else
                {
                    hSearchFiles = FindFirstFile(sItem, out fdFindFileData);
                }


                if (hSearchFiles != INVALID_HANDLE_VALUE)
                {
                    do
                    {
                        // Sleeps for a millisecond on every entry, so large trees take at least
                        // that long per item.
                        Thread.Sleep(1);
                        iCount++;
                        stemp = StripNull(fdFindFileData.cFileName, false);
                        // The "." and ".." entries are skipped so the walk never revisits the
                        // current or parent folder.
                        if (stemp != "." && stemp != "..")
                        {
                            fdFindFileData.cFileName = StripNull(fdFindFileData.cFileName, false);
                            // Names that are empty after stripping are skipped, and the next entry
                            // is fetched here because continue jumps to the loop test and bypasses
                            // the FindNextFile call further down.
                            if (fdFindFileData.cFileName.CompareTo("") == 0)
                            {
                                bNextEntryFlag = FindNextFile(hSearchFiles, out fdFindFileData);
                                continue;

                            }
                           
                               
                            if (!bFile)
                            {
                                // sEnumeratedItem is only set when enumerating a folder; with
                                // bFile true it stays empty, so the entry is counted as a file and
                                // never recursed into.
                                sEnumeratedItem = fdFindFileData.cFileName;

                            }
                            if (iCount % 10 == 0)
                            {
                                iCount = 0;
                            }
                            // Entries whose attribute value is exactly 22 are skipped along with
                            // their whole subtree; any other value, including -1 for a failed
                            // lookup, is still counted or recursed into.
                            if (GetFileAttributes(sDir + sEnumeratedItem) != 22)
                            {
                                if (sEnumeratedItem != "" && ((fdFindFileData.dwFileAttributes & FileAttributes.Directory) != 0))
                                {
                                    GetFolderSizeitems(sDir + sEnumeratedItem, SearchCriteria,bFile);
                                }

                                else
                                {
                                    // The high and low 32-bit halves are joined into one 64-bit
                                    // size; e.g. high 1 and low 5 give 4294967301 bytes.
                                    long FileSize = (((long)fdFindFileData.nFileSizeHigh << 32) + fdFindFileData.nFileSizeLow);
                                    Foldersize = Foldersize + FileSize;
                                }
                            }
                        }


                        bNextEntryFlag = FindNextFile(hSearchFiles, out fdFindFileData);



                    } while (bNextEntryFlag);
                    if (hSearchFiles != INVALID_HANDLE_VALUE)
                    {
                        FindClose(hSearchFiles);
                        hSearchFiles = INVALID_HANDLE_VALUE;

                    }

                }

                if (hSearchFiles != INVALID_HANDLE_VALUE)
                {
                    FindClose(hSearchFiles);
                    hSearchFiles = INVALID_HANDLE_VALUE;
                }
            }
            

            catch                
            {

            }
            return Foldersize;
        }
     }
}
