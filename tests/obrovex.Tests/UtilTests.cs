using System;
using System.IO;
using System.Linq;
using System.Text;
using obrovex;
using Xunit;

namespace obrovex.Tests
{
    public class UtilTests
    {
        // The test process runs as the Preferences program does: edition 3 loaded first.
        public UtilTests()
        {
            // This must run before any Util is made.
            ResourceDictionary.Resources.LoadResources(3);
        }

        // A data folder of its own for each test, joined with "\" as the programs join it.
        private readonly string app = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\t" + Guid.NewGuid().ToString("N") + "\\";

        private Util NewUtil()
        {
            // The second argument is the program folder and ends in "\".
            return new Util(app, AppDomain.CurrentDomain.BaseDirectory + "\\");
        }

        [Fact]
        public void IniValuesRoundTripAndMissingKeysReadEmpty()
        {
            Util u = NewUtil();
            string dir = app + "IBCOMMON\\";
            Assert.True(u.WriteUserProfile(dir, "t.ini", "BRIVEDOR", "PAUSEBACKUP", "1"));
            u.WriteUserProfile(dir, "t.ini", "Proxy", "ProxyName", "proxy.bk.example");
            u.WriteUserProfile(dir, "t.ini", "BRIVEDOR", "BANDWIDTH", "40");
            // Section and key names match regardless of case. This call overwrites PAUSEBACKUP in
            // place, and the first spelling stays in the file.
            u.WriteUserProfile(dir, "t.ini", "brivedor", "pausebackup", "0");
            u.WriteUserProfile(dir, "t.ini", "Proxy", "ProxyUser", "\" a b \"");
            u.WriteUserProfile(dir, "t.ini", "Proxy", "EMAILID", new string('e', 300));
            // Keys keep their write order, and a quoted value is stored with its quotes.
            Assert.Equal("[BRIVEDOR]\r\nPAUSEBACKUP=0\r\nBANDWIDTH=40\r\n[Proxy]\r\nProxyName=proxy.bk.example\r\nProxyUser=\" a b \"\r\nEMAILID=" + new string('e', 300) + "\r\n",
                File.ReadAllText(dir + "t.ini"));

            string v = "";
            u.ReadUserProfile(dir, "t.ini", "BRIVEDOR", "PAUSEBACKUP", ref v);
            Assert.Equal("0", v);
            u.ReadUserProfile(dir, "t.ini", "PROXY", "proxyname", ref v);
            Assert.Equal("proxy.bk.example", v);
            u.ReadUserProfile(dir, "t.ini", "Proxy", "ProxyUser", ref v);
            // Reading strips the outer quotes but keeps the spaces inside them.
            Assert.Equal(" a b ", v);
            u.ReadUserProfile(dir, "t.ini", "Proxy", "EMAILID", ref v);
            // The 300-character value is stored whole but read back as only 254 characters.
            Assert.Equal(254, v.Length);

            // A missing key, a key of another section and a missing file all give "", whatever
            // the variable held before.
            v = "x";
            // The read reports success even when the key is absent.
            Assert.True(u.ReadUserProfile(dir, "t.ini", "BRIVEDOR", "VERSIONS", ref v));
            Assert.Equal("", v);
            v = "x";
            u.ReadUserProfile(dir, "t.ini", "BRIVEDOR", "ProxyName", ref v);
            Assert.Equal("", v);
            v = "x";
            // A folder given without a trailing "\" is accepted.
            u.ReadUserProfile(app + "IBCOMMON", "none.ini", "BRIVEDOR", "BANDWIDTH", ref v);
            Assert.Equal("", v);
        }

        [Fact]
        public void TextFilesReadBackInTheEncodingsTheirWritersUse()
        {
            Util u = NewUtil();
            string dir = app + "IBCOMMON\\alice\\";
            string s = "";

            // UTF-16 with a byte order mark: settings and secrets, read by Read_File.
            Assert.True(u.WriteFile(dir, "IBMPC.txt", "Büro-pc", Encoding.Unicode));
            // UTF-16 little-endian, with the byte order mark FF FE.
            Assert.Equal(new byte[] { 0xFF, 0xFE }, File.ReadAllBytes(dir + "IBMPC.txt").Take(2));
            Assert.True(u.Read_File(dir, "IBMPC.txt", ref s));
            Assert.Equal("Büro-pc", s);
            // The computer name is the content of IBMPC.txt in upper case, so ü becomes Ü.
            Assert.Equal("BÜRO-PC", u.GetCompName("alice"));
            u.WriteFile_Append(dir, "Excl.txt", "a1\r", Encoding.Unicode);
            u.WriteFile_Append(dir, "Excl.txt", "b0\r", Encoding.Unicode);
            u.Read_File(dir, "Excl.txt", ref s);
            Assert.Equal("a1\rb0\r", s);
            u.Read_File_Line(dir, "Excl.txt", ref s);
            // Only the first line comes back, without its "\r".
            Assert.Equal("a1", s);

            // UTF-8 without a byte order mark: what the engine reads (folder given without "\").
            Assert.True(u.WriteintoUTF8file(app + "IDTEMP", "args", "--xml-output\n--temp=/tmp/ü", true));
            // The first byte is the text itself, so no byte order mark was written.
            Assert.Equal((byte)'-', File.ReadAllBytes(app + "IDTEMP\\args")[0]);
            u.ReadUTF8file(app + "IDTEMP\\", "args", ref s, 0);
            Assert.Equal("--xml-output\n--temp=/tmp/ü", s);

            s = "kept";
            // Unlike ReadUserProfile, a missing file leaves the variable unchanged.
            Assert.False(u.Read_File(dir, "missing.txt", ref s));
            Assert.Equal("kept", s);

            // The schedule file: UTF-16, its first character is the status flag.
            u.File_WriteAppend(app + "IBCOMMON\\", "scheduleData.txt", "0\r\n1\b\bjob", false, false, 0, Encoding.Unicode);
            Assert.True(u.ReadFileBits("scheduleData.txt", 1, ref s));
            Assert.Equal("0", s);
            // Only the first character is replaced. The rest of the file must stay as it was.
            Assert.True(u.WriteFirstBit("scheduleData.txt", "2"));
            u.Read_File(app + "IBCOMMON\\", "scheduleData.txt", ref s);
            Assert.Equal("2\r\n1\b\bjob", s);
        }

