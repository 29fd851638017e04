// Stand-in for the account and web servers that obrovex.Http and obrovex.Authentication talk to:
// sign-in, e-mail to user-name lookup, account configuration (default or private key), account
// web links, the update check and the error report. A small HTTP/1.1 server on 127.0.0.1 that the
// programs reach as their HTTP proxy (http_proxy, or the proxy in their own settings); it routes on
// the request path, whatever host name the request names. Every reply is computed from the
// request and the accounts file, which it reads at each request and rewrites when an account is
// configured.
// Settings (environment): STUB_SERVER_PORT (default 8480); STUB_ACCOUNTS_FILE (default accounts.txt
// beside this exe; one account a line, tab-separated: user email password keytype pvtkey status
// plan quota_bytes); STUB_LATEST_VERSION, the newest release the update check knows (default
// 1.0.0); STUB_REPORTS_DIR, where error reports are stored as files (default reports beside this exe).

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web;

namespace AccountServer
{
    internal static class Program
    {
        /// <summary>
        /// Storage server host name given to every account (it becomes the client's QUOTASERVER).
        /// </summary>
        private const string StorageHost = "evs.bk.example";

        /// <summary>
        /// More accounts than this for one e-mail address are not listed.
        /// </summary>
        private const int MaxRows = 10;

        private static readonly object FileLock = new object();
        private static string AccountsFile, ReportsDir, LatestVersion;

        private static int Main()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            int port = int.Parse(Setting("STUB_SERVER_PORT", "8480"));
            AccountsFile = Setting("STUB_ACCOUNTS_FILE", Path.Combine(dir, "accounts.txt"));
            ReportsDir = Setting("STUB_REPORTS_DIR", Path.Combine(dir, "reports"));
            LatestVersion = Setting("STUB_LATEST_VERSION", "1.0.0");
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            try
            {
                listener.Start();
            }
            catch (SocketException ex)
            {
                Console.Error.WriteLine("cannot listen on 127.0.0.1:" + port + ": " + ex.Message);
                return 1;
            }
            Console.WriteLine("account server stand-in listening on 127.0.0.1:" + port + ", accounts " + AccountsFile);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private static string Setting(string name, string fallback)
        {
            string value = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrEmpty(value) ? fallback : value;
        }

