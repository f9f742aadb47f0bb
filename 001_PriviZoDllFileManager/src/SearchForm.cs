/*
 * Searches file names on the phone under a start folder on a background thread and lists the
 * matches, from which the user can have the opening file manager show one. The worker walks
 * folders recursively and reaches the window only through SafeInvoke, which posts to the form's
 * thread; the volatile mBlnStop flag is its only stop signal. Each search text is saved in a small
 * history file in the temp folder, newest first, and offered as a right-click menu on the search
 * box.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.ComponentModel;
using System.Windows.Forms;
using DalneVik.PelriRix;
using DalneVik.Engine;
using System.Threading;
using M8Device;
using M8Common;

namespace PriviZo.Dll.FileManager
{
    /// <summary>
    /// Summary description for SearchForm.
    /// </summary>
    public partial class SearchForm : QuariNexForm
    {
        #region User Defined Variable

        private NdSkinEngine ndSkinEngine;
        private NdSearchBox ndtxtSearch;
        private NdButton nd_btn_Go;
		private ListView lv_iPhone;
        private NdButton btn_Location;
        private NdButton btn_exit;
        private Label lblState;
        internal ImageList imgArrow;

        /// <summary> Required designer variable. </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Changed only by AddResult on the form's thread.
        /// </summary>
        private int matchNum = 0;

        private FileManagerForm opener = null;

        private string StartFolder = "/";

        private Thread searchThread = null;

        /// <summary>
        /// Tells the search thread to stop.
        /// </summary>
        private volatile bool mBlnStop = false;

        private static readonly string mSearchHistoryPath = System.IO.Path.Combine(M8Computer.ComputerFolder.Temp, "FileSearchHistory.txt");
        #endregion

        #region Get & Set

        /// <summary>
        /// Most entries kept in the history file.
        /// </summary>
        private int HistoryMax = 10;

        private System.Windows.Forms.ContextMenuStrip searchHistoryMenu = new ContextMenuStrip();
        #endregion

        #region Constructors
        public SearchForm(FileManagerForm fmf, string startFolder)
		{
            this.opener = fmf;
            this.StartFolder = startFolder;

			InitializeComponent();
            InitControls();
		}
        #endregion

        #region NdForm Listen Events - Functions

        protected override void InitControls()
        {
            this.Text = "搜索 - " + DeviceDirectory.UnifiedPath(StartFolder);
            lblState.Text = "在“" + DeviceDirectory.UnifiedPath(StartFolder) + "”及其子文件夹中搜索文件名，可用 * 和 ?";
            btn_Location.Enabled = false;
            // The saved searches drop down from the search box (right click).
            ndtxtSearch.ContextMenuStrip = searchHistoryMenu;
            // The menu is also set on the box's inner controls, so a right click on any part of it
            // shows the history.
            foreach (Control c in ndtxtSearch.Controls)
                c.ContextMenuStrip = searchHistoryMenu;
            InitSearchMoreMenu();
        }

        private void InitSearchMoreMenu()
        {
            searchHistoryMenu.Items.Clear();
            foreach (string text in ReadSearchHistory())
                searchHistoryMenu.Items.Add(text, null, delegate (object sender, EventArgs e)
                {
                    ndtxtSearch.Text = ((ToolStripItem)sender).Text;
                    StartSearch();
                });
        }

        /// <summary>
        /// Puts the current search text first in the history, keeps at most HistoryMax entries and
        /// saves them.
        /// </summary>
        private void SaveSearchHistory()
        {
            List<string> list = ReadSearchHistory();
            // A repeated search moves to the top instead of appearing twice: history [a, b, c] and
            // a search for b give [b, a, c].
            list.Remove(ndtxtSearch.Text.Trim());
            list.Insert(0, ndtxtSearch.Text.Trim());
            // Entries past HistoryMax, the oldest, are dropped.
            if (list.Count > HistoryMax)
                list.RemoveRange(HistoryMax, list.Count - HistoryMax);
            File.WriteAllLines(mSearchHistoryPath, list.ToArray(), Encoding.UTF8);
            InitSearchMoreMenu();
        }

        private List<string> ReadSearchHistory()
        {
            return File.Exists(mSearchHistoryPath) ? new List<string>(File.ReadAllLines(mSearchHistoryPath, Encoding.UTF8)) : new List<string>();
        }

        /// <summary>
        /// Starts searching the names under StartFolder for the text on a worker thread; the text
        /// matches anywhere in a name, or the whole name when it holds * or ?.
        /// </summary>
        private void StartSearch()
        {
            string text = ndtxtSearch.Text.Trim();
            if (text.Length == 0)
                return;
            // Any earlier search is stopped and waited for before the list and counter are reset.
            StopSearch(true);
            SaveSearchHistory();
            lv_iPhone.Items.Clear();
            matchNum = 0;
            mBlnStop = false;
            nd_btn_Go.Text = "停止";
            lblState.Text = "正在搜索...";
            // Text without wildcards matches anywhere in a name, so photo finds myphoto.png. With
            // wildcards the escaped * and ? become .* and ., anchored: *.png becomes ^.*\.png$ and
            // needs the whole name. Case is ignored either way.
            Regex regex = new Regex(text.IndexOfAny(new char[] { '*', '?' }) < 0 ? Regex.Escape(text)
                : "^" + Regex.Escape(text).Replace(@"\*", ".*").Replace(@"\?", ".") + "$", RegexOptions.IgnoreCase);
            searchThread = new Thread(delegate ()
            {
                SearchFolder(DeviceDirectory.UnifiedPath(StartFolder), regex);
                SafeInvoke(SearchFinished);
            });
            // A background thread does not keep the process alive on exit.
            searchThread.IsBackground = true;
            searchThread.Start();
        }

        private void SearchFolder(string folder, Regex regex)
        {
            // The status line names each folder as the search enters it.
            SafeInvoke(delegate { lblState.Text = string.Format("找到 {0} 个，正在搜索：{1}", matchNum, folder); });
            List<FileItem> items;
            try
            {
                // A folder that cannot be read is skipped, and the search goes on with the rest.
                items = DeviceDirectory.GetDirectorysAndFiles(folder);
            }
            catch (Exception)
            {
                return;
            }
            foreach (FileItem item in items)
            {
                // The stop flag is checked before each entry, so a stop ends the walk at every
                // level.
                if (mBlnStop)
                    return;
                if (regex.IsMatch(item.FileName))
                    SafeInvoke(delegate { AddResult(item); });
                // Folders are searched depth-first, right after their own name is tested.
                if (item.IsFolder)
                    SearchFolder(item.FileFullPath, regex);
            }
        }

        private void AddResult(FileItem item)
        {
            matchNum++;
            // Columns: name, parent folder, size (blank for folders) and last write time; the
            // item's Tag keeps the FileItem for btn_Location.
            ListViewItem lvi = new ListViewItem(new string[] { item.FileName, DeviceFolder.GetParent(item.FileFullPath),
                item.IsFolder ? string.Empty : FileListView.FormatSize(item.FileSize), item.LastWriteTime.ToString("yyyy-MM-dd HH:mm") });
            lvi.Tag = item;
            lv_iPhone.Items.Add(lvi);
        }

        private void SearchFinished()
        {
            nd_btn_Go.Text = "搜索";
            // mBlnStop tells a stopped search from a finished one.
            lblState.Text = string.Format("{0}，共找到 {1} 个", mBlnStop ? "搜索已停止" : "搜索完成", matchNum);
        }

        private void SafeInvoke(MethodInvoker method)
        {
            try
            {
                // Posting is skipped once the form is disposed or has no handle; the catch covers
                // a handle lost between the check and BeginInvoke.
                if (!IsDisposed && IsHandleCreated)
                    BeginInvoke(method);
            }
            catch (InvalidOperationException)
            {
            }
        }

        /// <summary>
        /// Stops the search thread; blnWait waits (a while) until it has ended.
        /// </summary>
        private void StopSearch(bool blnWait)
        {
            mBlnStop = true;
            // The wait is at most 5 seconds.
            if (blnWait && searchThread != null)
                searchThread.Join(5000);
        }

        private void nd_btn_Go_Click(object sender, EventArgs e)
        {
            // The same button starts a search or, while the thread runs, stops it without waiting.
            if (searchThread != null && searchThread.IsAlive)
                StopSearch();
            else
                StartSearch();
        }

        private void ndtxtSearch_OnSearchClick(object sender, EventArgs e)
        {
            StartSearch();
        }

        private void lv_iPhone_SelectedIndexChanged(object sender, EventArgs e)
        {
            btn_Location.Enabled = lv_iPhone.SelectedItems.Count == 1;
        }

        /// <summary>
        /// Makes the file manager show the folder of the selected result, with the result selected.
        /// </summary>
        private void btn_Location_Click(object sender, EventArgs e)
        {
            if (lv_iPhone.SelectedItems.Count != 1)
                return;
            FileItem item = (FileItem)lv_iPhone.SelectedItems[0].Tag;
            // The opener shows the result's parent folder with the result selected, and is brought
            // to the front.
            opener.GotoPath(DeviceFolder.GetParent(item.FileFullPath), item.FileName);
            opener.Activate();
        }

        private void SearchForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The worker is stopped and given up to 5 seconds to end before the form goes.
            StopSearch(true);
        }

        private void StopSearch()
        {
            StopSearch(false);
        }

        private void btn_exit_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        #endregion
    }
}
