using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using obrovex;
using Xunit;

namespace obrovex.Tests
{
    public class HttpTests
    {
        [Fact]
        public void HttpGetsAndPostsToALocalListener()
        {
            ResourceDictionary.Resources.LoadResources(3);
            // Port 0 makes the system pick a free port. It is released before HttpListener binds
            // it again.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Thread serve = new Thread(() =>
            {
                // Serves exactly the three calls below. A fourth call would block.
                for (int i = 0; i < 3; i++)
                {
                    HttpListenerContext context = listener.GetContext();
                    string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                    // Echoes method, URL, content type and body, so the test sees how each request
                    // was sent.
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
                // For GET the data is appended to the URL, with no content type and no body, which
                // leaves two trailing spaces.
                Assert.Equal("GET /cgi-bin/q.cgi?a=1&b=2  ", reply);
                Assert.True(http.ExecutePost("127.0.0.1:" + port, "/cgi-bin/p.cgi?", "email=a%40b.example", false, "POST", out reply));
                Assert.Equal("POST /cgi-bin/p.cgi? application/x-www-form-urlencoded email=a%40b.example", reply);
                // A 404 makes the call return false.
                Assert.False(http.ExecutePost("127.0.0.1:" + port, "/missing", "", false, "GET", out reply));
            }
            finally
            {
                // The join is bounded, so a listener still waiting does not hang the test.
                serve.Join(10000);
                listener.Close();
            }
        }
    }
}
