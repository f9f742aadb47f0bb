using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace PriviZo.Dll.Banner
{
    public partial class Banner
    {
        // Minutes between two downloads of the pages.
        private const int RefreshPeriod = 30;

        private string mLocalFolder = string.Empty;
        private string mInfoUrl = string.Empty;
        private string mNewsUrl = string.Empty;
        private Timer mTimer = null;
        private int mTimePast = 0;

        private WebBrowser mInfoWebBrowser = null;
        private WebBrowser mNewsWebBrowser = null;

        public Banner()
        {

            // A Windows Forms timer raises Tick on the UI thread, so the handler can touch the
            // browsers.
            mTimer = new Timer();
            // Interval is in milliseconds: 60000 ms gives one tick per minute.
            mTimer.Interval = 60000;
            mTimer.Tick += new EventHandler(timer_Tick);
            mTimer.Start();
        }

        /// <summary>
        /// Hands the banner its two browsers, the folder for the local copies and the two page
        /// addresses, then fetches both pages at once; the timer fetches them again every
        /// RefreshPeriod minutes.
        /// </summary>
        public void Init(WebBrowser infoWebBrowser, WebBrowser newsWebBrowser, string localFolder,
                string infoUrl, string newsUrl)
        {
            mInfoWebBrowser = infoWebBrowser;
            mNewsWebBrowser = newsWebBrowser;
            mLocalFolder = localFolder;
            mInfoUrl = infoUrl;
            mNewsUrl = newsUrl;
            mInfoWebBrowser.NewWindow += new System.ComponentModel.CancelEventHandler(browser_NewWindow);
            mNewsWebBrowser.NewWindow += new System.ComponentModel.CancelEventHandler(browser_NewWindow);
            LoadPages();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            mTimePast++;
            if (mTimePast >= RefreshPeriod)
            {
                mTimePast = 0;
                LoadPages();
            }
        }

        private void LoadPages()
        {
            LoadPage(mInfoUrl, "info", mInfoWebBrowser);
            LoadPage(mNewsUrl, "news", mNewsWebBrowser);
        }

        /// <summary>
        /// Saves the page as name.html with its pictures and styles in name_files, and shows the
        /// local copy in the browser once it is complete.
        /// </summary>
        private void LoadPage(string url, string name, WebBrowser browser)
        {
            DownloadHtml download = new DownloadHtml(url, mLocalFolder, name + ".html", name + "_files");
            download.DownloadFinish += delegate(object sender, bool success)
            {
                if (success)
                {
                    browser.Navigate(new Uri(Path.Combine(mLocalFolder, name + ".html")));
                }
            };
            download.Start();
        }

        private void browser_NewWindow(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A link that asks for a new window opens in the user's own browser instead of an IE pop-up.
            e.Cancel = true;
            string link = ((WebBrowser)sender).Document.ActiveElement.GetAttribute("href");
            if (link.Length > 0)
            {
                Process.Start(link);
            }
        }
    }
}
