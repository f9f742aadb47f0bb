using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using PriviZo.Dll.Banner;
using Xunit;

namespace PriviZoTests.Banner
{
    public class BannerTests : IDisposable
    {
        /// <summary>
        /// Served as the picture and compared byte for byte with the saved copies.
        /// </summary>
        private static readonly byte[] Png = { 0x89, 0x50, 0x4E, 0x47, 1, 2, 3 };
        private readonly Dictionary<string, byte[]> mPages = new Dictionary<string, byte[]>();
        private readonly List<string> mRequests = new List<string>();
        private readonly HttpListener mServer = new HttpListener();
        private readonly string mFolder = Path.Combine(Path.GetTempPath(), "privizo-banner-" + Guid.NewGuid().ToString("N"));
        private readonly string mUrl;

        public BannerTests()
        {
            // A small web site on loopback: the paths in mPages, 404 for the rest.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            mUrl = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            mServer.Prefixes.Add(mUrl);
            mServer.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext ctx = mServer.GetContext();
                        byte[] body;
                        // The test thread writes mPages and reads mRequests, so both are touched
                        // only under this lock.
                        lock (mPages)
                        {
                            mRequests.Add(ctx.Request.Url.AbsolutePath);
                            mPages.TryGetValue(ctx.Request.Url.AbsolutePath, out body);
                        }
                        // Unknown paths get 404 with an empty body.
                        if (body == null) ctx.Response.StatusCode = 404;
                        else ctx.Response.OutputStream.Write(body, 0, body.Length);
                        ctx.Response.Close();
                    }
                }
                catch (Exception) { } // the listener is closed
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            mServer.Close();
            if (Directory.Exists(mFolder)) Directory.Delete(mFolder, true);
        }

        private void Serve(string path, string body)
        {
            lock (mPages) mPages[path] = Encoding.UTF8.GetBytes(body);
        }

        private static void PumpUntil(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(15);
            // DoEvents lets callbacks posted to this thread run. After 15 seconds the assert fails
            // instead of hanging.
            while (!done() && DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(20); }
            Assert.True(done());
        }

        private string Local(string file)
        {
            string path = Path.Combine(mFolder, file);
            // A missing file reads as "", so the waits keep polling.
            return File.Exists(path) ? File.ReadAllText(path) : "";
        }

        [Fact]
        public void BannerSavesBothPagesAndFetchesThemAgainAtTheRefreshTick()
        {
            lock (mPages) mPages["/img/logo.png"] = Png;
            Serve("/info.html", "<p>info 1</p><img src=\"img/logo.png\">");
            Serve("/news.html", "<p>news</p><img src='/img/logo.png'>");
            using (Dialogs.PostToThisThread())
            {
                PriviZo.Dll.Banner.Banner banner = new PriviZo.Dll.Banner.Banner();
                banner.Init(new WebBrowser(), new WebBrowser(), mFolder, mUrl + "info.html", mUrl + "news.html");
                // Each picture is saved under the page's _files folder with an index prefix, and
                // the page points at that copy.
                PumpUntil(() => Local("info.html").Contains("info_files/0_logo.png") && Local("news.html").Contains("news_files/0_logo.png"));
                Assert.Equal(Png, File.ReadAllBytes(Path.Combine(mFolder, "info_files", "0_logo.png")));
                Assert.Equal(Png, File.ReadAllBytes(Path.Combine(mFolder, "news_files", "0_logo.png")));

                Serve("/info.html", "<p>info 2</p><img src=\"img/logo.png\">");
                MethodInfo tick = typeof(PriviZo.Dll.Banner.Banner).GetMethod("timer_Tick", BindingFlags.NonPublic | BindingFlags.Instance);
                // Thirty ticks, one per minute by the loop's count, reach the refresh.
                for (int minute = 1; minute <= 30; minute++) tick.Invoke(banner, new object[] { null, EventArgs.Empty });
                PumpUntil(() => Local("info.html").Contains("info 2") && Local("info.html").Contains("info_files/0_logo.png"));
                // news.html is fetched exactly twice: once at Init and once at the refresh.
                PumpUntil(() => { lock (mPages) return mRequests.FindAll(p => p == "/news.html").Count == 2; });
            }
        }

        [Fact]
        public void DownloadHtmlSavesPageWithPicturesAndStylesAndPointsItAtTheCopies()
        {
            lock (mPages) mPages["/a/p.png"] = Png;
            Serve("/a/s.css", "p { color: red }");
            Serve("/a/page.html", "<link rel=stylesheet href=s.css><img alt=x src=\"p.png\"><img src=\"gone.png\"><a href=\"more.html\">more</a>");
            Assert.True(Run(new DownloadHtml(mUrl + "a/page.html", mFolder, "page.html", "page_files")));
            // Resources are numbered in order of appearance (stylesheet 0, picture 1). The missing
            // picture and the link are made absolute against the page URL.
            Assert.Equal("<link rel=stylesheet href=page_files/0_s.css><img alt=x src=\"page_files/1_p.png\">"
                + "<img src=\"" + mUrl + "a/gone.png\"><a href=\"" + mUrl + "a/more.html\">more</a>", Local("page.html"));
            Assert.Equal("p { color: red }", Local(Path.Combine("page_files", "0_s.css")));
            Assert.Equal(Png, File.ReadAllBytes(Path.Combine(mFolder, "page_files", "1_p.png")));

            // A page answered with 404 reports failure.
            Assert.False(Run(new DownloadHtml(mUrl + "a/missing.html", mFolder, "missing.html", "missing_files")));
        }

        private static bool Run(DownloadHtml download)
        {
            bool? result = null;
            ManualResetEvent finished = new ManualResetEvent(false);
            download.DownloadFinish += (sender, success) => { result = success; finished.Set(); };
            download.Start();
            // Waits at most 15 seconds for DownloadFinish, which sets the result.
            Assert.True(finished.WaitOne(15000));
            return result.Value;
        }
    }
}
