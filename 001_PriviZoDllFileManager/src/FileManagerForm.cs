/*
 * Browses the file system of a connected phone in a folder tree and a file list, with an address
 * box, back and forward history, favourites, search, upload, download, delete, rename and a
 * details panel. Every navigation writes the target into the address box with SetAddress and then
 * runs LoadFileList, which checks the folder, fills the list, selects the tree node and records
 * history. DeviceState decides whether commands are enabled: TimerCheck and the device events move
 * it between Normal and Disconnect, and Transfer holds it at Excute while copying. Phone pushes
 * about changed files restart mTimer, so a burst of them becomes one refresh, and mBlnSetAddress
 * stops the address and tree events from loading the list again while the code sets them.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using M8Device;
using M8Common;
using DalneVik.Engine;
using System.IO;
using System.Threading;
using DalneVik.PelriRix;
using PriviZo.Dll.FileManager.Properties;

namespace PriviZo.Dll.FileManager
{
	/// <summary>
	/// Summary description for FileManagerForm.
	/// </summary>
    public partial class FileManagerForm : QuariNexForm
	{
        /// <summary>
        /// Normal enables the commands, Disconnect means no phone and an empty view, and Excute
        /// covers a running copy, during which the link check is skipped.
        /// </summary>
        private enum DeviceState
        {
            Normal,
            Disconnect,
            Excute
        }

        #region Variable

        #region Form controls
        private NdSkinEngine ndSkinEngine;
        private NdButton btnExit;
        private NdPanel pnlMenuBar;
        private TreeView tvwFileTree;
        private NdButton btnNew;
        private NdButton btnForward;
        private NdButton btnBack;
        private NdButton btnRefresh;
        private NdButton btnRemove;
        private NdButton btnView;
        private ComboBox cmbAddress;
        private NdButton btnGoto;
        private NdButton btnFavorite;
        internal System.Windows.Forms.ImageList imageSmall;
        internal System.Windows.Forms.ImageList smallImageList;
        internal System.Windows.Forms.ImageList largeImageList;
        internal ImageList treeImageList;
        internal System.Windows.Forms.ImageList imageFolders;
        private NdButton btnUp;
        private System.Windows.Forms.ToolTip toolTip;
        private NdButton btnBackList;
        private NdButton btnForwardList;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel pnlRight;
        private Label lblInfo;
        private NdButton btnSearch;
        private FileListView lvwFileList;
        private Panel pnl_FileInfo;
        private RichTextBox rtBoxExt;
        private RichTextBox rtBoxFileName;
        private PictureBox picBox;
        private FlowLayoutPanel flowLayoutPanel;
        private RichTextBox rtBoxSize;
        private RichTextBox rtBoxCreateTime;
        private RichTextBox rtBoxWriteTime;
        private RichTextBox rtBoxAccessTime;
        private System.Windows.Forms.Timer TimerCheck;
        private NdPanel pnl_Info;
        #endregion

        #region Variable

        /// <summary>
        /// Starts at Disconnect, so the first successful link check run from Load opens the phone.
        /// </summary>
        private DeviceState mDeviceState = DeviceState.Disconnect;

        // Component designer variable
        private System.ComponentModel.IContainer components = null;

        //Favorite dll file
        private string mLocalFavoriteDllFilePath = Path.Combine(M8Computer.ComputerFolder.Temp, "FileFavorite.dll");
        /// <summary>
        /// Set on each connect to FileFavorite.dll beside the agent on the phone; the local temp
        /// file is its working copy, written here and copied back to the phone after each change.
        /// </summary>
        private string mRemoteFavoriteDllFilePath = String.Empty;

        /// <summary>
        /// Created in Load; while it is copying, the form refuses to close.
        /// </summary>
        private FileTransfer mFileTransfer = null;

        /// <summary>
        /// Debounce timer for file-change pushes, set to 300 ms in Load.
        /// </summary>
        System.Windows.Forms.Timer mTimer = new System.Windows.Forms.Timer();

        Point mPicBoxLocation = new Point();
        Size mPicBoxSize = new Size();
        AnchorStyles mPicBoxAnchor = AnchorStyles.None;

        Hashtable mHashtable = new Hashtable();

        /// <summary>
        /// Pictures without a phone thumbnail are copied here, under their file name, for the
        /// preview.
        /// </summary>
        private string mLocalImageFolder = Path.Combine(M8Computer.ComputerFolder.Temp, "FileManager");
        private string mRemoteImagePath = String.Empty;

        private bool mBlnClear = false;
        private bool mBlnSmall = false;
        private bool mBlnIsImage = false;

        private bool mBlnIsLoad = true;

        /// <summary>
        /// Created in Load before anything calls SetDeviceState, which clears it on disconnect.
        /// </summary>
        private HistoryManage mHistoryManage = null;

        private FileHelper mFileHelper;
        private DeviceFolder mDeviceFolder;

        /// <summary>
        /// The phone folder the list shows.
        /// </summary>
        private string mCurrentPath = DeviceFolder.Root;

        /// <summary>
        /// Set while the code itself changes the address or the tree selection, so their events
        /// do not load the list again.
        /// </summary>
        private bool mBlnSetAddress = false;

        #endregion

        #region ContextMenu

        private System.Windows.Forms.ContextMenuStrip mNewContextMenuStrip;
        private System.Windows.Forms.ContextMenuStrip mLstContextMenuStrip;
        private System.Windows.Forms.ContextMenuStrip mFavoriteContextMenuStrip;
        private System.Windows.Forms.ContextMenuStrip mViewContextMenuStrip;
        private System.Windows.Forms.ContextMenuStrip mBackContextMenuStrip;
        private System.Windows.Forms.ContextMenuStrip mForwardContextMenuStrip;

        #endregion

        #endregion

        #region Constructors and Destructor

        public FileManagerForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
        }

        #endregion

        #region Methods


        #region UI Events

        /// <summary>
        /// Picking a past address loads it; when SetAddress changes the items itself, LoadFileList
        /// returns at once because mBlnSetAddress is set.
        /// </summary>
        private void cmbAddress_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadFileList(true);
        }

        private void btnGoto_Click(object sender, EventArgs e)
        {
            LoadFileList( true);
        }

        private void btnExit_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }


        /// <summary>
        /// Enter in the address box goes to the typed folder, like the Go button.
        /// </summary>
        private void cmbAddress_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                LoadFileList(true);
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            GotoHistory(mHistoryManage.Back());
        }

        private void btnForward_Click(object sender, EventArgs e)
        {
            GotoHistory(mHistoryManage.Forward());
        }

        /// <summary>
        /// The arrow next to Back lists the earlier folders; picking one jumps several steps at
        /// once.
        /// </summary>
        private void btnBackList_Click(object sender, EventArgs e)
        {
            ShowHistoryMenu(mBackContextMenuStrip, mHistoryManage.GetBackList(), true, btnBack);
        }

        private void btnForwardList_Click(object sender, EventArgs e)
        {
            ShowHistoryMenu(mForwardContextMenuStrip, mHistoryManage.GetForwardList(), false, btnForward);
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            // GetParent gives the folder above; the Up button is disabled at the root by
            // UpdateNavigateButtons.
            GotoPath(DeviceFolder.GetParent(mCurrentPath), null);
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // The folder's node, once read, is read again: folders made or deleted since show in the tree.
            TreeNode node = tvwFileTree.SelectedNode;
            // A node whose only child is the empty placeholder has never been read and is skipped;
            // it is read on its first expand anyway.
            if (node != null && !(node.Nodes.Count == 1 && node.Nodes[0].Tag == null))
                LoadTreeNode(node);
            // Putting mCurrentPath back in the address box throws away any unsubmitted typing, so
            // the refresh reloads the shown folder and adds no history entry.
            SetAddress(mCurrentPath);
            LoadFileList(false);
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            mNewContextMenuStrip.Show(btnNew, 0, btnNew.Height);
        }

        private void btnView_Click(object sender, EventArgs e)
        {
            mViewContextMenuStrip.Show(btnView, 0, btnView.Height);
        }

        private void tsmiView_Click(object sender, EventArgs e)
        {
            // Each view menu item carries a View value in its Tag; only the clicked item ends up
            // checked.
            lvwFileList.View = (View)((ToolStripItem)sender).Tag;
            foreach (ToolStripMenuItem item in mViewContextMenuStrip.Items)
                item.Checked = item == sender;
        }

        private void tsmiNewFolder_Click(object sender, EventArgs e)
        {
            // The returned path is used to find the new entry after the refresh; null is reported
            // as failure.
            string path = mDeviceFolder.CreateNew(mCurrentPath, "新建文件夹");
            if (path == null)
            {
                ShowMessage(this, "新建文件夹失败。", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The list is reloaded first so the new folder has an item to select and put into
            // rename.
            btnRefresh_Click(sender, e);
            ListViewItem lvi = FindListItem(path);
            if (lvi != null)
            {
                lvi.Selected = true;
                lvi.BeginEdit();
            }
        }

        private void tsmiRename_Click(object sender, EventArgs e)
        {
            if (lvwFileList.SelectedItems.Count == 1)
                lvwFileList.SelectedItems[0].BeginEdit();
        }

        private void tsmiUpload_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Multiselect = true;
                dlg.Title = "上传文件到手机";
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    UploadFiles(dlg.FileNames);
            }
        }

        private void tsmiDownload_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                dlg.Description = "选择保存到电脑上的文件夹";
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    DownloadTo(dlg.SelectedPath);
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            List<FileItem> items = lvwFileList.SelectedFileItems;
            if (items.Count == 0)
                return;
            if (ShowMessage(this, string.Format("确定要删除选中的 {0} 个项目吗？", items.Count), MessageBoxButtons.OKCancel,
                MessageBoxIcon.Question) != DialogResult.OK)
                return;
            // Folder paths can end in a backslash, which is trimmed before deleting;
            // FileHelper.Delete hands back the paths it could not delete.
            StringCollection paths = new StringCollection();
            foreach (FileItem item in items)
                paths.Add(item.FileFullPath.TrimEnd('\\'));
            StringCollection failed = FileHelper.Delete(paths);
            // The view is refreshed before the failures are shown, so it already reflects what was
            // deleted.
            btnRefresh_Click(sender, e);
            if (failed.Count > 0)
                ShowMessage(this, "以下项目删除失败：\r\n" + string.Join("\r\n", failed.Cast<string>().ToArray()), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void btnFavorite_Click(object sender, EventArgs e)
        {
            // The menu is rebuilt from the local favourites file on each click, so changes saved
            // by the organise dialog show up.
            mFavoriteContextMenuStrip.Items.Clear();
            foreach (KeyValuePair<string, string> pair in FavoriteList.Read(mLocalFavoriteDllFilePath))
            {
                // A separator entry becomes a menu line; any other entry is named by its key and
                // keeps its path in Tag for the click handler.
                if (pair.Key == FavoriteList.Separator)
                    mFavoriteContextMenuStrip.Items.Add(new ToolStripSeparator());
                else
                    mFavoriteContextMenuStrip.Items.Add(pair.Key, null, delegate (object s, EventArgs a)
                    {
                        GotoPath((string)((ToolStripItem)s).Tag, null);
                    }).Tag = pair.Value;
            }
            // The line before the add and organise items appears only when there are favourites
            // above it.
            if (mFavoriteContextMenuStrip.Items.Count > 0)
                mFavoriteContextMenuStrip.Items.Add(new ToolStripSeparator());
            mFavoriteContextMenuStrip.Items.Add("添加到收藏夹...", Resources.f_Favorite, new EventHandler(tsmiAddFavorite_Click));
            mFavoriteContextMenuStrip.Items.Add("整理收藏夹...", null, new EventHandler(tsmiEditFavorite_Click));
            mFavoriteContextMenuStrip.Show(btnFavorite, 0, btnFavorite.Height);
        }

        private void tsmiAddFavorite_Click(object sender, EventArgs e)
        {
            // The dialog opens with the current folder's name and path filled in.
            using (AddFavorForm form = new AddFavorForm(FolderName(mCurrentPath), mCurrentPath))
            {
                if (form.ShowDialog(this) != DialogResult.OK)
                    return;
                // The entry is appended to the list read from the local file, written back, and
                // the file copied to the phone, which holds the stored copy.
                List<KeyValuePair<string, string>> list = FavoriteList.Read(mLocalFavoriteDllFilePath);
                list.Add(new KeyValuePair<string, string>(form.FavorName, form.FavorPath));
                FavoriteList.Write(mLocalFavoriteDllFilePath, list);
                mFileHelper.CopyToDevice(mLocalFavoriteDllFilePath, mRemoteFavoriteDllFilePath);
            }
        }

        private void tsmiEditFavorite_Click(object sender, EventArgs e)
        {
            using (EditFavorForm form = new EditFavorForm(mLocalFavoriteDllFilePath, mRemoteFavoriteDllFilePath))
                form.ShowDialog(this);
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            new SearchForm(this, mCurrentPath).Show(this);
        }

        private void tvwFileTree_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // A node holds one empty child until it is first expanded.
            if (e.Node.Nodes.Count == 1 && e.Node.Nodes[0].Tag == null)
                LoadTreeNode(e.Node);
        }

        private void tvwFileTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // When the code selects the node itself, in SelectTreeNode, the flag is set and no
            // second navigation starts.
            if (!mBlnSetAddress)
                GotoPath((string)e.Node.Tag, null);
        }

        private void lvwFileList_DoubleClick(object sender, EventArgs e)
        {
            List<FileItem> items = lvwFileList.SelectedFileItems;
            // Only a single selected folder opens; double-clicking a file does nothing here.
            if (items.Count == 1 && items[0].IsFolder)
                GotoPath(items[0].FileFullPath, null);
        }

        private void lvwFileList_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowFileInfo();
        }

        private void lvwFileList_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            // e.Label is null when the edit ends without a change; that, an empty name or the same
            // name cancels the edit without touching the phone.
            FileItem item = (FileItem)lvwFileList.Items[e.Item].Tag;
            if (string.IsNullOrEmpty(e.Label) || e.Label == item.FileName)
            {
                e.CancelEdit = true;
                return;
            }
            if (!FileDevice.Rename(item.FileFullPath.TrimEnd('\\'), e.Label))
            {
                e.CancelEdit = true;
                ShowMessage(this, "重命名失败。", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The reload is posted rather than run here, so it happens after this handler returns
            // and the list has finished the edit.
            BeginInvoke(new EventHandler(btnRefresh_Click), this, EventArgs.Empty);
        }

        private void lvwFileList_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops from the PC are accepted, and only while the phone is ready.
            e.Effect = mDeviceState == DeviceState.Normal && e.Data.GetDataPresent(DataFormats.FileDrop)
                ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private void lvwFileList_DragDrop(object sender, DragEventArgs e)
        {
            string[] files = e.Data.GetData(DataFormats.FileDrop) as string[];
            if (files != null && mDeviceState == DeviceState.Normal)
                UploadFiles(files);
        }

        private void lvwFileList_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;
            // Items 0 and 4 need at least one selected entry, item 3 exactly one.
            int selected = lvwFileList.SelectedItems.Count;
            mLstContextMenuStrip.Items[0].Enabled = mLstContextMenuStrip.Items[4].Enabled = selected > 0;
            mLstContextMenuStrip.Items[3].Enabled = selected == 1;
            mLstContextMenuStrip.Show(lvwFileList, e.Location);
        }

        private void FileManagerForm_Load(object sender, EventArgs e)
        {
            // These objects must exist before SetDeviceState runs below, since it clears the
            // history and may open the phone.
            mHistoryManage = new HistoryManage();
            mHistoryManage.ItemChanged += new ItemChangedEventHandler(mHistoryManage_ItemChanged);
            mFileHelper = new FileHelper();
            mDeviceFolder = new DeviceFolder();
            mFileTransfer = new FileTransfer();
            // Both list image lists get the same two icons in the same order, so an item's image
            // index means the same in small and large views; the tree gets only the first of them.
            smallImageList.Images.Add(FileListView.CreateIcon(true, 16));
            smallImageList.Images.Add(FileListView.CreateIcon(false, 16));
            largeImageList.Images.Add(FileListView.CreateIcon(true, 32));
            largeImageList.Images.Add(FileListView.CreateIcon(false, 32));
            treeImageList.Images.Add(FileListView.CreateIcon(true, 16));
            mTimer.Interval = 300;
            mTimer.Tick += new EventHandler(mTimer_Tick);
            // Device pushes are subscribed here and removed again in FormClosing.
            SocketMessage.Instance.AgentConnect += new SocketMessage.AgentConnectDelegate(Device_AgentConnect);
            SocketMessage.Instance.FileChangeEvent += new SocketMessage.FileChangeDelegate(Device_FileChange);
            Device.Instance.Disconnect += new InactiveHandler(Device_Disconnect);
            // Applies the disconnected look at once; the immediate check then opens a phone that
            // is already linked without waiting for the timer's first tick.
            SetDeviceState(DeviceState.Disconnect);
            TimerCheck_Tick(this, EventArgs.Empty);
            TimerCheck.Start();
        }

        private void FileManagerForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is refused while a copy runs.
            if (mFileTransfer != null && mFileTransfer.IsCopy)
            {
                e.Cancel = true;
                return;
            }
            TimerCheck.Stop();
            mTimer.Stop();
            // The handlers on the shared instances are removed, otherwise they would keep calling
            // into the closed form.
            SocketMessage.Instance.AgentConnect -= new SocketMessage.AgentConnectDelegate(Device_AgentConnect);
            SocketMessage.Instance.FileChangeEvent -= new SocketMessage.FileChangeDelegate(Device_FileChange);
            Device.Instance.Disconnect -= new InactiveHandler(Device_Disconnect);
            // AddNotify was called when the phone opened; this balances it only if the form is
            // still connected.
            if (mDeviceState != DeviceState.Disconnect)
                FileNotify.ReduceNotify();
        }

        /// <summary>
        /// Checks the link every second: a phone that appears enables the commands, one that goes
        /// away disables them.
        /// </summary>
        private void TimerCheck_Tick(object sender, EventArgs e)
        {
            // During a copy the state is left alone; Transfer sets it back.
            if (mDeviceState == DeviceState.Excute)
                return;
            // The agent connect is tried only when the device is not already connected.
            bool connected = Device.Instance.IsConnected || SocketAgent.Instance.Connect();
            // Only the two real changes call SetDeviceState, so the phone is not reopened on every
            // tick.
            if (connected && mDeviceState == DeviceState.Disconnect)
                SetDeviceState(DeviceState.Normal);
            else if (!connected && mDeviceState == DeviceState.Normal)
                SetDeviceState(DeviceState.Disconnect);
        }

        /// <summary>
        /// Refreshes the list once the phone's file-change pushes have calmed down.
        /// </summary>
        private void mTimer_Tick(object sender, EventArgs e)
        {
            // A refresh would end a name edit: it waits, ticking, until the edit is over.
            if (lvwFileList.IsEditingLabel)
                return;
            // Stopping here makes the timer fire once after the last push.
            mTimer.Stop();
            // A push can arrive while disconnected or after the form closed; then nothing is
            // refreshed.
            if (mDeviceState == DeviceState.Normal && !IsDisposed)
                btnRefresh_Click(sender, e);
        }

        private void mHistoryManage_ItemChanged(object sender, ItemChangedEventArgs e)
        {
            UpdateNavigateButtons();
        }
        #endregion

        #region Device Events

        private void Device_AgentConnect(object sender, DeviceArgs e)
        {
            // The check is posted to the form's thread; BeginInvoke needs the window handle, so
            // events before it exists are dropped.
            if (IsHandleCreated)
                BeginInvoke(new EventHandler(TimerCheck_Tick), this, EventArgs.Empty);
        }

        private void Device_Disconnect()
        {
            if (IsHandleCreated)
                BeginInvoke(new MethodInvoker(delegate
                {
                    if (mDeviceState != DeviceState.Disconnect)
                        SetDeviceState(DeviceState.Disconnect);
                }));
        }

        private void Device_FileChange(object sender, FileChangeInfo info)
        {
            // The new name is used, falling back to the old one when the push has none.
            string name = string.IsNullOrEmpty(info.NewFileName) ? info.OldFileName : info.NewFileName;
            if (IsHandleCreated && !string.IsNullOrEmpty(name))
                BeginInvoke(new MethodInvoker(delegate
                {
                    // Only changes in the shown folder matter; each one restarts the 300 ms timer,
                    // so a burst of pushes gives one refresh 300 ms after the last.
                    if (string.Equals(DeviceFolder.GetParent(name), mCurrentPath, StringComparison.OrdinalIgnoreCase))
                    {
                        mTimer.Stop();
                        mTimer.Start();
                    }
                }));
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Loads the folder in the address box into the list and the tree; blnAddHistory records
        /// it in the back/forward history. A folder that does not exist is reported and the old
        /// address comes back.
        /// </summary>
        private void LoadFileList(bool blnAddHistory)
        {
            // mBlnSetAddress blocks the reload that the address box's own events would trigger
            // while the code writes to it.
            if (mBlnSetAddress || mDeviceState == DeviceState.Disconnect)
                return;
            // UnifiedPath brings the typed text into the path form used by the tree, the history
            // and mCurrentPath.
            string path = DeviceDirectory.UnifiedPath(cmbAddress.Text.Trim());
            if (!mDeviceFolder.Exists(path))
            {
                ShowMessage(this, "找不到“" + cmbAddress.Text + "”。请检查路径是否正确。", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // The old folder stays loaded; only the address box is restored.
                SetAddress(mCurrentPath);
                return;
            }
            mCurrentPath = path;
            SetAddress(path);
            lvwFileList.LoadItems(mDeviceFolder.GetItems(path));
            SelectTreeNode(path);
            ShowFileInfo();
            // Only a folder different from the history's current one is added, so reopening the
            // folder already current adds no duplicate.
            if (blnAddHistory && path != mHistoryManage.Current)
                mHistoryManage.Add(path, FolderName(path));
            // Called even when the history is unchanged, because the Up button depends on
            // mCurrentPath.
            UpdateNavigateButtons();
        }

        /// <summary>
        /// Shows the folder and its entry, if selectName is given, in the file manager.
        /// </summary>
        internal void GotoPath(string devicePath, string selectName)
        {
            // The path is unified here and again by LoadFileList, which reads it back from the
            // address box.
            SetAddress(DeviceDirectory.UnifiedPath(devicePath));
            LoadFileList(true);
            if (selectName == null)
                return;
            // The name is appended straight to mCurrentPath; if the folder could not be opened,
            // the lookup runs in the previously shown folder and may find nothing.
            ListViewItem lvi = FindListItem(mCurrentPath + selectName);
            if (lvi != null)
            {
                lvwFileList.SelectedItems.Clear();
                // The earlier selection is cleared so the result is the only selected item, then
                // it is focused and scrolled into view.
                lvi.Selected = lvi.Focused = true;
                lvi.EnsureVisible();
            }
        }

        private void GotoHistory(string path)
        {
            // A null path from the history means there is nothing to go to.
            if (path == null)
                return;
            SetAddress(path);
            // false: moving through history must not add an entry.
            LoadFileList(false);
        }

        private void ShowHistoryMenu(ContextMenuStrip menu, List<KeyValuePair<string, string>> list, bool back, Control button)
        {
            menu.Items.Clear();
            for (int i = 0; i < list.Count; i++)
            {
                // A per-iteration copy: the loop variable i is shared by all the delegates, so
                // without steps every menu item would use its final value. Item i is taken as i +
                // 1 steps from the current folder.
                int steps = i + 1;
                // Each item shows the entry's value as text and its key as tooltip.
                menu.Items.Add(list[i].Value, null, delegate
                {
                    GotoHistory(back ? mHistoryManage.Back(steps) : mHistoryManage.Forward(steps));
                }).ToolTipText = list[i].Key;
            }
            // An empty list shows no menu.
            if (list.Count > 0)
                menu.Show(button, 0, button.Height);
        }

        private void SetAddress(string path)
        {
            // The flag is cleared in finally so an exception cannot leave navigation blocked.
            mBlnSetAddress = true;
            try
            {
                cmbAddress.Text = path;
                // A new address goes to the top of the drop-down, which keeps at most 20 entries:
                // adding the 21st drops the oldest, now at index 20.
                if (path != null && !cmbAddress.Items.Contains(path))
                {
                    cmbAddress.Items.Insert(0, path);
                    if (cmbAddress.Items.Count > 20)
                        cmbAddress.Items.RemoveAt(20);
                }
            }
            finally
            {
                mBlnSetAddress = false;
            }
        }

        private void UpdateNavigateButtons()
        {
            // mHistoryManage is null before Load; with no phone or during a copy every navigation
            // button is off.
            bool normal = mDeviceState == DeviceState.Normal && mHistoryManage != null;
            btnBack.Enabled = btnBackList.Enabled = normal && mHistoryManage.BackListCount > 0;
            btnForward.Enabled = btnForwardList.Enabled = normal && mHistoryManage.ForwardListCount > 0;
            btnUp.Enabled = normal && mCurrentPath != DeviceFolder.Root;
        }

        /// <summary>
        /// Disconnect and Excute turn the commands off; Normal turns them on, and coming from
        /// Disconnect it opens the phone.
        /// </summary>
        private void SetDeviceState(DeviceState state)
        {
            // The old state is kept because the phone is opened only on the step from Disconnect
            // to Normal, not on the way back from Excute.
            DeviceState old = mDeviceState;
            mDeviceState = state;
            // Excute disables the same controls as Disconnect but keeps their contents.
            foreach (Control c in new Control[] { btnNew, btnRemove, btnView, btnRefresh, btnFavorite, btnSearch,
                btnGoto, cmbAddress, tvwFileTree, lvwFileList })
                c.Enabled = state == DeviceState.Normal;
            UpdateNavigateButtons();
            if (state == DeviceState.Disconnect)
            {
                // Disconnect empties the list, tree, history and preview; mCurrentPath is kept, so
                // a reconnect reopens that folder.
                lvwFileList.Items.Clear();
                tvwFileTree.Nodes.Clear();
                mHistoryManage.Clear();
                ClearPicture();
                lblInfo.Text = "手机未连接";
            }
            else if (state == DeviceState.Normal && old == DeviceState.Disconnect)
            {
                string agent = Device.Instance.Agent.AgentDevicePath;
                // The favourites file is looked for beside the agent: an agent path of
                // \Apps\agent.exe gives \Apps\FileFavorite.dll, and a path with no backslash gives
                // just FileFavorite.dll.
                mRemoteFavoriteDllFilePath = agent.Substring(0, agent.LastIndexOf('\\') + 1) + "FileFavorite.dll";
                // When the phone has the file, it replaces the local copy; otherwise the local one
                // stays as it was.
                if (FileDevice.Exists(mRemoteFavoriteDllFilePath))
                    mFileHelper.CopyFromDevice(mRemoteFavoriteDllFilePath, mLocalFavoriteDllFilePath);
                FileNotify.AddNotify();
                tvwFileTree.Nodes.Clear();
                TreeNode root = NewTreeNode("我的手机", DeviceFolder.Root);
                tvwFileTree.Nodes.Add(root);
                // Expanding the root reads its sub-folders through BeforeExpand before GotoPath
                // selects a node.
                root.Expand();
                GotoPath(mCurrentPath, null);
            }
        }

        private TreeNode NewTreeNode(string text, string path)
        {
            TreeNode node = new TreeNode(text, 0, 0);
            node.Tag = path;
            // An empty child with no Tag makes the node expandable and marks it as not read yet;
            // BeforeExpand and the refresh test for exactly that.
            node.Nodes.Add(new TreeNode());
            return node;
        }

        /// <summary>
        /// Makes the node's children the folder's sub-folders on the phone now, keeping the nodes
        /// of those that are still there.
        /// </summary>
        private void LoadTreeNode(TreeNode node)
        {
            // Paths are unified so they compare with the Tags of existing nodes.
            List<string> paths = mDeviceFolder.GetFolders((string)node.Tag).ConvertAll(item => DeviceDirectory.UnifiedPath(item.FileFullPath));
            // Walking backwards removes children whose folder is gone, including the placeholder,
            // whose null Tag matches no path.
            for (int i = node.Nodes.Count - 1; i >= 0; i--)
                if (!paths.Contains((string)node.Nodes[i].Tag))
                    node.Nodes.RemoveAt(i);
            // Then the kept nodes are lined up with the new list, inserting a node where one is
            // missing. Example: children [A, C] and folders [A, B, C]: at 0 A matches, at 1 C
            // differs so B is inserted, at 2 C matches. Kept nodes keep their loaded children.
            for (int i = 0; i < paths.Count; i++)
                if (i == node.Nodes.Count || (string)node.Nodes[i].Tag != paths[i])
                    node.Nodes.Insert(i, NewTreeNode(FolderName(paths[i]), paths[i]));
        }

        /// <summary>
        /// Expands the tree down to the folder and selects it.
        /// </summary>
        private void SelectTreeNode(string path)
        {
            if (tvwFileTree.Nodes.Count == 0)
                return;
            // The walk starts at the root node and follows each path segment by node text,
            // ignoring case.
            TreeNode node = tvwFileTree.Nodes[0];
            foreach (string name in path.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Expanding first loads the children through BeforeExpand, so the match can be
                // found.
                node.Expand();
                TreeNode child = null;
                foreach (TreeNode n in node.Nodes)
                    if (string.Equals(n.Text, name, StringComparison.OrdinalIgnoreCase))
                        child = n;
                // A segment with no node stops the walk; the deepest folder found is selected.
                if (child == null)
                    break;
                node = child;
            }
            // The flag keeps AfterSelect from navigating again.
            mBlnSetAddress = true;
            tvwFileTree.SelectedNode = node;
            mBlnSetAddress = false;
        }

        private ListViewItem FindListItem(string path)
        {
            // Both sides lose a trailing backslash and compare ignoring case, so folder entries
            // match with or without one.
            foreach (ListViewItem lvi in lvwFileList.Items)
                if (string.Equals(((FileItem)lvi.Tag).FileFullPath.TrimEnd('\\'), path.TrimEnd('\\'), StringComparison.OrdinalIgnoreCase))
                    return lvi;
            return null;
        }

        private static string FolderName(string path)
        {
            // Example: \Photos\Trips\ gives Trips. A path made only of backslashes, or empty,
            // trims to nothing and gets the tree root's name.
            string name = path.TrimEnd('\\');
            return name.Length == 0 ? "我的手机" : name.Substring(name.LastIndexOf('\\') + 1);
        }

        /// <summary>
        /// Fills the details panel from the selection, or from the folder when nothing is selected,
        /// and previews a selected picture.
        /// </summary>
        private void ShowFileInfo()
        {
            List<FileItem> items = lvwFileList.SelectedFileItems;
            // The old preview is freed first, so a selection that is not a picture shows none.
            ClearPicture();
            // The times only make sense for one item and stay blank otherwise.
            rtBoxCreateTime.Text = rtBoxWriteTime.Text = rtBoxAccessTime.Text = string.Empty;
            if (items.Count == 1)
            {
                FileItem item = items[0];
                rtBoxFileName.Text = "名称：" + item.FileName;
                rtBoxExt.Text = "类型：" + FileListView.GetTypeName(item);
                rtBoxSize.Text = item.IsFolder ? string.Empty : "大小：" + FileListView.FormatSize(item.FileSize);
                rtBoxCreateTime.Text = "创建时间：" + item.CreationTime.ToString("yyyy-MM-dd HH:mm:ss");
                rtBoxWriteTime.Text = "修改时间：" + item.LastWriteTime.ToString("yyyy-MM-dd HH:mm:ss");
                rtBoxAccessTime.Text = "访问时间：" + item.LastAccessTime.ToString("yyyy-MM-dd HH:mm:ss");
                lblInfo.Text = "已选择 1 个项目";
                // The extension is compared in lower case, so .JPG counts too.
                if (!item.IsFolder && Array.IndexOf(new string[] { ".jpg", ".jpeg", ".bmp", ".png", ".gif" },
                    Path.GetExtension(item.FileName).ToLower()) >= 0)
                    ShowPicture(item);
                return;
            }
            // With several items selected their sizes are added up and the folder's name is shown;
            // with none the size is blank and the status shows how many items the folder holds.
            long size = 0;
            foreach (FileItem item in items)
                size += item.FileSize;
            rtBoxFileName.Text = "名称：" + FolderName(mCurrentPath);
            rtBoxExt.Text = "类型：文件夹";
            rtBoxSize.Text = items.Count > 0 ? "大小：" + FileListView.FormatSize(size) : string.Empty;
            lblInfo.Text = items.Count > 0 ? string.Format("已选择 {0} 个项目", items.Count)
                : string.Format("共 {0} 个项目", lvwFileList.Items.Count);
        }

        /// <summary>
        /// Shows the phone's thumbnail of a picture, or the picture itself copied to the local
        /// image folder when the phone has none.
        /// </summary>
        private void ShowPicture(FileItem item)
        {
            // The phone's own thumbnail is tried first; the full file is copied only when it gives
            // no image.
            PhotoItem photo = Photo.GetThumbnail(item.FileFullPath);
            Image image = photo != null ? photo.ThumbImage : null;
            if (image == null)
            {
                Directory.CreateDirectory(mLocalImageFolder);
                // The copy keeps the file's name, so a later picture with the same name replaces
                // it.
                string local = Path.Combine(mLocalImageFolder, item.FileName);
                if (mFileHelper.CopyFromDevice(item.FileFullPath, local))
                {
                    // An ArgumentException, raised for a file that is not a valid image, leaves
                    // image null and the preview empty.
                    try
                    {
                        // Reading the bytes into memory leaves the local file free, which
                        // Image.FromFile would keep locked.
                        image = Image.FromStream(new MemoryStream(File.ReadAllBytes(local)));
                    }
                    catch (ArgumentException)
                    {
                    }
                }
            }
            picBox.Image = image;
        }

        private void ClearPicture()
        {
            Image image = picBox.Image;
            // The box is emptied before the image is disposed so it never paints a disposed image.
            picBox.Image = null;
            if (image != null)
                image.Dispose();
        }

        /// <summary>
        /// Copies the PC files and folders into the current phone folder.
        /// </summary>
        private void UploadFiles(string[] localPaths)
        {
            List<CopyStruct> list = new List<CopyStruct>();
            // A trailing separator is trimmed so a folder like C:\Data\ keeps its name Data; the
            // target is that name appended to mCurrentPath.
            foreach (string local in localPaths)
                list.Add(new CopyStruct(local, mCurrentPath + Path.GetFileName(local.TrimEnd(Path.DirectorySeparatorChar))));
            Transfer(delegate { mFileTransfer.Upload(this, list); });
        }

        /// <summary>
        /// Copies the selected phone files and folders into the PC folder.
        /// </summary>
        private void DownloadTo(string localFolder)
        {
            List<CopyStruct> list = new List<CopyStruct>();
            // Each phone path loses a trailing backslash and goes to a same-named entry in the PC
            // folder.
            foreach (FileItem item in lvwFileList.SelectedFileItems)
                list.Add(new CopyStruct(item.FileFullPath.TrimEnd('\\'), Path.Combine(localFolder, item.FileName)));
            // Nothing is started when no entry is selected.
            if (list.Count > 0)
                Transfer(delegate { mFileTransfer.Download(this, list); });
        }

        private void Transfer(MethodInvoker copy)
        {
            // Excute disables the commands and pauses the link check while the copy runs.
            SetDeviceState(DeviceState.Excute);
            try
            {
                copy();
            }
            finally
            {
                // Normal is restored only if the state is still Excute, so a Disconnect set
                // meanwhile stays.
                if (mDeviceState == DeviceState.Excute)
                    SetDeviceState(DeviceState.Normal);
            }
            // Reached only when the copy returns normally; the refresh shows the copied entries.
            btnRefresh_Click(this, EventArgs.Empty);
        }

        /// <summary>
        /// Asks or tells the user in the suite's message box.
        /// </summary>
        internal static DialogResult ShowMessage(IWin32Window owner, string text, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // AddFavorForm uses this too, so both show the same titled box.
            using (NdMessageBox box = new NdMessageBox(text, "文件管理", buttons, icon, MessageBoxDefaultButton.Button1))
                return box.ShowDialog(owner);
        }

        #endregion

        #endregion
    }
}
