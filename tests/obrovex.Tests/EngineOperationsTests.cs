using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using obrovex;
using Xunit;

namespace obrovex.Tests
{
    /// <summary>
    /// Each operation the portable editions send the engine, run through EVSOperations.EVS_API_EXECUTE
    /// as the main window runs it (edition 3: the engine stand-in ibputil_100.exe beside the tests),
    /// on a storage folder and an accounts file of the test's own.
    /// </summary>
    public class EngineOperationsTests : IDisposable
    {
        private readonly string app, exe, portable, src, comp;
        private readonly string accounts = Environment.GetEnvironmentVariable("STUB_ACCOUNTS_FILE");

        public EngineOperationsTests()
        {
            ResourceDictionary.Resources.LoadResources(3);
            string root = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "/e" + Guid.NewGuid().ToString("N");
            app = root + "\\data\\";
            exe = AppDomain.CurrentDomain.BaseDirectory + "\\";
            portable = root + "\\usb\\";
            src = root + "/src/";
            Directory.CreateDirectory(src + "sub");
            File.WriteAllText(src + "a.txt", "first");
            File.WriteAllBytes(src + "sub/b.bin", Enumerable.Range(0, 3000000).Select(i => (byte)(i * 7)).ToArray());
            File.WriteAllText(root + "/accounts.txt", "# test accounts\nalice\ta@x.example\tpw 1\tDEFAULT\t-\tactive\tPersonal\t50000000\n" +
                                                      "bob\tb@x.example\tpw2\tPRIVATE\tkey 2\tactive\tPersonal\t0\n");
            Environment.SetEnvironmentVariable("STUB_ACCOUNTS_FILE", root + "/accounts.txt");
            Util u = new Util(app, exe);
            comp = u.GetCompName("alice");
            u.WriteUserProfile(app + "IBCOMMON\\", ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI"), ResourceDictionary.Resources.GetResource("IBACKUPIDRIVE"), "VERSIONS", "5");
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("STUB_ACCOUNTS_FILE", accounts);
        }

        private string Stored(string path)
        {
            return (portable + "alice\\" + comp + path).Replace('\\', '/');
        }

        /// <summary>Runs one operation as ExecuteThread does and returns what the engine wrote.</summary>
        private string Run(string op, string user, string pwd, string key, string list, string source, string dest, string current, out EVSGlobals g, ref string sErrors)
        {
            EVSOperations ev = new EVSOperations(app, exe);
            GlobalType.OperationTypes t = new GlobalType.OperationTypes();
            ev.InitializeOpStruct(op, ref t);
            g = new EVSGlobals { IDRIVEAPPLICATION = 3, sPortablePath = portable + user + "\\", NO_MIRROR_TRF = current != "" };
            if (list != null)
                new Util(app, exe).WriteintoUTF8file(app + "IDTEMP", "list", list, true);
            Assert.True(ev.EVS_API_EXECUTE(g, t, new GlobalType.SearchMethods(), new GlobalType.RenameDetail(), user, pwd, "term.txt", "list", source,
                                           "out.txt", "err.txt", "bw.txt", "args", dest, "IDTEMP", "", ref sErrors, key, 1, false, 0, false, "session", current, op));
            string output = "";
            new Util(app, exe).ReadUTF8file(app + "IDTEMP\\", "out.txt", ref output, 0);
            return output;
        }

        private string Backup()
        {
            EVSGlobals g;
            string sErrors = "";
            string output = Run("backup", "alice", "pw 1", "DEFAULTACCOUNT", src + "a.txt\r\n" + src + "sub\r\n", "/", portable + "alice\\" + comp + "\\", "", out g, ref sErrors);
            Assert.Equal("", sErrors);
            return output;
        }

        [Fact]
        public void BackupStoresTheListedFilesAndKeepsTheOlderVersionOfAChangedOne()
        {
            string first = Backup();
            Assert.Contains("<item fname=\"" + src + "a.txt\" size=\"5\" per=\"100%\"", first);
            Assert.Contains("trf_type=\"FULL\"", first);
            Assert.Equal(File.ReadAllBytes(src + "sub/b.bin"), File.ReadAllBytes(Stored(src + "sub/b.bin")));

            File.WriteAllText(src + "a.txt", "second");
            string second = Backup();
            Assert.Contains("fname=\"" + src + "a.txt\" size=\"6\" per=\"100%\" rate_trf=", second);
            Assert.Contains("trf_type=\"INCREMENTAL\" tot_sz=", second);
            Assert.Contains("file_ver=\"2\"", second);
            Assert.Contains("trf_type=\"FILE IN SYNC\"", second);
            Assert.Equal("second", File.ReadAllText(Stored(src + "a.txt")));
        }

        [Fact]
        public void VersionsListEveryStoredVersionNewestFirst()
        {
            Backup();
            File.WriteAllText(src + "a.txt", "second");
            Backup();
            EVSGlobals g;
            string sErrors = "";
            // VersionHistory: the file under the portable folder, its computer's folder as the destination.
            string output = Run("versions", "alice", "pw 1", "DEFAULTACCOUNT", null, portable + "alice\\" + "\\" + comp + src.Replace('/', '\\') + "a.txt",
                                portable + "alice\\" + comp + "\\", "", out g, ref sErrors);
            string[] rows = output.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(2, rows.Length);
            Assert.StartsWith("<item ver=\"2\" size=\"6\" mod_time=\"", rows[0]);
            Assert.StartsWith("<item ver=\"1\" size=\"5\" mod_time=\"", rows[1]);
        }

        [Fact]
        public void RestoreBringsTheFilesBackByteForByte()
        {
            Backup();
            string dest = src.Replace("/src/", "/restored/");
            EVSGlobals g;
            string sErrors = "";
            // The restore set's remote paths, below the computer's folder; no current source: --no-relative.
            Run("restore", "alice", "pw 1", "DEFAULTACCOUNT", "/" + comp + src + "a.txt\r\n/" + comp + src + "sub\r\n", "/", dest, "", out g, ref sErrors);
            Assert.Equal("", sErrors);
            Assert.Equal(File.ReadAllBytes(src + "a.txt"), File.ReadAllBytes(dest + "a.txt"));
            Assert.Equal(File.ReadAllBytes(src + "sub/b.bin"), File.ReadAllBytes(dest + "sub/b.bin"));

            // A no-mirror restore: paths below the current source folder, kept below the destination.
            string output = Run("restore", "alice", "pw 1", "DEFAULTACCOUNT", "sub/b.bin\r\n", "/", dest + "again/", "/" + comp + src, out g, ref sErrors);
            Assert.Contains("<item fname=\"sub/b.bin\" size=\"3000000\" per=\"100%\"", output);
            Assert.Equal(File.ReadAllBytes(src + "sub/b.bin"), File.ReadAllBytes(dest + "again/sub/b.bin"));
        }

        [Fact]
        public void QuotaIsTheAccountsQuotaAndTheBytesItsStorageHolds()
        {
            Backup();
            EVSGlobals g;
            string sErrors = "";
            string output = Run("getquota", "alice", "pw 1", "DEFAULTACCOUNT", null, "", "", "", out g, ref sErrors);
            Assert.True(output.IndexOf("SUCCESS") > 0);
            Assert.Contains("totalquota=\"50000000\" usedquota=\"3000005\" files_count=\"2\"", output);
        }

        [Fact]
        public void EncodedPasswordAndKeyTakeThePlaceOfThePlainOnes()
        {
            Util u = new Util(app, exe);
            EVSGlobals g;
            string sErrors = "";
            // Login.Encode_EVS: the engine's answer is stored encrypted for the user.
            foreach (string[] op in new[] { new[] { "stringencodepswd", "aliceenctxt" }, new[] { "stringencodekey", "ibwtempenctxt" } })
            {
                Run(op[0], "alice", "pw 1", "DEFAULTACCOUNT", null, "", "", "", out g, ref sErrors);
                string encoded = File.ReadAllText((app + "IDTEMP/out.txt").Replace('\\', '/'));
                Assert.NotEqual("", encoded);
                Assert.DoesNotContain("pw 1", encoded);
                u.WriteFile(app + "IBCOMMON\\alice\\", op[1], u.EncryptPwd(encoded), Encoding.Unicode);
            }
            string output = Run("getquota", "alice", "typed wrong", "DEFAULTACCOUNT", null, "", "", "", out g, ref sErrors);
            Assert.Equal("", sErrors);
            Assert.Contains("--encode", File.ReadAllText((app + "IDTEMP/args").Replace('\\', '/')));
            Assert.Contains("SUCCESS", output);
        }

        [Fact]
        public void AWrongPasswordOrPrivateKeyAbortsWithTheReasonTheWindowsShow()
        {
            EVSGlobals g;
            string sErrors = "";
            Run("getquota", "alice", "pw1", "DEFAULTACCOUNT", null, "", "", "", out g, ref sErrors);
            Assert.Equal("username or password mismatch", sErrors);
            Assert.True(g.OPER_ABORT);

            Run("getquota", "bob", "pw2", "key2", null, "", "", "", out g, ref sErrors);
            Assert.Equal("encryption verification failed", sErrors);
            Assert.True(g.OPER_ABORT);
            Run("getquota", "bob", "pw2", "key 2", null, "", "", "", out g, ref sErrors);
            Assert.Equal("", sErrors);
        }

        [Fact]
        public void ACancelRequestEndsABackupWithNothingStored()
        {
            Util u = new Util(app, exe);
            // A paused backup (bandwidth file "-1") waits; the window's cancel file then says "1".
            u.WriteintoUTF8file(app, "bw.txt", "-1", true);
            u.WriteintoUTF8file(app, "term.txt", "0", true);
            new Thread(() =>
            {
                for (int i = 0; i < 600 && !File.Exists((app + "IDTEMP/out.txt").Replace('\\', '/')); i++)
                    Thread.Sleep(50);
                Thread.Sleep(500);
                u.WriteintoUTF8file(app, "term.txt", "1", true);
            }).Start();
            EVSOperations ev = new EVSOperations(app, exe);
            GlobalType.OperationTypes t = new GlobalType.OperationTypes();
            ev.InitializeOpStruct("backup", ref t);
            EVSGlobals g = new EVSGlobals { IDRIVEAPPLICATION = 3, sPortablePath = portable + "alice\\" };
            u.WriteintoUTF8file(app + "IDTEMP", "list", src + "a.txt\r\n", true);
            string sErrors = "";
            Assert.False(ev.EVS_API_EXECUTE(g, t, new GlobalType.SearchMethods(), new GlobalType.RenameDetail(), "alice", "pw 1", "term.txt", "list", "/",
                                            "out.txt", "err.txt", "bw.txt", "args", portable + "alice\\" + comp + "\\", "IDTEMP", "", ref sErrors, "DEFAULTACCOUNT", 1, false, 0, false, "session", "", "backup"));
            Assert.True(g.OPER_CANCEL);
            Assert.False(File.Exists(Stored(src + "a.txt")));
        }
    }
}
