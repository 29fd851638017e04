using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using obrovex;
using Xunit;

namespace obrovex.Tests
{
    /// <summary>
    /// Starts the account server stand-in from the output folder on a free port, with a copy of
    /// its accounts file, and points the [Proxy] settings of a fresh data folder at it.
    /// </summary>
    public class AccountServerFixture : IDisposable
    {
        public readonly string AppPath = Path.Combine(Path.GetTempPath(), "auth" + Guid.NewGuid().ToString("N")) + "\\";
        private readonly Process server;
        private readonly string accounts = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");

        public AccountServerFixture()
        {
            ResourceDictionary.Resources.LoadResources(3);
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            File.Copy(Path.Combine(dir, "accounts.txt"), accounts);
            int port = FreePort();
            ProcessStartInfo start = new ProcessStartInfo(Path.Combine(dir, "AccountServer.exe")) { UseShellExecute = false, RedirectStandardOutput = true };
            start.EnvironmentVariables["STUB_SERVER_PORT"] = port.ToString();
            start.EnvironmentVariables["STUB_ACCOUNTS_FILE"] = accounts;
            server = Process.Start(start);
            server.StandardOutput.ReadLine();
            Util util = new Util(AppPath, dir + "\\");
            util.WriteUserProfile(AppPath + "IBCOMMON\\", ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI"), "Proxy", "ProxyName", "127.0.0.1");
            util.WriteUserProfile(AppPath + "IBCOMMON\\", ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI"), "Proxy", "ProxyPort", port.ToString());
        }

        public static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public string Profile(string user, string key)
        {
            string value = "";
            new Util(AppPath, "").ReadUserProfile(AppPath + "IBCOMMON\\" + user + "\\", ResourceDictionary.Resources.GetResource("IBWINSERVERINI"), ResourceDictionary.Resources.GetResource("ELMERAIDRIVE"), key, ref value);
            return value;
        }

        public void Dispose()
        {
            server.Kill();
            server.WaitForExit();
            File.Delete(accounts);
            Directory.Delete(AppPath.TrimEnd('\\'), true);
        }
    }

    public class AuthenticationTests : IClassFixture<AccountServerFixture>
    {
        private readonly AccountServerFixture fx;

        public AuthenticationTests(AccountServerFixture fixture)
        {
            fx = fixture;
        }

        [Fact]
        public void SignInAcceptedWritesTheAccountProfile()
        {
            string err = "";
            Assert.True(new Authentication(fx.AppPath, "").Cont_login("alice", "alice123", true, ref err));
            Assert.Equal("", err);
            Assert.Equal("A", fx.Profile("alice", "ACCSTATUS"));
            Assert.Equal("SET", fx.Profile("alice", "KEYSTATUS"));
            Assert.Equal("DEFAULT", fx.Profile("alice", "KEYTYPE"));
            Assert.Equal("10737418240", fx.Profile("alice", "TQUOTA"));
            Assert.NotEqual("", fx.Profile("alice", "QUOTASERVER"));
        }

        [Fact]
        public void SignInRefusedForABadPasswordOrACancelledAccount()
        {
            string err = "";
            Assert.False(new Authentication(fx.AppPath, "").Cont_login("bob", "wrong", true, ref err));
            Assert.Contains("mismatch", err);
            Assert.Equal("", fx.Profile("bob", "ACCSTATUS"));

            Assert.False(new Authentication(fx.AppPath, "").Cont_login("dave", "dave1234", true, ref err));
            Assert.Contains("cancelled", err);
            Assert.Equal("C", fx.Profile("dave", "ACCSTATUS"));
        }

        [Fact]
        public void HttpGetsAndPostsToALocalListener()
        {
            int port = AccountServerFixture.FreePort();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Thread serve = new Thread(() =>
            {
                for (int i = 0; i < 3; i++)
                {
                    HttpListenerContext context = listener.GetContext();
                    string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                    byte[] reply = Encoding.UTF8.GetBytes(context.Request.HttpMethod + " " + context.Request.RawUrl + " " + context.Request.ContentType + " " + body);
                    context.Response.StatusCode = context.Request.RawUrl.StartsWith("/missing") ? 404 : 200;
                    context.Response.OutputStream.Write(reply, 0, reply.Length);
                    context.Response.Close();
                }
            });
            serve.Start();
            try
            {
                Http http = new Http(Path.GetTempPath(), "");
                string reply;
                Assert.True(http.ExecutePost("127.0.0.1:" + port, "/cgi-bin/q.cgi?a=1", "&b=2", false, "GET", out reply));
                Assert.Equal("GET /cgi-bin/q.cgi?a=1&b=2  ", reply);
                Assert.True(http.ExecutePost("127.0.0.1:" + port, "/cgi-bin/p.cgi?", "email=a%40b.example", false, "POST", out reply));
                Assert.Equal("POST /cgi-bin/p.cgi? application/x-www-form-urlencoded email=a%40b.example", reply);
                Assert.False(http.ExecutePost("127.0.0.1:" + port, "/missing", "", false, "GET", out reply));
            }
            finally
            {
                serve.Join(10000);
                listener.Close();
            }
        }
    }
}
