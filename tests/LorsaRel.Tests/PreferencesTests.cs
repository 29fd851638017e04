/*
 * ServerFixture starts one account server process per test class and sets http_proxy for the whole
 * test process, so every window the class builds sends its requests there. Each PreferencesTests
 * instance points XDG_DATA_HOME at a new temporary folder, derives Local and Exe from it, and
 * builds a Util over them. SignIn authenticates against the server and writes the same settings
 * and password file the program writes. A test then works the controls of a Preferences window
 * built by Open through reflection and Raise, and reads the saved values back with Ini and Text.
 * It then opens a second window to check that the values load. Open records every window so
 * Dispose can stop the polling threads they leave running.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using obrovex;
using Xunit;

namespace LorsaRel.Tests
{
    /// <summary>
    /// The account server stand-in from the output folder, on a free port with a copy of its
    /// accounts file, reached as the HTTP proxy (http_proxy) as run.sh has the programs reach it.
    /// </summary>
    public class ServerFixture : IDisposable
    {
        /// <summary>
        /// The server writes sent error reports into this folder; the tray menu test reads the
        /// first file in it.
        /// </summary>
        public readonly string Reports = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        private readonly string accounts = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
        private readonly Process server;

        public ServerFixture()
        {
            // Loaded once per test class, before any window of the class is built.
            ResourceDictionary.Resources.LoadResources(3);
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            File.Copy(Path.Combine(dir, "accounts.txt"), accounts);
            // A listener on port 0 gets a free port from the system and is stopped at once so the
            // server process can bind it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            ProcessStartInfo start = new ProcessStartInfo(Path.Combine(dir, "AccountServer.exe")) { UseShellExecute = false, RedirectStandardOutput = true };
            start.EnvironmentVariables["STUB_SERVER_PORT"] = port.ToString();
            start.EnvironmentVariables["STUB_ACCOUNTS_FILE"] = accounts;
            start.EnvironmentVariables["STUB_REPORTS_DIR"] = Reports;
            server = Process.Start(start);
            // Blocks until the server's first output line, so the first test does not run before
            // the process has started.
            server.StandardOutput.ReadLine();
            // Set for the whole test process and not reset in Dispose, so it holds for every test
            // in the class.
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
        }

        public void Dispose()
        {
            // Kill is followed by WaitForExit, so the process has ended before its accounts copy
            // is deleted.
            server.Kill();
            server.WaitForExit();
            File.Delete(accounts);
        }
    }

    /// <summary>
    /// Each test builds the Preferences window as Program.Main does, over a data folder of its
    /// own with a signed-in account, works its controls and reads back the settings files, then
    /// builds the window again (a restart) to see them loaded.
    /// </summary>
    public class PreferencesTests : IClassFixture<ServerFixture>, IDisposable
    {
        /// <summary>
        /// Names read from the resources: the settings INI, the server INI, and the section under
        /// which most keys here are written.
        /// </summary>
        private static readonly string INI = ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI");
        private static readonly string SINI = ResourceDictionary.Resources.GetResource("IBWINSERVERINI");
        private static readonly string SEC = ResourceDictionary.Resources.GetResource("ELMERAIDRIVE");
        private readonly ServerFixture fx;
        /// <summary>
        /// Filled by ref in the constructor from the per-test data folder; the helpers and the
        /// windows use the same folders.
        /// </summary>
        private readonly string Local = "", Exe = "";
        private readonly Util util;
        /// <summary>
        /// Every window built by Open, kept so that Dispose can reach it.
        /// </summary>
        private readonly List<Preferences> windows = new List<Preferences>();

        public PreferencesTests(ServerFixture fixture)
        {
            fx = fixture;
            // A data folder of the test's own, in the local application data folder (XDG_DATA_HOME
            // under Mono): no window of an earlier test reads it.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")));
            // Must run after XDG_DATA_HOME is set, so Local lands inside this test's own folder.
            new FileReadWrite().GetLocalandAppDataPath(ref Local, ref Exe);
            util = new Util(Local, Exe);
        }

        /// <summary>
        /// Ends the polling thread (RemoteLoadMethod) of each window the test built, which the
        /// program ends only with its exit: without its Util the loop's next read throws, and the
        /// thread returns.
        /// </summary>
        public void Dispose()
        {
            foreach (Preferences window in windows)
                typeof(Preferences).GetField("objUtil", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(window, null);
        }

        /// <summary>
        /// Settings shared by all accounts live here; per-account files go under Common + user +
        /// "\\".
        /// </summary>
        private string Common { get { return Local + "IBCOMMON\\"; } }

        /// <summary>
        /// Signs the account in with the server and keeps it as the main window's sign-in does.
        /// </summary>
        private void SignIn(string user, string password)
        {
            string err = "";
            // Authentication goes through http_proxy to the fixture's server; on refusal the
            // server's reason is the assertion message, and no settings are written.
            Assert.True(new Authentication(Local, Exe).Cont_login(user, password, false, ref err), err);
            // UserName, the encrypted password file in the account's subfolder and StatusKey 1 are
            // what a window built afterwards reads as the signed-in account.
            util.WriteUserProfile(Common, INI, SEC, "UserName", user);
            util.WriteFile(Common + user + "\\", user + ".txt", util.EncryptPwd(password), Encoding.Unicode);
            util.WriteUserProfile(Common, INI, SEC, "StatusKey", "1");
        }

        private string Ini(string folder, string ini, string section, string key)
        {
            // Starts empty; keys never written read back as "", which the No Proxy check relies
            // on.
            string value = "";
            util.ReadUserProfile(folder, ini, section, key, ref value);
            return value;
        }

        private string Ini(string section, string key)
        {
            // Shorthand for the settings INI in Common.
            return Ini(Common, INI, section, key);
        }

        private string Text(string folder, string file)
        {
            string value = "";
            util.Read_File(folder, file, ref value);
            return value;
        }

        private Preferences Open(string options = "")
        {
            // The options string is what Program.Main would pass, such as "proxytab"; each window
            // gets its own Mutex.
            Preferences window = new Preferences(options, new Mutex());
            windows.Add(window);
            return window;
        }

        private static T Get<T>(object form, string name)
        {
            // Only instance non-public fields are found; any other name makes GetField return null
            // and the line throw.
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        /// <summary>
        /// Raises a control's event as the user's action does (OnClick, OnScroll, OnKeyUp...).
        /// </summary>
        private static void Raise(Control control, string method, EventArgs e)
        {
            // The protected OnXxx method is looked up on the control's own type, so an override of
            // it on that type is the one raised.
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
        }

        /// <summary>
        /// Runs act and answers each modal window it opens with answer(window); returns the
        /// windows' types and message texts, one line each.
        /// </summary>
        private static string Answer(Action act, Action<Form> answer)
        {
            StringBuilder seen = new StringBuilder();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 300 };
            // This is a Windows Forms timer, so it ticks only while act pumps messages, as a modal
            // dialog's loop does.
            timer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms)
                {
                    // At most one form is answered per tick. A form whose DialogResult is already
                    // set is skipped, so a dialog that has been answered but is still closing is
                    // not recorded twice.
                    if (open.Modal && open.Visible && open.DialogResult == DialogResult.None)
                    {
                        FieldInfo text = open.GetType().GetField("lblMessageText", BindingFlags.Instance | BindingFlags.NonPublic);
                        // Forms without a lblMessageText field are recorded by type name alone.
                        seen.AppendLine(open.GetType().Name + (text == null ? "" : ": " + ((Label)text.GetValue(open)).Text));
                        answer(open);
                        break;
                    }
                }
            };
            timer.Start();
            act();
            // Disposed once act returns, so no later dialog is answered.
            timer.Dispose();
            return seen.ToString();
        }

        [Fact]
        public void GeneralTabStoresLocationOpenFileFolderAndRestorePrompt()
        {
            SignIn("alice", "alice123");
            Preferences f = Open();
            // The assertions expect this name stored upper-cased without its trailing dot:
            // "office_pc." becomes OFFICE_PC.
            Get<TextBox>(f, "textBox_MPC").Text = "office_pc.";
            Get<TextBox>(f, "txtVSStemppath").Text = "/tmp/openfiles";
            // One click leaves the box unchecked, which is stored as RESTORELOC 0.
            Raise(Get<CheckBox>(f, "chkRestoreDest"), "OnClick", EventArgs.Empty);

            // The files are read straight after the text changes, with no save step, so each edit
            // is written as it happens.
            Assert.Equal("OFFICE_PC", Text(Common + "alice\\", "IBMPC.txt"));
            Assert.Equal("/tmp/openfiles", Text(Common + "alice\\", "IBOpenfilepath.txt"));
            Assert.Equal("0", Ini(SEC, "RESTORELOC"));

            Preferences g = Open();
            Assert.Equal("OFFICE_PC", Get<TextBox>(g, "textBox_MPC").Text);
            Assert.Equal("/tmp/openfiles", Get<TextBox>(g, "txtVSStemppath").Text);
            Assert.False(Get<CheckBox>(g, "chkRestoreDest").Checked);
            // A window opened without options starts on the first tab.
            Assert.Equal(0, Get<TabControl>(g, "tab_PrefTabCntrl").SelectedIndex);
        }

        [Fact]
        public void ProxyManualNoneAndAutoAreStoredAndLoaded()
        {
            SignIn("alice", "alice123");
            Preferences f = Open();
            Raise(Get<RadioButton>(f, "rbManual"), "OnClick", EventArgs.Empty);
            Get<TextBox>(f, "txtProxyServer").Text = "proxy.example";
            Get<TextBox>(f, "txtProxyPort").Text = "3128";
            Raise(Get<CheckBox>(f, "chkProxyAuthenticate"), "OnClick", EventArgs.Empty);
            Get<TextBox>(f, "txtProxyUsername").Text = "puser";
            Get<TextBox>(f, "txtProxyPassword").Text = "ppass";
            // Joined with | so that one assertion shows all four keys at once.
            Assert.Equal("proxy.example|3128|Manual|puser", string.Join("|", Ini("Proxy", "ProxyName"), Ini("Proxy", "ProxyPort"), Ini("Proxy", "ProxyType"), Ini("Proxy", "ProxyUser")));
            // The proxy password is kept encrypted in Common, not in the account's folder, and is
            // decrypted here to compare it.
            Assert.Equal("ppass", util.DecryptPwd(Text(Common, "ibpwtemptxt")));

            Preferences g = Open();
            Assert.True(Get<RadioButton>(g, "rbManual").Checked);
            Assert.Equal("proxy.example:3128 puser ppass", Get<TextBox>(g, "txtProxyServer").Text + ":" + Get<TextBox>(g, "txtProxyPort").Text + " " + Get<TextBox>(g, "txtProxyUsername").Text + " " + Get<TextBox>(g, "txtProxyPassword").Text);

            Raise(Get<RadioButton>(g, "rbNoProxy"), "OnClick", EventArgs.Empty);
            // No Proxy clears name, port and user, leaving only the type.
            Assert.Equal("||No Proxy|", string.Join("|", Ini("Proxy", "ProxyName"), Ini("Proxy", "ProxyPort"), Ini("Proxy", "ProxyType"), Ini("Proxy", "ProxyUser")));

            // Auto takes the proxy of the Internet settings.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Internet Settings"))
            {
                key.SetValue("ProxyEnable", 1);
                key.SetValue("ProxyServer", "ieproxy.example:8080");
            }
            Raise(Get<RadioButton>(g, "rbAuto"), "OnClick", EventArgs.Empty);
            Assert.Equal("ieproxy.example|8080|Auto", string.Join("|", Ini("Proxy", "ProxyName"), Ini("Proxy", "ProxyPort"), Ini("Proxy", "ProxyType")));
            Assert.True(Get<RadioButton>(Open(), "rbAuto").Checked);

            // The proxy request opens the page that holds the proxy settings.
            using (Preferences tab = Open("proxytab"))
                Assert.Same(Get<TabControl>(tab, "tab_PrefTabCntrl").SelectedTab, Get<RadioButton>(tab, "rbManual").Parent.Parent);
        }

        [Fact]
        public void ExcludeListsAddRenameDeleteAndUncheckAreSavedAndLoaded()
        {
            SignIn("alice", "alice123");
            Preferences f = Open();
            f.Show();
            Get<TabControl>(f, "tab_PrefTabCntrl").SelectedIndex = 1;
            ListView full = Get<ListView>(f, "lvwExclFullPath");
            ListView part = Get<ListView>(f, "lvwExclPartPath");
            // The folder item is clicked once and the file item twice. After each click the newest
            // row is renamed: with Count 1 it gets node_modules, with Count 2 "*.tmp2", with Count
            // 3 "*.tmp3".
            foreach (string menu in new[] { "mnuExclInsertPartPathDir", "mnuExclInserPartPathFile", "mnuExclInserPartPathFile" })
            {
                Get<ToolStripMenuItem>(f, menu).PerformClick();
                // The new row's label is edited, then the mouse released.
                part.Items[part.Items.Count - 1].Text = part.Items.Count == 1 ? "node_modules" : "*.tmp" + part.Items.Count;
                Raise(part, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            }
            // Row 1 becomes *.bak and row 2, *.tmp3, is removed by the Delete key, leaving two
            // entries.
            part.Items[1].Text = "*.bak";
            part.Items[2].Selected = true;
            Raise(part, "OnKeyUp", new KeyEventArgs(Keys.Delete));
            full.Items[0].Checked = false;
            // Leaving the full-path list with the mouse is what saves its check marks.
            Raise(full, "OnMouseLeave", EventArgs.Empty);

            // Each entry is saved as its text, then 1 if checked or 0 if not, then "\r". Folder
            // entries and file entries go to separate files.
            Assert.Equal("node_modules1\r", Text(Common, "ExcludeWldFld.txt"));
            Assert.Equal("*.bak1\r", Text(Common, "ExcludeWldFile.txt"));
            // StartsWith, because rows past the first two may follow; the unchecked first row
            // carries 0.
            Assert.StartsWith(full.Items[0].Text + "0\r" + full.Items[1].Text + "1\r", Text(Common, "ExcludeOption.txt"));

            Preferences g = Open();
            ListView part2 = Get<ListView>(g, "lvwExclPartPath");
            Assert.Equal("node_modules *.bak", part2.Items[0].Text + " " + part2.Items[1].Text);
            Assert.Equal(2, part2.CheckedItems.Count);
            Assert.False(Get<ListView>(g, "lvwExclFullPath").Items[0].Checked);
            f.Hide();
        }

        [Fact]
        public void MappedDriveCredentialsAreStoredEncryptedAndLoaded()
        {
            SignIn("alice", "alice123");
            // A persistent mapping that the backup set uses (Mono's registry keeps key names in
            // lower case).
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Network\x"))
                key.SetValue("RemotePath", @"\\fileserver\projects");
            util.WriteFile(Common + "alice\\", "BackSetData.txt", @"x:\plans" + "\r\n", Encoding.Unicode);

            Preferences f = Open();
            // The window finds drive x: from the backup set and reads its share from the registry
            // entry.
            Assert.Equal(@"x: \\fileserver\projects", Get<ComboBox>(f, "cmbMapDriveList").Text + " " + Get<TextBox>(f, "txtShareName").Text);
            Get<TextBox>(f, "txtMapUsername").Text = "team";
            Get<TextBox>(f, "txtMapPassword").Text = "team123";
            string line = Text(Common, "IDMappedDrives.txt");
            // The machine attribute is taken from the share path: \\fileserver\projects gives
            // fileserver\. The password attribute must not hold the plain text.
            Assert.StartsWith(@"<item drive=""x:"" unc=""\\fileserver\projects"" authunticate=""1"" machine=""fileserver\"" username=""team"" password=""", line);
            Assert.DoesNotContain("team123", line);

            Preferences g = Open();
            // Reloading decrypts the stored password back to team123.
            Assert.Equal("team team123", Get<TextBox>(g, "txtMapUsername").Text + " " + Get<TextBox>(g, "txtMapPassword").Text);
            Assert.True(Get<CheckBox>(g, "chkAuthentication").Checked);
        }

        [Fact]
        public void ThrottleAndAutoPauseAreStoredAndLoaded()
        {
            SignIn("alice", "alice123");
            Preferences f = Open();
            TrackBar throttle = Get<TrackBar>(f, "sliderBandwidth");
            // Setting Value alone raises no scroll; OnScroll is what saves the value.
            throttle.Value = 60;
            Raise(throttle, "OnScroll", EventArgs.Empty);
            Assert.Equal("0 60", Ini(SEC, "AUTOPAUSECHECK") + " " + Ini(SEC, "BANDWIDTH"));

            // Checking the box sets AUTOPAUSECHECK to 1; the pause slider then writes under the
            // AUTOPAUSE section, BANDWIDTHPAUSE taking the slider's 40.
            Raise(Get<CheckBox>(f, "chkbandwidth"), "OnClick", EventArgs.Empty);
            TrackBar pause = Get<TrackBar>(f, "Sliderpause");
            pause.Value = 40;
            Raise(pause, "OnScroll", EventArgs.Empty);
            Assert.Equal("1 25 40", Ini(SEC, "AUTOPAUSECHECK") + " " + Ini("AUTOPAUSE", "BANDWIDTH") + " " + Ini("AUTOPAUSE", "BANDWIDTHPAUSE"));

            Preferences g = Open();
            Assert.True(Get<CheckBox>(g, "chkbandwidth").Checked);
            // The reloaded labels show the two stored values as percentages.
            Assert.Equal("25% 40%", Get<Label>(g, "lablBandWidth").Text + " " + Get<Label>(g, "lblPause").Text);
        }

        [Fact]
        public void CheckForUpdateAsksTheUpdateServer()
        {
            // No sign-in is needed: the update check runs and its message box is answered OK.
            Preferences f = Open();
            string seen = Answer(() => Get<ToolStripMenuItem>(f, "mnuCheckForUpdate").PerformClick(), w => w.DialogResult = DialogResult.OK);
            // Trimmed because Answer ends each line with a newline.
            Assert.Equal("MessageBoxForm: The latest version of BriveDor is already installed on your computer", seen.Trim());
        }

        /// <summary>
        /// Change Password asks the account server for a page token, here through the proxy set in
        /// Preferences: the password goes in the request's body, not in its address, which proxies
        /// and server logs keep.
        /// </summary>
        [Fact]
        public void ChangePasswordSendsThePasswordInTheBodyNotTheAddress()
        {
            SignIn("alice", "alice123");
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            HttpListener proxy = new HttpListener();
            proxy.Prefixes.Add("http://*:" + port + "/");
            proxy.Start();
            // These keys take the window's requests to this listener rather than to the fixture's
            // server.
            util.WriteUserProfile(Common, INI, "Proxy", "ProxyName", "127.0.0.1");
            util.WriteUserProfile(Common, INI, "Proxy", "ProxyPort", port.ToString());
            // Takes exactly one request, records method, address and body, and closes the
            // response. If no request comes, the 10 s wait fails and closing the listener ends
            // GetContext.
            Task<string> server = Task.Run(() =>
            {
                HttpListenerContext context = proxy.GetContext();
                string seen = context.Request.HttpMethod + " " + context.Request.RawUrl + "\n" + new StreamReader(context.Request.InputStream).ReadToEnd();
                context.Response.Close();
                return seen;
            });
            Preferences f = Open();
            Raise(Get<Label>(f, "lblChangePswd"), "OnClick", EventArgs.Empty);
            Assert.True(server.Wait(10000));
            proxy.Close();
            string request = server.Result;
            Assert.StartsWith("POST http://accounts.bk.example/cgi-bin/account_links.cgi", request);
            // Only the request line is checked for the password; the body must end with exactly
            // these form fields.
            Assert.DoesNotContain("alice123", request.Split('\n')[0]);
            Assert.EndsWith("\nuid=alice&pwd=alice123&op_type=pwd_chng", request);
        }

        [Fact]
        public void TrayMenuPausesDisablesStopsAndManagesTheScheduledBackups()
        {
            SignIn("alice", "alice123");
            Preferences f = Open();
            ContextMenuStrip tray = Get<ContextMenuStrip>(f, "mnuTray");
            ToolStripMenuItem disable = Get<ToolStripMenuItem>(f, "mnuDisableBackupSch");
            // Raising OnOpening sets the items' state and text from the files, as the opening of
            // the tray menu does.
            Raise(tray, "OnOpening", new System.ComponentModel.CancelEventArgs());
            // Each click flips DisableAllSchdulers and the item's text: the first click writes 1,
            // the second 0.
            disable.PerformClick();
            Assert.Equal("1 Enable all the scheduled jobs", Ini(SEC, "DisableAllSchdulers") + " " + disable.Text);
            disable.PerformClick();
            Assert.Equal("0", Ini(SEC, "DisableAllSchdulers"));

            // The scheduler's file while a scheduled backup runs: flag 1 before the records.
            util.WriteFile(Common, "scheduleData.txt", "1\r\n1\b\bDefault BackupSet\b\b12-14-2026 23:45:00\b\b12-13-2026 10:00:00\b\bMy BriveDor/\b\b3\b\b\b\b0\b\b\b\b\b\b\b\b\b\b0\b\b1\b\b0\b\b202612142345\b\balice\b\b1\b\b0\b\b1234567", Encoding.Unicode);
            // Opened again after the file was written, the disable item must be greyed out.
            Raise(tray, "OnOpening", new System.ComponentModel.CancelEventArgs());
            Assert.False(disable.Enabled);
            Get<ToolStripMenuItem>(f, "mnuPauseBackup").PerformClick();
            Assert.Equal("1", Ini(SEC, "PAUSEBACKUP"));
            Get<ToolStripMenuItem>(f, "mnuPauseBackup").PerformClick();
            Assert.Equal("0", Ini(SEC, "PAUSEBACKUP"));

            Get<ToolStripMenuItem>(f, "mnuStopSchBackup").PerformClick();
            string bit = "";
            // The stop item rewrote the file, which was written starting with 1; reading index 1
            // must now give "2".
            util.ReadFileBits("scheduleData.txt", 1, ref bit);
            Assert.Equal("2", bit);

            Get<ToolStripMenuItem>(f, "mnuManageAllSchJob").PerformClick();
            ManageScheduler jobs = Get<ManageScheduler>(f, "frm_ManageSch");
            // The third column of the first row is the account name taken from the schedule
            // record.
            Assert.Equal("alice", jobs.ManageSch.Sch_list_lv.Items[0].SubItems[2].Text);
            jobs.Hide();
        }

        [Fact]
        public void TrayMenuStatusLogsAndErrorReportOpenTheirWindows()
        {
            SignIn("alice", "alice123");
            // 2147483648 bytes is 2 × 1024³, shown as "2.00 GB"; the test does not write the 10.00
            // GB total.
            util.WriteUserProfile(Common + "alice\\", SINI, SEC, "USPACEBYTES", "2147483648");
            string session = Common + "Session\\Backup\\";
            // One session file in Session\Backup, so the log viewer must list exactly one session.
            util.WriteFile(session, "Backup_1.txt", "HEADER:\r\nBackup\r\nUsername: alice\r\nStart Time: now\r\n", Encoding.Unicode);
            Preferences f = Open();

            Get<ToolStripMenuItem>(f, "mnuStatus").PerformClick();
            Form status = Application.OpenForms["DesktopNotify"];
            Assert.Equal("2.00 GB out of 10.00 GB", Get<Label>(status, "lblQuota").Text);
            status.Close();

            // Starts at -1, so a log viewer that never opens fails the check below.
            int sessions = -1;
            Answer(() => Get<ToolStripMenuItem>(f, "mnuViewLogs").PerformClick(), w =>
            {
                Control viewer = Get<Control>(w, "logViewer");
                // The rows are found as the first control of Panel1 in the SplitContainer that is
                // logViewer's first child.
                sessions = ((ListView)((SplitContainer)viewer.Controls[0]).Panel1.Controls[0]).Items.Count;
                w.Close();
            });
            Assert.Equal(1, sessions);

            Answer(() => Get<ToolStripMenuItem>(f, "mnuSendErrReport").PerformClick(), w =>
            {
                Get<TextBox>(w, "textBox_EmailId").Text = "alice@mail.example";
                Get<TextBox>(w, "textBox_Message").Text = "Backups stop at night";
                Get<Button>(w, "btnSend").PerformClick();
            });
            // Only this test sends a report, so the first file in the folder is its report.
            string report = File.ReadAllText(Directory.GetFiles(fx.Reports)[0]);
            Assert.Contains("Backups stop at night", report);
            Assert.Contains("alice@mail.example", report);
        }

        [Fact]
        public void ProgressMessagesFromTheEngineFillTheProgressWindow()
        {
            SignIn("alice", "alice123");
            Preferences f = Open();
            // Shown and pumped so the window has a handle before a message is sent to it.
            f.Show();
            Application.DoEvents();
            // The progress item carries totpers 42. The assertions right after the call expect it
            // handled by the time the call returns.
            util.SendOutData("<item bckstart=\"0\" fname=\"/home/alice/a.doc\" size=\"2048\" cumsize=\"4096\" totrfsize=\"9728\" totpers=\"42\" telapse=\"0:01\" tleft=\"0:02\" trfrate=\"2 KB/s\" type=\"F\"/>", 3, f.Handle.ToInt64());
            Assert.Contains("42% completed", Get<string>(f, "strBalloonTipText"));
            Assert.Equal(42, Get<ProgressBarControl.ProgressBar>(Get<Form>(f, "frmProgress"), "progressBarBkp").Value);
            f.Hide();
        }

        /// <summary>
        /// A remote command does its window work on the window's thread and leaves it free at once,
        /// while the polling goes on on its own thread. Should the polling loop hold this thread, it
        /// is ended after 10 s (its Util taken away, as at Dispose) and the time taken fails.
        /// </summary>
        [Fact]
        public void ARemoteCommandLeavesTheWindowsThreadFree()
        {
            SignIn("alice", "alice123");
            Preferences f = Open();
            f.Show();
            TabControl tabs = Get<TabControl>(f, "tab_PrefTabCntrl");
            // Starting from tab 0 makes the switch to tab 1 visible.
            tabs.SelectedIndex = 0;
            Stopwatch watch = Stopwatch.StartNew();
            // A threading timer, not a forms timer, so it still fires after 10 s if the window's
            // thread is held.
            using (new System.Threading.Timer(delegate { typeof(Preferences).GetField("objUtil", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(f, null); }, null, 10000, Timeout.Infinite))
            {
                util.WriteUserProfile(Common, INI, SEC, "WM_PREF_EXCL", "1");
                // Messages are pumped for up to 8 s while waiting for the polling thread to switch
                // the tab.
                while (tabs.SelectedIndex != 1 && watch.ElapsedMilliseconds < 8000)
                {
                    Application.DoEvents();
                    Thread.Sleep(50);
                }
            }
            // The command must both switch to tab 1 and reset its flag to 0.
            Assert.Equal("1 0", tabs.SelectedIndex + " " + Ini(SEC, "WM_PREF_EXCL"));
            Assert.InRange(watch.ElapsedMilliseconds, 0, 8000);
            f.Hide();
        }

        [Fact]
        public void TheRunningProgramTakesRemoteCommandsFromTheMainWindow()
        {
            // The program itself, started minimized in a home of its own.
            string home = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            // "min" is passed as the program's argument. HOME points at a new folder and
            // XDG_DATA_HOME is removed, so the program's data folder is under home/.local/share.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LorsaRel.exe") + "\" min") { UseShellExecute = false };
            start.EnvironmentVariables["HOME"] = home;
            start.EnvironmentVariables.Remove("XDG_DATA_HOME");
            Process program = Process.Start(start);
            // Built with the same mix of / and \\ as the program's own path.
            string common = home + "/.local/share\\" + ResourceDictionary.Resources.GetResource("StrPortablePath") + "\\IBCOMMON\\";
            try
            {
                // Waits up to 100 × 200 ms (20 s) until the program has written MultiPC=1 into its
                // settings.
                for (int i = 0; i < 100 && Ini(common, INI, SEC, "MultiPC") != "1"; i++)
                    Thread.Sleep(200);
                foreach (string flag in new[] { "WM_PREF_EXCL", "WM_PREF_PROXY", "MainAppMin" })
                {
                    // Each flag is set to 1, then given up to 50 × 200 ms (10 s) to be reset to 0;
                    // the assertion text names the flag that failed.
                    util.WriteUserProfile(common, INI, SEC, flag, "1");
                    for (int i = 0; i < 50 && Ini(common, INI, SEC, flag) != "0"; i++)
                        Thread.Sleep(200);
                    Assert.Equal(flag + "=0", flag + "=" + Ini(common, INI, SEC, flag));
                }
            }
            finally
            {
                // Runs even when an assertion fails, so the program does not outlive the test.
                program.Kill();
                program.WaitForExit();
            }
        }
    }
}
