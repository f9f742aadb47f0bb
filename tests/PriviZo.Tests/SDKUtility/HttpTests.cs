using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using PriviZo.SDK.Utility;
using Xunit;

namespace PriviZoTests.SDKUtility
{
    public class HttpTests
    {
        [Fact]
        public void DownloadFileRaisesProgressAndStopsOnCancel()
        {
            // The port is taken from a listener that is stopped at once, so HttpListener can bind
            // a free port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            byte[] body = new byte[50000];
            new System.Random(7).NextBytes(body);
            HttpListener server = new HttpListener();
            server.Prefixes.Add(url);
            server.Start();
            Thread serving = new Thread(() =>
            {
                // Exactly two requests are served: the full download and the cancelled one.
                for (int n = 0; n < 2; n++)
                {
                    HttpListenerContext ctx = server.GetContext();
                    ctx.Response.ContentLength64 = body.Length;
                    try { ctx.Response.OutputStream.Write(body, 0, body.Length); ctx.Response.Close(); }
                    catch (System.Exception) { } // the cancelled download drops the connection
                }
            });
            serving.Start();
            string file = Path.GetTempFileName();
            try
            {
                Http http = new Http();
                List<long> received = new List<long>();
                // Every event reports the full Content-Length as Length.
                http.ProgressChanged += (s, e) => { received.Add(e.ReceiveLength); Assert.Equal(body.Length, e.Length); };
                Assert.True(http.DownloadFile(url + "a.bin", file));
                Assert.Equal(body, File.ReadAllBytes(file));
                // The last progress event reports all 50000 bytes received.
                Assert.Equal(body.Length, received[received.Count - 1]);

                Http cancelled = new Http();
                // Cancelling at the first progress event makes DownloadFile return false and
                // remove the file, even though GetTempFileName had created it.
                cancelled.ProgressChanged += (s, e) => e.Cancel = true;
                Assert.False(cancelled.DownloadFile(url + "b.bin", file));
                Assert.False(File.Exists(file));
            }
            finally
            {
                // The join is bounded so a stuck server thread cannot hang the test run.
                serving.Join(5000);
                server.Close();
                File.Delete(file);
            }
        }
    }
}