        /// <summary>
        /// Answers one request on the connection, then closes it. The request line may name an
        /// absolute URL (proxy form) or a path; parameters come from the query and a form body.
        /// </summary>
        private static void Serve(TcpClient client)
        {
            try
            {
                using (client)
                using (NetworkStream stream = client.GetStream())
                {
                    stream.ReadTimeout = 30000;
                    string[] request = (ReadLine(stream) ?? "").Split(' ');
                    if (request.Length < 2)
                    {
                        return;
                    }
                    Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    for (string line = ReadLine(stream); !string.IsNullOrEmpty(line); line = ReadLine(stream))
                    {
                        int colon = line.IndexOf(':');
                        if (colon > 0)
                        {
                            headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
                        }
                    }
                    string value;
                    if (headers.TryGetValue("Expect", out value) && value.ToLower() == "100-continue")
                    {
                        Send(stream, Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n"));
                    }
                    byte[] body = new byte[headers.TryGetValue("Content-Length", out value) ? int.Parse(value) : 0];
                    for (int read = 0, n; read < body.Length; read += n)
                    {
                        if ((n = stream.Read(body, read, body.Length - read)) == 0)
                        {
                            return;
                        }
                    }

                    string target = request[1];
                    if (target.StartsWith("http://", StringComparison.OrdinalIgnoreCase))
                    {
                        int slash = target.IndexOf('/', "http://".Length);
                        target = slash < 0 ? "/" : target.Substring(slash);
                    }
                    int query = target.IndexOf('?');
                    string path = query < 0 ? target : target.Substring(0, query);
                    NameValueCollection parameters = HttpUtility.ParseQueryString(query < 0 ? "" : target.Substring(query + 1));
                    parameters.Add(HttpUtility.ParseQueryString(Encoding.UTF8.GetString(body)));

                    int status = 200;
                    byte[] reply = Encoding.UTF8.GetBytes(Route(path, parameters, ref status));
                    Send(stream, Encoding.ASCII.GetBytes("HTTP/1.1 " + status + (status == 200 ? " OK" : status == 404 ? " Not Found" : " Bad Request") +
                        "\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Length: " + reply.Length + "\r\nConnection: close\r\n\r\n"));
                    Send(stream, reply);
                    Console.WriteLine(request[0] + " " + path + " " + status);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("request failed: " + ex.Message);
            }
        }

        private static string ReadLine(NetworkStream stream)
        {
            List<byte> line = new List<byte>();
            for (int b = stream.ReadByte(); b != '\n'; b = stream.ReadByte())
            {
                if (b < 0)
                {
                    return line.Count == 0 ? null : Encoding.UTF8.GetString(line.ToArray());
                }
                line.Add((byte)b);
            }
            return Encoding.UTF8.GetString(line.ToArray()).TrimEnd('\r');
        }

        private static void Send(NetworkStream stream, byte[] data)
        {
            stream.Write(data, 0, data.Length);
        }

        private static string Route(string path, NameValueCollection p, ref int status)
        {
            switch (path)
            {
                case "/evs/validateAccount":
                    return SignIn(p["uid"], p["pwd"]);
                case "/cgi-bin/get_username.cgi":
                    return LookUpUserName(p["email"] ?? "");
                case "/evs/configureAccount":
                    return Configure(p["uid"], p["pwd"], p["enctype"], p["pvtkey"]);
                case "/cgi-bin/account_links.cgi":
                    return AccountLink(p["uid"], p["pwd"], p["op_type"]);
                case "/cgi-bin/check_version_upgrades_evs_new.cgi":
                    return CompareVersions(p["version"] ?? "", LatestVersion) >= 0 ? "N" : "Y";
                case "/cgi-bin/Notify_unicode":
                    return StoreReport(p, ref status);
            }
            status = 404;
            return "no such page: " + path;
        }

        /// <summary>
        /// Account lines: user, email, password, keytype, pvtkey, status, plan, quota_bytes.
        /// </summary>
        private static List<string[]> ReadAccounts()
        {
            lock (FileLock)
            {
                return File.ReadAllLines(AccountsFile, Encoding.UTF8)
                    .Where(line => !line.StartsWith("#"))
                    .Select(line => line.Split('\t'))
                    .Where(fields => fields.Length >= 8)
                    .ToList();
            }
        }

        private static string[] FindAccount(string user, string password)
        {
            return ReadAccounts().FirstOrDefault(a => a[0] == user && a[2] == password);
        }

        /// <summary>
        /// Why an account with this status can't be used, or null for an active one (the texts the
        /// engine reports for the same accounts).
        /// </summary>
        private static string Refusal(string status)
        {
            return status == "active" ? null : status == "maintenance" ? "account is under maintenance" : "account has been " + status;
        }

        /// <summary>
        /// One element whose attributes the client reads by name (message, desc, then the rest).
        /// </summary>
        private static string Reply(string message, string desc, params string[] attributes)
        {
            StringBuilder reply = new StringBuilder("<tree message=\"" + message + "\" desc=\"" + desc + "\"");
            for (int i = 0; i + 1 < attributes.Length; i += 2)
            {
                reply.Append(" " + attributes[i] + "=\"" + attributes[i + 1] + "\"");
            }
            return reply.Append("/>").ToString();
        }

        /// <summary>
        /// Sign-in: a wrong user or password is refused; a known account gets its status letter
        /// (A, C, E, M) and, when active, its key status and type, storage server, plan and quota.
        /// </summary>
        private static string SignIn(string user, string password)
        {
            string[] a = FindAccount(user, password);
            if (a == null)
            {
                return Reply("ERROR", "username or password mismatch");
            }
            string accStatus = a[5].Substring(0, 1).ToUpper();
            if (Refusal(a[5]) != null)
            {
                return Reply("ERROR", Refusal(a[5]), "accstatus", accStatus);
            }
            string keyStatus = a[3] == "NOTSET" ? "NOT SET" : "SET";
            return Reply("SUCCESS", "login successful", "accstatus", accStatus, "configstatus", keyStatus,
                "configtype", a[3] == "NOTSET" ? keyStatus : a[3], "appserver", StorageHost, "plan", a[6], "quota", a[7], "subacc", "false");
        }

        /// <summary>
        /// E-mail to user name: the name, several names separated by spaces, "not found",
        /// "too many rows" or "invalid characters in email".
        /// </summary>
        private static string LookUpUserName(string email)
        {
            if (email.IndexOfAny(" \t\r\n<>()[]\\,;:\"'".ToCharArray()) >= 0)
            {
                return "invalid characters in email";
            }
            List<string> users = ReadAccounts().Where(a => string.Equals(a[1], email, StringComparison.OrdinalIgnoreCase)).Select(a => a[0]).ToList();
            return users.Count == 0 ? "not found" : users.Count > MaxRows ? "too many rows" : string.Join(" ", users);
        }

        /// <summary>
        /// Sets the encryption of an account that has none yet: enctype default, or private with
        /// the key in pvtkey. The accounts file is rewritten with the new keytype and pvtkey.
        /// </summary>
        private static string Configure(string user, string password, string encType, string pvtKey)
        {
            lock (FileLock)
            {
                string[] a = FindAccount(user, password);
                if (a == null)
                {
                    return Reply("ERROR", "username or password mismatch");
                }
                if (Refusal(a[5]) != null)
                {
                    return Reply("ERROR", Refusal(a[5]));
                }
                if (a[3] != "NOTSET")
                {
                    return Reply("ERROR", "encryption is already set for this account");
                }
                if (encType == "default")
                {
                    a[3] = "DEFAULT";
                    a[4] = "-";
                }
                else if (encType == "private" && !string.IsNullOrEmpty(pvtKey) && pvtKey != "-" && pvtKey.IndexOfAny("\t\r\n".ToCharArray()) < 0)
                {
                    a[3] = "PRIVATE";
                    a[4] = pvtKey;
                }
                else
                {
                    return Reply("ERROR", "enctype must be default, or private with a key");
                }
                string[] lines = File.ReadAllLines(AccountsFile, Encoding.UTF8);
                for (int i = 0; i < lines.Length; i++)
                {
                    if (!lines[i].StartsWith("#") && lines[i].Split('\t')[0] == user)
                    {
                        lines[i] = string.Join("\t", a);
                    }
                }
                File.WriteAllLines(AccountsFile, lines, new UTF8Encoding(false));
                return Reply("SUCCESS", "account configured with " + encType + " encryption");
            }
        }

        /// <summary>
        /// Web link for a signed-in account: "SUCCESS:" and a one-time token for the page asked for,
        /// which the client appends to its SuccessLink; a wrong password or page gets a failure text.
        /// </summary>
        private static string AccountLink(string user, string password, string opType)
        {
            if (FindAccount(user, password) == null)
            {
                return "FAILURE: username or password mismatch";
            }
            if (Array.IndexOf(new[] { "account", "home", "pwd_chng", "upgrade" }, opType) < 0)
            {
                return "FAILURE: unknown op_type";
            }
            return "SUCCESS:" + opType + "." + Guid.NewGuid().ToString("N");
        }

        /// <summary>
        /// Compares dotted version numbers part by part; a missing or non-numeric part counts as 0.
        /// </summary>
        private static int CompareVersions(string x, string y)
        {
            string[] a = x.Split('.'), b = y.Split('.');
            for (int i = 0; i < Math.Max(a.Length, b.Length); i++)
            {
                long m, n;
                long.TryParse(i < a.Length ? a[i].Trim() : "0", out m);
                long.TryParse(i < b.Length ? b[i].Trim() : "0", out n);
                if (m != n)
                {
                    return m.CompareTo(n);
                }
            }
            return 0;
        }

        /// <summary>
        /// Error report: stored as one text file (recipients, sender, subject, then the content).
        /// </summary>
        private static string StoreReport(NameValueCollection p, ref int status)
        {
            if (string.IsNullOrEmpty(p["EMAIL"]) || string.IsNullOrEmpty(p["CONTENT"]))
            {
                status = 400;
                return "EMAIL and CONTENT are required";
            }
            lock (FileLock)
            {
                Directory.CreateDirectory(ReportsDir);
                string file = Path.Combine(ReportsDir, "report_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fffffff") + ".txt");
                File.WriteAllText(file, "To: " + p["EMAIL"] + "\nFrom: " + p["user_email"] + "\nSubject: " + p["SUBJECT"] + "\n\n" + p["CONTENT"], Encoding.UTF8);
                Console.WriteLine("error report stored in " + file);
            }
            return "SUCCESS";
        }
    }
}