        [Fact]
        public void StoredPasswordsDecryptToWhatWasTypedInTheOtherProgram()
        {
            string dir = app + "IBCOMMON\\alice\\";
            Util login = NewUtil();
            string pwd = login.EncryptPwd("pa ss\\w\"ö");
            Assert.NotEqual("", pwd);
            Assert.DoesNotContain("pa ss", pwd);
            // The password file is named user name + "enctxt". The key file is "ibwtempenctxt".
            login.WriteFile(dir, "aliceenctxt", pwd, Encoding.Unicode);
            login.WriteFile(dir, "ibwtempenctxt", login.EncryptPwd("key 1"), Encoding.Unicode);

            string encPwd = "", encKey = "";
            // The reading Util has no program folder, so decryption must not depend on it.
            new Util(app, "").ReadEvsEncPswdPvtKey("alice", ref encPwd, ref encKey);
            Assert.Equal("pa ss\\w\"ö", encPwd);
            Assert.Equal("key 1", encKey);
            // A user without files clears both values.
            new Util(app, "").ReadEvsEncPswdPvtKey("bob", ref encPwd, ref encKey);
            Assert.Equal("", encPwd + encKey);
            // Text that was never encrypted decrypts to "".
            Assert.Equal("", login.DecryptPwd("plain text"));
        }

        [Fact]
        public void SummaryOfASessionLogReadsBackAsTheBackupWindowShowsIt()
        {
            Util u = NewUtil();
            string rel = "\\Session\\Backup\\2025-01-02 03-04-05-006";
            u.Write_Log(rel, "HEADER:", 3);
            u.Write_Log(rel, "Username: alice", 3);
            // Level 2 writes an "[ERROR] [" line.
            u.Write_Log(rel, "[/x/a.txt]Permission denied", 2);
            u.Write_Log_Bulk(app + "IBCOMMON\\Session\\Backup\\", "2025-01-02 03-04-05-006", "[SUCCESS] [01/02/2025 3:04:06] [[Full backup][/x/b.txt][Size: 1.00 KB]]");
            u.Write_Log(rel, "SUMMARY:", 3);
            u.Write_Log(rel, "End Time: 1/2/2025 3:05:00 AM", 3);
            u.Write_Log(rel, "Number of files backed up now         : 1", 3);

            string str = LogManager.Instance.GetLogSummarySection(app + "IBCOMMON" + rel);
            // As UIBackup.cont_Backup shows it.
            str = str.Replace("[", string.Empty).Replace("]", string.Empty);
            // Substring drops the "SUMMARY:" line, so only the lines after it remain.
            Assert.Equal("End Time: 1/2/2025 3:05:00 AM\r\nNumber of files backed up now         : 1", str.Substring(str.Trim().IndexOf("\r\n")).Trim());

            Assert.Contains("[ERROR] [", File.ReadAllText(app + "IBCOMMON" + rel));
            u.Write_Log("\\Session\\Backup\\cancelled", "HEADER:", 3);
            // A log that has no SUMMARY: section gives "".
            Assert.Equal("", LogManager.Instance.GetLogSummarySection(app + "IBCOMMON\\Session\\Backup\\cancelled"));
        }

        [Fact]
        public void EngineOutputIsReadByWholeLinesUntilTheEngineStopsAndTheCancelFileSaysOne()
        {
            Util u = NewUtil();
            // The password is not part of the module string.
            Assert.Equal("alice@localhost::home", u.GetModuleString("alice", "pw"));

            GlobalType.ENGINE eng = new GlobalType.ENGINE { sIBTemp = "BackupTemp", sOutputLog = "outputlogA.txt", iStatus = true };
            string output = app + "BackupTemp\\outputlogA.txt";
            Directory.CreateDirectory(app + "BackupTemp");
            // The file is UTF-8 without a byte order mark and ends partway through a line.
            File.WriteAllText(output, "<item fname=\"ä\"/>\n<item fna", new UTF8Encoding(false));
            string chunk;
            // While the engine runs, only whole lines up to the last "\n" are returned. The
            // partial line waits for the next read.
            Assert.True(u.ReadFilefromeNPos(ref eng, u, out chunk));
            Assert.Equal("<item fname=\"ä\"/>\n", chunk);
            Assert.False(eng.bEof);
            File.AppendAllText(output, "me=\"b\"/>");
            // Once the engine has stopped, the next read returns the rest even without a newline
            // and sets bEof.
            eng.iStatus = false;
            u.ReadFilefromeNPos(ref eng, u, out chunk);
            Assert.Equal("<item fname=\"b\"/>", chunk);
            Assert.True(eng.bEof);

            bool cancel = false;
            u.WriteFile(app, "backup_term.txt", "0", Encoding.Unicode);
            Assert.True(u.VerifyForCancel(null, "backup_term.txt", "3", ref cancel));
            Assert.False(cancel);
            // The flag is read from the first character, whether the file is UTF-16 or UTF-8.
            u.WriteintoUTF8file(app, "backup_term.txt", "1\n", true);
            u.VerifyForCancel(null, "backup_term.txt", "3", ref cancel);
            Assert.True(cancel);
        }
    }
}
