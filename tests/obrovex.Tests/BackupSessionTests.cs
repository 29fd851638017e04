using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using obrovex;
using Xunit;

namespace obrovex.Tests
{
    /// <summary>
    /// A backup and a restore session of the portable edition through Backup.DoBackup, with the
    /// engine stand-in that the build places beside the tests.
    /// </summary>
    public class BackupSessionTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own folder.
        /// </summary>
        private readonly string m_Tmp = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "/bkp" + Guid.NewGuid().ToString("N") + "/";

        private GlobalType.StructParams Session(string sOpType, string sDestination, string sPortable)
        {
            // Portable edition 3. Mirror transfer is turned off only for a restore.
            return new GlobalType.StructParams
            {
                sOpType = sOpType, sUsername = "alice", sPassword = "alice123", sPvtKey = "DEFAULTACCOUNT",
                sSourcePath = "/", sDestination = sDestination, nRetryCnt = 26, sCLUTempPath = sOpType + "Temp",
                sCLUCloseFile = sOpType + "_term.txt", sBWFile = "Backup_BW.txt", sAppDataPath = m_Tmp + "app/",
                sExePath = AppDomain.CurrentDomain.BaseDirectory, sVSSTemp = "", nPortable = 3, sPortablePath = sPortable,
                bNoMirrorTrf = sOpType == "Restore", sSessionFile = "session1"
            };
        }

        [Fact]
        public void BackedUpFilesAreIndexedAndRestoredFromTheIndexListing()
        {
            ResourceDictionary.Resources.LoadResources(3);
            string sSrc = m_Tmp + "src/";
            string sPortable = m_Tmp + "portable/alice/";
            Directory.CreateDirectory(sSrc + "sub");
            File.WriteAllText(sSrc + "a.txt", "abc");
            File.WriteAllText(sSrc + "sub/b.txt", "defg");
            Directory.CreateDirectory(m_Tmp + "app/IBCOMMON/alice");
            // The backup set is UTF-16, with each entry prefixed by '\b'.
            File.WriteAllText(m_Tmp + "app/IBCOMMON/alice/BackSetData.txt", "\b" + sSrc, Encoding.Unicode);
            string sComp = new Util(m_Tmp + "app/", "").GetCompName("alice");
            string sErr = "";

            Assert.True(new Backup().DoBackup(Session("Backup", sPortable + sComp + "/", sPortable), ref sErr, 0, Process.GetCurrentProcess()), sErr);
            // Files keep their full source path under the computer-name folder.
            Assert.Equal("defg", File.ReadAllText(sPortable + sComp + sSrc + "sub/b.txt"));
            string sSummary = LogManager.Instance.GetLogSummarySection(m_Tmp + "app/IBCOMMON/Session/Backup/session1");
            Assert.Contains("[Number of files considered for backup : 2]", sSummary);
            Assert.Contains("[Number of files backed up now         : 2]", sSummary);
            string sOut = m_Tmp + "list.txt";
            new EVSLDBOPerations(sPortable, "").DB_PortableOPerations(sPortable, "alice", "/" + sComp + sSrc, sOut, "", "list", "", new GlobalType.SearchMethods());
            // Folders are listed first, with size 0 and restype D. A file backed up once has
            // version 1.
            Assert.Equal("<item fname=\"/" + sComp + sSrc + "sub/\" size=\"0\" file_ver=\"0\" mod_time=\"\" restype=\"D\"/>", File.ReadAllLines(sOut)[0]);
            Assert.StartsWith("<item fname=\"/" + sComp + sSrc + "a.txt\" size=\"3\" file_ver=\"1\"", File.ReadAllLines(sOut)[1]);

            // Restore entries are "path:size": the folder with size 0 and a.txt with its 3 bytes.
            File.WriteAllText(m_Tmp + "app/IBCOMMON/alice/RestoresetData.txt", "\b/" + sComp + sSrc + "sub/:0\b/" + sComp + sSrc + "a.txt:3", Encoding.Unicode);
            Assert.True(new Backup().DoBackup(Session("Restore", m_Tmp + "restored/", sPortable), ref sErr, 0, Process.GetCurrentProcess()), sErr);
            // Files are restored relative to the listed parent, so a.txt lands directly under
            // restored/.
            Assert.Equal("abc", File.ReadAllText(m_Tmp + "restored/a.txt"));
            Assert.Equal("defg", File.ReadAllText(m_Tmp + "restored/sub/b.txt"));
        }

        [Fact]
        public void AFileTheEngineCannotReadIsLoggedAndTheBackupEnds()
        {
            ResourceDictionary.Resources.LoadResources(3);
            string sSrc = m_Tmp + "src/";
            string sPortable = m_Tmp + "portable/alice/";
            Directory.CreateDirectory(sSrc);
            File.WriteAllText(sSrc + "good.txt", "abc");
            // A dangling link, so its target does not exist.
            Process.Start("ln", "-s " + m_Tmp + "missing " + sSrc + "gone.txt").WaitForExit();
            // A file that not even root may read: a write-only kernel setting.
            Process.Start("ln", "-s /proc/sys/vm/compact_memory " + sSrc + "locked.txt").WaitForExit();
            Directory.CreateDirectory(m_Tmp + "app/IBCOMMON/alice");
            File.WriteAllText(m_Tmp + "app/IBCOMMON/alice/BackSetData.txt", "\b" + sSrc, Encoding.Unicode);
            string sComp = new Util(m_Tmp + "app/", "").GetCompName("alice");
            string sErr = "";

            // A per-file error is logged once and counted; it is no reason to run the same list again.
            var backup = System.Threading.Tasks.Task.Run(() => new Backup().DoBackup(Session("Backup", sPortable + sComp + "/", sPortable), ref sErr, 0, Process.GetCurrentProcess()));
            // The bounded wait turns a backup that keeps repeating its list into a failure instead
            // of a hang.
            Assert.True(backup.Wait(120000), "the backup did not end");
            Assert.Equal("abc", File.ReadAllText(sPortable + sComp + sSrc + "good.txt"));
            string sLog = File.ReadAllText(m_Tmp + "app/IBCOMMON/Session/Backup/session1", Encoding.Unicode);
            Assert.Contains(sSrc + "gone.txt", sLog);
            Assert.Contains(sSrc + "locked.txt][Reason: permission denied]", sLog);
            // Both the dangling link and the unreadable file are counted.
            Assert.Contains("[Number of files failed to backup      : 2]", LogManager.Instance.GetLogSummarySection(m_Tmp + "app/IBCOMMON/Session/Backup/session1"));
        }
    }
}
