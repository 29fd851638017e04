/*
 * Each test starts its own account server process on a free loopback port, with a fresh copy of
 * the accounts file, and waits for the process's first output line. The test then writes the
 * [Proxy] keys into the shared settings folder and builds the main window, so the window's
 * requests reach that process. The login form is taken from the window's private field and driven
 * through setLoginDetails and Login_Click. Checks read the UserDetails singleton, labels read by
 * reflection, the server's request lines on its standard output, and the accounts copy. Dispose
 * stops the server and removes the accounts copy and the settings folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using obrovex;
using Xunit;

namespace BriveDor.Tests
{
    /// <summary>
    /// Sign-in through the login form the main window builds, its boxes filled and its button's
    /// work run as AutoLogin runs it, against the account server stand-in started here on a free
    /// port with a copy of its accounts and reached through the [Proxy] settings.
    /// </summary>
    public class SignInTests : IDisposable
    {
        /// <summary>
        /// Its standard output is read twice: once for the first line in the constructor, and again
        /// by the Account Settings test, which reads request lines from it.
        /// </summary>
        private readonly Process server;
        /// <summary>
        /// Each test gets a unique temporary copy, so an account the server changes in one test
        /// does not carry into the next.
        /// </summary>
        private readonly string accounts = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
        private readonly Main_UI form;
        private readonly Login login;
        /// <summary>
        /// Every test reads this folder from the same UserDetails singleton, so the constructor
        /// deletes it before writing and Dispose deletes it afterwards.
        /// </summary>
        private readonly string common = UserDetails.GetUserDetailsObj().sLogPath + "IBCOMMON\\";

        /// <summary>
        /// Resources must be loaded before the constructor calls GetResource for the settings file
        /// name.
        /// </summary>
        static SignInTests()
        {
            ResourceDictionary.Resources.LoadResources(2);
        }

        public SignInTests()
        {
            UserDetails user = UserDetails.GetUserDetailsObj();
            // The singleton outlives each test, so the signed-in flag an earlier test set is
            // cleared first.
            user.bLogedin = false;
            // Login finds the main window by name: windows other tests left open go first.
            foreach (Main_UI old in Application.OpenForms.OfType<Main_UI>().ToList())
                old.Dispose();
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Deleted so that remembered credentials and proxy keys from an earlier run do not
            // apply.
            if (Directory.Exists(common))
                Directory.Delete(common, true);
            File.Copy(Path.Combine(dir, "accounts.txt"), accounts);
            // A listener on port 0 is given a free port by the system; it is stopped right after
            // the number is read, so the server process can bind that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            ProcessStartInfo start = new ProcessStartInfo(Path.Combine(dir, "AccountServer.exe")) { UseShellExecute = false, RedirectStandardOutput = true };
            start.EnvironmentVariables["STUB_SERVER_PORT"] = port.ToString();
            start.EnvironmentVariables["STUB_ACCOUNTS_FILE"] = accounts;
            server = Process.Start(start);
            // Blocks until the server has written its first line, so the window is not built
            // before the process has started.
            server.StandardOutput.ReadLine();
            Util util = new Util(user.sLogPath, user.sEXEPath);
            util.WriteUserProfile(common, ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI"), "Proxy", "ProxyName", "127.0.0.1");
            util.WriteUserProfile(common, ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI"), "Proxy", "ProxyPort", port.ToString());
            form = new Main_UI("", new Mutex());
            form.Show();
            login = Get<Login>(form, "frmLogin");
        }

        public void Dispose()
        {
            form.Dispose();
            // Kill is followed by WaitForExit, so the process has ended before the accounts file
            // it was given is deleted.
            server.Kill();
            server.WaitForExit();
            File.Delete(accounts);
            // The signed-in account, its remembered password and the proxy go with the test.
            UserDetails.GetUserDetailsObj().bLogedin = false;
            Directory.Delete(common, true);
        }

        /// <summary>
        /// Only instance non-public fields are searched; a renamed or public field makes GetField
        /// return null and the cast line throw NullReferenceException.
        /// </summary>
        private static T Get<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        [Fact]
        public void SignInAcceptedMovesTheWindowToItsSignedInState()
        {
            Assert.True(login.Visible);
            login.setLoginDetails("alice", "alice123", true);
            login.Login_Click();

            Assert.True(UserDetails.GetUserDetailsObj().bLogedin);
            Assert.Equal("alice", Get<Label>(form, "lbl_UserName").Text);
            Assert.False(login.Visible);
        }

        [Fact]
        public void SignInRefusedShowsTheReasonOnTheLoginScreen()
        {
            login.setLoginDetails("alice", "wrongpass", true);
            login.Login_Click();

            Assert.False(UserDetails.GetUserDetailsObj().bLogedin);
            Assert.True(login.Visible);
            Assert.Equal("Unable to connect to server. Reason: username or password mismatch", Get<LinkLabel>(login, "lblMessage").Text);
            Assert.Equal("Login to your account", Get<Label>(form, "lbl_UserName").Text);
        }

        /// <summary>
        /// Account Settings asks the account server for a page token with the signed-in password,
        /// which goes in a POST request's body rather than in a GET address.
        /// </summary>
        [Fact]
        public void AccountSettingsPostsThePasswordToTheServer()
        {
            login.setLoginDetails("alice", "alice123", true);
            login.Login_Click();
            Label settings = Get<Label>(login, "lblAccSettings");
            // OnMouseUp is protected, so it is found on Control and invoked by reflection with a
            // single left click at 0,0.
            typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(settings, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });

            string seen = "";
            // Lines from earlier requests, such as the sign-in's, are skipped; each read may wait
            // at most 10 s, and the last line seen goes into the failure message.
            while (!seen.Contains("account_links"))
            {
                System.Threading.Tasks.Task<string> line = server.StandardOutput.ReadLineAsync();
                Assert.True(line.Wait(10000), "no request after " + seen);
                seen = line.Result;
            }
            // Each server line has the form "method path status".
            Assert.Equal("POST /cgi-bin/account_links.cgi 200", seen);
        }

        [Fact]
        public void ANewKeyChosenAfterSigningInByEmailMustMatchItsConfirmation()
        {
            // Signing in with an email address brings up the private key panel instead of
            // finishing sign-in.
            login.setLoginDetails("carol@mail.example", "carol123", true);
            login.Login_Click();
            Assert.True(Get<Panel>(login, "panel_PrivateKey").Visible);

            Get<RadioButton>(login, "rbPrivateKey").Checked = true;
            Get<TextBox>(login, "textBox_PvtKey").Text = "carolkey1";
            Get<TextBox>(login, "textBox_PvtKeyCnf").Text = "carolkey2";
            // The handler is invoked with a null sender; AnsweringOK closes each message box with
            // OK and returns its text.
            string seen = SignedInWindow.AnsweringOK(() => login.GetType().GetMethod("btnContinue_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(login, new object[] { null, EventArgs.Empty }));

            Assert.Equal("Encryption key and Confirm encryption key must be the same.", seen);
            Assert.False(UserDetails.GetUserDetailsObj().bLogedin);
            // The account's row in the server's copy still holds NOTSET, so the mismatched key was
            // not stored there.
            Assert.Contains("carol\tcarol@mail.example\tcarol123\tNOTSET", File.ReadAllText(accounts));
        }
    }
}
