using System;
using System.IO;
using System.Text;
using System.Threading;
using obrovex;
using Xunit;

namespace obrovex.Tests
{
    /// <summary>
    /// The enumeration of a backup or restore set into the numbered list files the engines take.
    /// </summary>
    public class EnumWorkerTests
    {
        private readonly string m_App = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "/enum" + Guid.NewGuid().ToString("N") + "/";

        // Edition 3 is loaded first, as in the other tests of this process.
        public EnumWorkerTests()
        {
            ResourceDictionary.Resources.LoadResources(3);
        }

        private GlobalType.ENGINE Engine(string sSetFile, string sSet)
        {
            Directory.CreateDirectory(m_App + "IBCOMMON/user");
            File.WriteAllText(m_App + "IBCOMMON/user/" + sSetFile, sSet, Encoding.Unicode);
            // A single retry, so a failed listing is not run again.
            return new GlobalType.ENGINE { sUsername = "user", sPassword = "pw", sPvtKey = "DEFAULTACCOUNT", sBksetFile = sSetFile,
                                           sIBTemp = "Temp", sDumpPath = "Dump", sOutputLog = "output.txt", sErrorLog = "error.txt",
                                           sArgsFile = "args", sCLUCloseFile = "term.txt", sBWFile = "", sSessionFile = "s", BACKUP_MAX_RETRY = 1 };
        }

        private EnumWorker Run(EVSGlobals objGlobal, GlobalType.ENGINE objEngine, string sOpType)
        {
            EnumWorker worker = new EnumWorker(sOpType, m_App, "");
            worker.LaunchEnumThread(objGlobal, new GlobalType.SearchMethods(), new GlobalType.RenameDetail(), new GlobalType.OperationTypes(),
                                    new EVSOperations(m_App, ""), objEngine, "*.*", sOpType);
            worker.JoinEnumThread();
            // The worker is joined first, so the completion flag is final here.
            Assert.True(worker.GetEThComplete());
            return worker;
        }

        [Fact]
        public void BackupSetIsWalkedIntoListsWithoutExcludedFiles()
        {
            string sSrc = m_App + "src/";
            Directory.CreateDirectory(sSrc + "sub");
            Directory.CreateDirectory(sSrc + "Cache");
            File.WriteAllText(sSrc + "a.txt", "abc");
            File.WriteAllText(sSrc + "sub/b.txt", "abcd");
            File.WriteAllText(sSrc + "sub/c.tmp", "x");
            File.WriteAllText(sSrc + "Cache/d.txt", "x");
            File.WriteAllText(m_App + "single.txt", "12");
            Directory.CreateDirectory(m_App + "IBCOMMON");
            File.WriteAllText(m_App + "IBCOMMON/ExcludeWldFld.txt", "cache1\r", Encoding.Unicode);
            // With these entries c.tmp and the Cache folder are left out while sub/b.txt stays, as
            // the asserted list shows.
            File.WriteAllText(m_App + "IBCOMMON/ExcludeWldFile.txt", ".tmp1\rb.txt0\r", Encoding.Unicode);

            EVSGlobals objGlobal = new EVSGlobals();
            // A folder, a single file and a path that does not exist. The missing path adds
            // nothing.
            EnumWorker worker = Run(objGlobal, Engine("BackSetData.txt", "\b" + sSrc + "\b" + m_App + "single.txt\b" + m_App + "missing"), "Backup");

            Assert.Equal(1, worker.GetEThFileDmpCnt());
            Assert.Equal(sSrc + "a.txt\r\n" + sSrc + "sub/b.txt\r\n" + m_App + "single.txt\r\n", File.ReadAllText(m_App + "Temp/Dump/file1"));
            Assert.Equal(3, objGlobal.TotalFileCnt);
            // 3 + 4 + 2 = 9 bytes for a.txt, sub/b.txt and single.txt.
            Assert.Equal(9, objGlobal.TotalBkSetSize);
            Assert.True(objGlobal.FILE_FOLDER_EXCLUDE);
        }

        [Fact]
        public void EmptySetIsReportedAtLaunch()
        {
            EnumWorker worker = new EnumWorker("Backup", m_App, "");
            worker.LaunchEnumThread(new EVSGlobals(), new GlobalType.SearchMethods(), new GlobalType.RenameDetail(), new GlobalType.OperationTypes(),
                                    new EVSOperations(m_App, ""), Engine("BackSetData.txt", ""), "*.*", "Backup");
            // An empty set is known at launch, without any join.
            Assert.True(worker.GetEThEmptySet());
            Assert.True(worker.GetEThComplete());
        }

        [Fact]
        public void RestoreFoldersAreListedFromThePortableIndexRelativeToTheirParent()
        {
            string sPortable = m_App + "portable/user/";
            EVSLDBOPerations ldb = new EVSLDBOPerations(sPortable, "");
            ldb.DB_InitializePortableDB(sPortable, "user", 0, "s.ibt");
            ldb.DB_InsertRecordDB("/PC/docs/a.txt", "10", 1, "", "", false);
            ldb.DB_InsertRecordDB("/PC/docs/sub/b.txt", "20", 1, "", "", false);
            ldb.DB_InsertRecordDB("/PC/other.txt", "5", 1, "", "", false);
            ldb.DB_Commit();
            ldb.DB_UnInitializeLocalDB();
            // Merges the session's records into the user's portable index that the restore reads.
            ldb.DB_PortabledbMerge("user");

            EVSGlobals objGlobal = new EVSGlobals { IDRIVEAPPLICATION = 3, sPortablePath = sPortable, NO_MIRROR_TRF = true };
            // /PC/x/y.txt is not in the index and is listed from the size given in the set.
            EnumWorker worker = Run(objGlobal, Engine("RestoresetData.txt", "\b/PC/docs/:0\b/PC/x/y.txt:7"), "Restore");

            Assert.Equal(2, worker.GetEThFileDmpCnt());
            // Names are relative to the parent folder, which is stored per list file.
            Assert.Equal("docs/a.txt\r\ndocs/sub/b.txt\r\n", File.ReadAllText(m_App + "Temp/Dump/file1"));
            Assert.Equal("/PC/", objGlobal.HSH_SRC_NO_MIRROR["file1"]);
            // A different parent gets a list file of its own.
            Assert.Equal("y.txt\r\n", File.ReadAllText(m_App + "Temp/Dump/file2"));
            Assert.Equal("/PC/x/", objGlobal.HSH_SRC_NO_MIRROR["file2"]);
            Assert.Equal(3, objGlobal.TotalFileCnt);
            // 10 + 20 + 7 = 37. /PC/other.txt is outside the set and is not counted.
            Assert.Equal(37, objGlobal.TotalBkSetSize);
            Assert.False(objGlobal.RST_LISTING_MAX_RETRY_FAIL);
        }
    }
}
