using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using PriviZo.SDK.Utility;

namespace PriviZo.Dll.Banner
{
    /// <summary>
    /// Raised when a DownloadHtml is done; success is false when the page could not be saved.
    /// </summary>
    public delegate void DownloadHtmlFinshedHandle(object sender, bool success);

    public partial class DownloadHtml
    {
        private string mLocalPath = string.Empty;
        private string mUrl = string.Empty;
        private string mHtmlFile = string.Empty;
        private string mFolderName = string.Empty;

        /// <summary>
        /// Only stores the settings; no download or file access happens at construction.
        /// </summary>
        public DownloadHtml(string url, string localPath,
                string htmlFile, string folderName)
        {
            mUrl = url;
            mHtmlFile = htmlFile;
            mFolderName = folderName;
            mLocalPath = localPath;
        }

        public event DownloadHtmlFinshedHandle DownloadFinish;

        // The address in a picture's src, a style sheet's href or a link's href.
        private static readonly Regex mLinkPattern = new Regex(
            @"<(img|link|a)\b[^>]*?\b(?:src|href)\s*=\s*[""']?([^""'\s>]+)", RegexOptions.IgnoreCase);

        /// <summary>
        /// Downloads on a pool thread and raises DownloadFinish on the thread that called Start
        /// (the UI thread of a Windows Forms caller).
        /// </summary>
        public void Start()
        {
            AsyncOperation operation = AsyncOperationManager.CreateOperation(null);
            ThreadPool.QueueUserWorkItem(delegate
            {
                operation.PostOperationCompleted(delegate(object success)
                {
                    if (DownloadFinish != null)
                    {
                        DownloadFinish(this, (bool)success);
                    }
                }, Download());
            });
        }

        /// <summary>
        /// Saves the page to mLocalPath\mHtmlFile and its pictures and style sheets to
        /// mLocalPath\mFolderName, and points the saved page at those copies. Links go back to
        /// the web, as does a picture that cannot be fetched.
        /// </summary>
        private bool Download()
        {
            try
            {
                Http http = new Http();
                Uri page = new Uri(mUrl);
                string folder = Path.Combine(mLocalPath, mFolderName);
                string htmlPath = Path.Combine(mLocalPath, mHtmlFile);
                Directory.CreateDirectory(folder);
                http.DownloadFile(mUrl, htmlPath);
                // Latin-1 keeps every byte as it is, whatever the page's own encoding.
                Encoding bytes = Encoding.GetEncoding(28591);
                Dictionary<string, string> saved = new Dictionary<string, string>();
                string html = mLinkPattern.Replace(File.ReadAllText(htmlPath, bytes), delegate(Match m)
                {
                    string address = new Uri(page, m.Groups[2].Value).AbsoluteUri;
                    string local = address;
                    if (!m.Groups[1].Value.Equals("a", StringComparison.OrdinalIgnoreCase)
                        && !saved.TryGetValue(address, out local))
                    {
                        string name = saved.Count + "_" + Path.GetFileName(new Uri(address).LocalPath);
                        try
                        {
                            http.DownloadFile(address, Path.Combine(folder, name));
                            local = mFolderName + "/" + Uri.EscapeDataString(name);
                        }
                        catch (Exception)
                        {
                            local = address;
                        }
                        saved[address] = local;
                    }
                    return m.Value.Substring(0, m.Groups[2].Index - m.Index) + local;
                });
                File.WriteAllText(htmlPath, html, bytes);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
