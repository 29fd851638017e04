using System;
using System.IO;
using System.Linq;
using System.Text;
using obrovex;
using Xunit;

namespace obrovex.Tests
{
    /// <summary>
    /// The local index of the portable editions: records written by a session reach list, search
    /// and size once merged, and a rebuild from the storage folder gives them back.
    /// </summary>
    public class LocalIndexTests
    {
        /// <summary>
        /// xunit makes a new instance for each test, so each test gets its own root folder. The
        /// index code is given paths joined with "/".
        /// </summary>
        private readonly string m_Root = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "/ldb" + Guid.NewGuid().ToString("N") + "/";

        /// <summary>
        /// Runs one portable operation into out.txt and returns that file's text. The operation
        /// must return 1. The default search has every flag off.
        /// </summary>
        private string Query(string sOperation, string sDir, string sPattern, GlobalType.SearchMethods search = new GlobalType.SearchMethods())
        {
            string sOut = m_Root + "out.txt";
            Assert.Equal(1, new EVSLDBOPerations(m_Root, "").DB_PortableOPerations(m_Root, "user", sDir, sOut, sPattern, sOperation, "", search));
            return File.ReadAllText(sOut);
        }

        [Fact]
        public void SessionRecordsMergeIntoListSearchAndSize()
        {
            EVSLDBOPerations ldb = new EVSLDBOPerations(m_Root, "");
            ldb.DB_InitializePortableDB(m_Root, "user", 0, "s1.temp");
            Assert.NotNull(ldb.objCdataBaseInterface);
            ldb.DB_InsertRecordDB("/PC/docs/a.txt", "10", 1, "2024/01/02 03:04:05", "20240102030405", false);
            ldb.DB_InsertRecordDB("/PC/docs/sub/b.TXT", "20", 1, "", "20240102030405", false);
            ldb.DB_InsertRecordDB("/PC/docs/c.jpg", "30", 2, "", "20240102030405", true);
            ldb.DB_Commit();
            // Records not committed before the close are not kept.
            ldb.DB_InsertRecordDB("/PC/lost.txt", "1", 1, "", "", false);
            ldb.DB_UnInitializeLocalDB();
            Assert.Null(ldb.objCdataBaseInterface);

            // A second session: an in-sync file keeps its version, a folder is removed.
            MergeThread merge = new MergeThread(ldb, m_Root, new Util(m_Root, ""), "user", m_Root, "");
            // The merge thread runs during the second session. Once stopped, it must have folded
            // both session files into the index.
            merge.StartMergeThread();
            ldb.DB_InitializePortableDB(m_Root, "user", 0, "s2.ibt");
            ldb.DB_UpdateRecordDB("/PC/docs/c.jpg", "31", -2, "", 1, "20240103000000", 1);
            ldb.DB_DeleteRecordDB("/PC/docs/sub", true, 1);
            ldb.DB_DeleteRecordDB("NA", false, 2);
            ldb.DB_UnInitializeLocalDB();
            merge.StopMergeThread();
            // A second stop must be harmless.
            merge.StopMergeThread();
            // No .ibt or .temp session file may be left after the merge.
            Assert.Empty(Directory.GetFiles(m_Root, "*.ibt").Concat(Directory.GetFiles(m_Root, "*.temp")));

            Assert.Equal("<item fname=\"/PC/docs/\" size=\"0\" file_ver=\"0\" mod_time=\"\" restype=\"D\"/>\r\n", Query("list", "/PC", ""));
            Assert.Equal("<item fname=\"/PC/docs/a.txt\" size=\"10\" file_ver=\"1\" mod_time=\"2024/01/02 03:04:05\" restype=\"F\"/>\r\n"
                       + "<item fname=\"/PC/docs/c.jpg\" size=\"31\" file_ver=\"2\" mod_time=\"\" restype=\"F\"/>\r\n", Query("list", "/PC/docs/", ""));
            // 10 (a.txt) + 31 (c.jpg) = 41 over 2 files. b.TXT went with its folder, and lost.txt
            // was never committed.
            Assert.Equal("<item folder_size=\"41\" files_count=\"2\"/>\r\n", Query("getsize", "/PC/", "*"));

            // Search pages by row id: the second page starts after the last ref_id of the first.
            GlobalType.SearchMethods search = new GlobalType.SearchMethods { search = true, Limit = true, nMaxLimit = 1, nStartVal = 1 };
            // nStartVal 1 skips the row with ref_id 1, and nMaxLimit 1 returns a single row.
            Assert.Equal("<item fname=\"/PC/docs/c.jpg\" size=\"31\" file_ver=\"2\" ref_id=\"2\" mod_time=\"\"/>\r\n", Query("search", "/", "*.*", search));
            // With setcase on, "*.JPG" does not match c.jpg.
            Assert.Equal("", Query("search", "/", "*.JPG", new GlobalType.SearchMethods { search = true, setcase = true }));
            Assert.Equal("", Query("search", "/", "*", new GlobalType.SearchMethods { Trash = true }));
        }

        [Fact]
        public void RecreateIndexesTheStorageWithoutEngineFolders()
        {
            Directory.CreateDirectory(m_Root + "PC/home/a");
            // Files under .evs must not be indexed.
            Directory.CreateDirectory(m_Root + "PC/.evs/old");
            File.WriteAllText(m_Root + "PC/home/a/f & g.txt", "12345");
            File.WriteAllText(m_Root + "PC/.evs/old/f.txt", "1");
            // A session file left from before must be deleted by the rebuild, and its record must
            // not be indexed.
            File.WriteAllText(m_Root + "stale.ibt", "I\t/PC/gone.txt\t1\t1\t\t\t0\n");
            File.WriteAllText(m_Root + "term.txt", "1", Encoding.Unicode);

            new EVSLDBOPerations(m_Root, "").DB_RecreateDatabase("user", m_Root, m_Root, m_Root + "term.txt");

            Assert.False(File.Exists(m_Root + "stale.ibt"));
            string sList = Query("search", "/", "*");
            // The "&" is escaped in the output, and the size is the 5 bytes written.
            Assert.StartsWith("<item fname=\"/PC/home/a/f &amp; g.txt\" size=\"5\" file_ver=\"1\" ref_id=\"1\"", sList);
            // Exactly one row comes back: the .evs file and the stale record are both left out.
            Assert.Single(sList.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries));
        }
    }
}
