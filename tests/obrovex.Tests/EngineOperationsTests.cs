using System;
using System.IO;
using System.Threading;
using obrovex;
using Xunit;

namespace obrovex.Tests
{
    /// <summary>
    /// What only the engine's answers decide, run through EVSOperations.EVS_API_EXECUTE as the
    /// main window runs it (edition 3: the engine stand-in ibputil_100.exe beside the tests): a
    /// refused password or key aborts with its reason, and a cancel stops a backup. Each test has
    /// a storage folder and an accounts file of its own.
    /// </summary>
    public class EngineOperationsTests : IDisposable
    {
        private readonly string app, exe, portable, src, comp;
        /// <summary>
        /// The outer value is kept so that Dispose can put it back.
        /// </summary>
        private readonly string accounts = Environment.GetEnvironmentVariable("STUB_ACCOUNTS_FILE");

        public EngineOperationsTests()
        {
            ResourceDictionary.Resources.LoadResources(3);
            string root = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "/e" + Guid.NewGuid().ToString("N");
            app = root + "\\data\\";
            exe = AppDomain.CurrentDomain.BaseDirectory + "\\";
            portable = root + "\\usb\\";
            src = root + "/src/";
            Directory.CreateDirectory(src);
            File.WriteAllText(src + "a.txt", "first");
            // Tab-separated accounts. Alice's password "pw 1" and bob's private key "key 2"
            // contain spaces that a close match must not drop.
            File.WriteAllText(root + "/accounts.txt", "# test accounts\nalice\ta@x.example\tpw 1\tDEFAULT\t-\tactive\tPersonal\t50000000\n" +
                                                      "bob\tb@x.example\tpw2\tPRIVATE\tkey 2\tactive\tPersonal\t0\n");
            Environment.SetEnvironmentVariable("STUB_ACCOUNTS_FILE", root + "/accounts.txt");
            comp = new Util(app, exe).GetCompName("alice");
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("STUB_ACCOUNTS_FILE", accounts);
        }

        /// <summary>Runs one operation as ExecuteThread does, on the list file "list".</summary>
        private bool Execute(string op, string user, string pwd, string key, string dest, out EVSGlobals g, out string sErrors)
        {
            EVSOperations ev = new EVSOperations(app, exe);
            GlobalType.OperationTypes t = new GlobalType.OperationTypes();
            ev.InitializeOpStruct(op, ref t);
            g = new EVSGlobals { IDRIVEAPPLICATION = 3, sPortablePath = portable + user + "\\" };
            sErrors = "";
            return ev.EVS_API_EXECUTE(g, t, new GlobalType.SearchMethods(), new GlobalType.RenameDetail(), user, pwd, "term.txt", "list", "/",
                                      "out.txt", "err.txt", "bw.txt", "args", dest, "IDTEMP", "", ref sErrors, key, 1, false, 0, false, "session", "", op);
        }

        [Fact]
        public void AWrongPasswordOrPrivateKeyAbortsWithTheReasonTheWindowsShow()
        {
            EVSGlobals g;
            string sErrors;
            // A refused password still returns true. The refusal shows up as OPER_ABORT plus the
            // reason.
            Assert.True(Execute("getquota", "alice", "pw1", "DEFAULTACCOUNT", "", out g, out sErrors));
            Assert.Equal("username or password mismatch", sErrors);
            Assert.True(g.OPER_ABORT);

            Execute("getquota", "bob", "pw2", "key2", "", out g, out sErrors);
            Assert.Equal("encryption verification failed", sErrors);
            Assert.True(g.OPER_ABORT);
            // The exact key, with its space, gives no error.
            Execute("getquota", "bob", "pw2", "key 2", "", out g, out sErrors);
            Assert.Equal("", sErrors);
        }

        [Fact]
        public void ACancelRequestEndsABackupWithNothingStored()
        {
            Util u = new Util(app, exe);
            // A paused backup (bandwidth file "-1") waits; the window's cancel file then says "1".
            u.WriteintoUTF8file(app, "bw.txt", "-1", true);
            // "0" means no cancel yet.
            u.WriteintoUTF8file(app, "term.txt", "0", true);
            new Thread(() =>
            {
                // Waits up to 600 × 50 ms = 30 s for the engine's output file, then half a second
                // more, before cancelling.
                for (int i = 0; i < 600 && !File.Exists((app + "IDTEMP/out.txt").Replace('\\', '/')); i++)
                    Thread.Sleep(50);
                Thread.Sleep(500);
                u.WriteintoUTF8file(app, "term.txt", "1", true);
            }).Start();
            u.WriteintoUTF8file(app + "IDTEMP", "list", src + "a.txt\r\n", true);
            EVSGlobals g;
            string sErrors;
            // A cancelled backup returns false.
            Assert.False(Execute("backup", "alice", "pw 1", "DEFAULTACCOUNT", portable + "alice\\" + comp + "\\", out g, out sErrors));
            Assert.True(g.OPER_CANCEL);
            Assert.False(File.Exists((portable + "alice\\" + comp + src + "a.txt").Replace('\\', '/')));
        }
    }
}
