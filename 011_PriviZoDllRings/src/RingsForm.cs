/*
 * Manages phone ringtones from a desktop form. A tree picks one of three catalogues: a ringtone
 * website in an embedded browser, the phone's system tones, or its user tones. Phone work such as
 * listing, copying, deleting, renaming and setting the call or message tone runs through RunWait,
 * which shows a wait window and switches the shared mDeviceState to Excute, so the commands stay
 * disabled until the job ends. Connection events from the device layer are marshalled to the UI
 * thread and passed to SetDeviceState, which enables or disables the commands and reloads the
 * current list and the tone labels. Site links that carry the download marker are fetched by a
 * WebClient into a temp file, copied to the user folder and may then be set as a tone.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.ComponentModel;
using DalneVik.Engine;
using M8Device;
using M8Device.SysConfig;
using M8Common;
using DalneVik;
using DalneVik.PelriRix;
using RingtoneMaker;

namespace PriviZo.Dll.Rings
{
    public partial class RingsForm : QuariNexForm
    {
        #region Member
        // 安装后添加铃声的默认目录
        private string mLocalUserRingToneFolder = string.Empty;
        /// <summary>
        /// Both local folders stay empty until RingsForm_Load sets them under the application's
        /// startup path. They serve only as starting folders for the file and folder dialogs.
        /// </summary>
        private string mLocalSystemRingToneFolder = string.Empty;

        // 网络铃声识别码
        private const string IdentifyDownload = "?action=readfile&r_type=0";
        /// <summary>
        /// Compared with StartsWith against the downloaded file name. An alarm tone is stored but
        /// no offer to set it follows.
        /// </summary>
        private const string IdentifyClock = "闹铃_";
        private const string IdentifyMessage = "信息_";

        // 手机上的铃声目录：用户铃声和系统铃声
        private const string DeviceUserRingToneFolder = @"\Disk\UserRing\";
        /// <summary>
        /// Each folder ends with a backslash, so a file name or a wildcard filter can be appended
        /// directly, e.g. \Windows\ plus *.wav gives \Windows\*.wav.
        /// </summary>
        private const string DeviceSystemRingToneFolder = @"\Windows\";
        /// <summary>
        /// Shared by the open-file dialogs (joined with ';') and by LoadRingToneList, which makes
        /// one wildcard path per entry.
        /// </summary>
        private static readonly string[] RingToneFilters = { "*.mp3", "*.wav", "*.wma", "*.mid", "*.amr" };

        // 正在下载网络铃声的客户端
        private WebClient mWebClient = null;

        // 状态标识码，保存当前模块所处的状态
        // 应用程序状态
        private enum DeviceState
        {
            Normal = 0,             // 正常，已连接
            Disconnect = 1,         // 没有设备
            Excute = 2,             // 执行命令
        }
        /// <summary>
        /// Starts as Disconnect until RingsForm_Load checks the connection. Normal is the only
        /// state in which phone commands are enabled.
        /// </summary>
        private DeviceState mDeviceState = DeviceState.Disconnect;

        // 在线铃声的地址
        private string NetRingUrl = "http://ring.example/download/common/7/";

        // 帮助方法
        private FileHelper mFileHelper = null;

        // 提示等待窗口
        private WaitForm mWaitForm = null;

        // 获得当前选中铃声类别的状态
        private CatalogState mCatalogState = CatalogState.System;
        /// <summary>
        /// The numbers must match the order in which RingsForm_Load adds the tree nodes, because
        /// the initial selection indexes Nodes by this value.
        /// </summary>
        private enum CatalogState
        {
            Website = 0,
            System = 1,
            User = 2,
        };

        // 电话和短信的状态
        private enum DeviceRingToneType
        {
            /// <summary>
            /// Cast by number to ToneType when a tone is set, so these values must keep the same
            /// numbers as the matching ToneType members.
            /// </summary>
            CallRing = 0,
            MessageTone = 1,
            PowerOn = 2,
            PowerOff = 3,
        };
        #endregion

        #region Controls
        private IContainer components;
        private NdSkinEngine ndSkinEngine;
        private NdButton btnExit;
        private NdButton btnAdd;
        private NdButton btnDelete;
        private NdButton btnRename;
        private NdButton btnExport;
        private NdButton btnMake;
        private WebBrowser WebBrowser;
        private NdPanel pnlNetRingTone;
        private Panel pnlNetProgress;
        private Label lblNet;
        private ProgressBar pbNetProgress;
        private TableLayoutPanel LayoutPanelContainer;
        private NdPanel pnlMain;
        private NdPanel pnlUserRingTone;
        private NdTreeView tvwRingTone;
        internal ListView lvwUserRingTone;
        private ColumnHeader colRingToneName;
        private NdPanel pnlUserRingToneToobar;
        private Label lblCallRingValue;
        private Label lblCallRingName;
        private NdButton btnSetCallRing;
        private NdPanel pnlSystemRingTone;
        internal ListView lvwSystemRingTone;
        private NdPanel pnlSystemRingToneToolbar;
        private NdButton btnBackup;
        private NdButton btnReplace;
        private Label lblMessageToneValue;
        private Label lblMessageToneName;
        private NdButton btnSetMessageTone;
        internal ImageList ImageList;
        private ColumnHeader colRingToneSize;
        private Label lblDescriptionInfo;
        private PictureBox pbRingTone;
        private NdButton btnSystemSetMessageTone;
        private NdButton btnSystemSetCallRing;
        #endregion

        #region Constructor
        /// <summary>
        /// A static constructor runs once per app domain, before the first instance is built or any
        /// static member is touched. PriviZo.Startup therefore always runs before any
        /// InitializeComponent call on this form.
        /// </summary>
        static RingsForm()
        {
            PriviZo.Startup();
        }

        public RingsForm()
        {
            InitializeComponent();
        }
        #endregion
        #region NDWindow
        private void lvwSystemRingTone_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every selection change, including the brief deselection between two picks, refreshes
            // the description, picture and system toolbar.
            UpdateSystemRingTonePanelInfo();
        }
        #endregion
        #region 默认铃声选择模块
        private void lvwUserRingTone_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double-click reuses the button path, so it also does nothing without a selection
            // or while the phone is not in Normal state.
            btnSetCallRing_Click(sender, e);
        }

        private void btnSetCallRing_Click(object sender, EventArgs e)
        {
            SetRingTone(lvwUserRingTone, DeviceRingToneType.CallRing);
        }

        private void btnSetMessageTone_Click(object sender, EventArgs e)
        {
            SetRingTone(lvwUserRingTone, DeviceRingToneType.MessageTone);
        }

        private void btnSystemSetCallRing_Click(object sender, EventArgs e)
        {
            SetRingTone(lvwSystemRingTone, DeviceRingToneType.CallRing);
        }

        private void btnSystemSetMessageTone_Click(object sender, EventArgs e)
        {
            SetRingTone(lvwSystemRingTone, DeviceRingToneType.MessageTone);
        }

        /// <summary>
        /// Makes the selected tone of list the phone's tone of the given type and shows the new values.
        /// </summary>
        private void SetRingTone(ListView list, DeviceRingToneType type)
        {
            // Only the first selected item is used when several are selected. Nothing is sent
            // unless the phone is in Normal state.
            if (list.SelectedItems.Count == 0 || mDeviceState != DeviceState.Normal)
            {
                return;
            }
            FileItem item = (FileItem)list.SelectedItems[0].Tag;
            // The type is cast by number, e.g. CallRing (0) becomes the ToneType with value 0. The
            // labels are read back from the phone whether or not the call succeeded.
            if (!PhoneSetting.SetTone((ToneType)type, item.FileFullPath))
            {
                ShowMessage("设置铃声失败。", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            UpdateRingToneValue();
        }

        /// <summary>
        /// Shows the phone's current call ring and message tone (their file names).
        /// </summary>
        private void UpdateRingToneValue()
        {
            // With no device the empty dictionary makes both labels show "无" rather than keeping
            // stale names.
            Dictionary<string, string> values = mDeviceState == DeviceState.Disconnect ? new Dictionary<string, string>() : PhoneSetting.Read();
            Label[] labels = { lblCallRingValue, lblMessageToneValue };
            for (int i = 0; i < labels.Length; i++)
            {
                string value;
                // The dictionary key is the name of ToneType value i. The label array order must
                // therefore follow ToneType 0 and 1, which pair with the call ring and message
                // tone labels.
                values.TryGetValue(((ToneType)i).ToString(), out value);
                // Only the text after the last backslash is shown, e.g. \Disk\UserRing\a.mp3 shows
                // a.mp3. A value without a backslash gives LastIndexOf -1, so Substring(0) shows
                // it whole.
                labels[i].Text = string.IsNullOrEmpty(value) ? "无" : value.Substring(value.LastIndexOf('\\') + 1);
            }
        }
        #endregion

        #region 用户铃声
        private void btnAdd_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Multiselect = true;
                // Builds "铃声文件|*.mp3;*.wav;*.wma;*.mid;*.amr|所有文件(*.*)|*.*", so the first filter
                // entry lists every supported extension.
                dialog.Filter = "铃声文件|" + string.Join(";", RingToneFilters) + "|所有文件(*.*)|*.*";
                dialog.InitialDirectory = mLocalUserRingToneFolder;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    AddUserRingTones(dialog.FileNames);
                }
            }
        }

        /// <summary>
        /// Copies PC files into the phone's user ring folder and shows the user tones again.
        /// </summary>
        private void AddUserRingTones(string[] files)
        {
            RunWait("正在添加铃声，请稍候...", delegate
            {
                // The user ring folder is created on demand before copying, since a new phone may
                // not have it.
                if (!DeviceDirectory.Exists(DeviceUserRingToneFolder))
                {
                    DeviceDirectory.Create(DeviceUserRingToneFolder);
                }
                List<CopyStruct> list = new List<CopyStruct>();
                foreach (string file in files)
                {
                    // The destination keeps only the source file name, so two picked files with
                    // the same name in different PC folders map to the same device path.
                    list.Add(new CopyStruct(file, DeviceUserRingToneFolder + Path.GetFileName(file)));
                }
                // The returned list is compared with the number of requested copies. Any shortfall
                // counts as a partial failure and gets one message for the whole batch.
                if (mFileHelper.CopyToDevice(list).Count < list.Count)
                {
                    ShowMessage("部分铃声添加失败。", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            });
            // Reloads after RunWait has returned, so the refreshed list reflects whatever copies
            // succeeded.
            LoadRingToneList(CatalogState.User);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // The confirmation is only asked when something is selected. Cancel or closing the box
            // leaves everything untouched.
            if (lvwUserRingTone.SelectedItems.Count == 0
                || ShowMessage(string.Format("确定要删除选中的 {0} 个铃声吗？", lvwUserRingTone.SelectedItems.Count), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            // Paths are taken from the items' FileItem tags before the job runs, because RunWait
            // disables the list while it works.
            StringCollection paths = new StringCollection();
            foreach (ListViewItem item in lvwUserRingTone.SelectedItems)
            {
                paths.Add(((FileItem)item.Tag).FileFullPath);
            }
            RunWait("正在删除铃声，请稍候...", delegate
            {
                // Unlike CopyToDevice, Delete's result is treated as the failures: any entry at
                // all triggers the error message.
                if (FileHelper.Delete(paths).Count > 0)
                {
                    ShowMessage("部分铃声删除失败。", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            });
            LoadRingToneList(CatalogState.User);
        }

        private void btnRename_Click(object sender, EventArgs e)
        {
            if (lvwUserRingTone.SelectedItems.Count == 1)
            {
                // LabelEdit is switched on only for this one edit and is turned off again in
                // AfterLabelEdit, so a plain click on an item never starts renaming.
                lvwUserRingTone.LabelEdit = true;
                lvwUserRingTone.SelectedItems[0].BeginEdit();
            }
        }

        /// <summary>
        /// Renames the tone on the phone; a name another user tone has is refused.
        /// </summary>
        private void lvwUserRingTone_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            lvwUserRingTone.LabelEdit = false;
            FileItem item = (FileItem)lvwUserRingTone.Items[e.Item].Tag;
            // The edit is always cancelled, so the list keeps its old text. A successful rename
            // shows up only through the reload below.
            e.CancelEdit = true;
            // An empty label (also given when the user aborts the edit) or an unchanged name sends
            // nothing to the phone. This check is case-sensitive, so a change of letter case alone
            // goes on.
            if (string.IsNullOrEmpty(e.Label) || e.Label == item.FileName)
            {
                return;
            }
            foreach (ListViewItem other in lvwUserRingTone.Items)
            {
                // The duplicate check ignores case and skips the edited item itself. For example,
                // renaming to "Ring.MP3" is refused when "ring.mp3" already exists.
                if (other.Index != e.Item && string.Equals(other.Text, e.Label, StringComparison.OrdinalIgnoreCase))
                {
                    ShowMessage("已存在同名的铃声，请换一个名称。", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            if (!FileDevice.Rename(item.FileFullPath, e.Label))
            {
                ShowMessage("重命名失败。", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // BeginInvoke runs the reload after this handler returns, rather than clearing the
            // list's items from inside its own edit event.
            BeginInvoke(new MethodInvoker(delegate { LoadRingToneList(CatalogState.User); }));
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            ExportRingTones(lvwUserRingTone, mLocalUserRingToneFolder);
        }
        #endregion

        #region 系统铃声
        /// <summary>
        /// Shows the selected system tone and enables the system toolbar; with nothing selected
        /// (also between a deselection and the next selection) it clears both.
        /// </summary>
        private void UpdateSystemRingTonePanelInfo()
        {
            // Selection alone is not enough: when the phone is not Normal the toolbar is disabled
            // and the panel is cleared as if nothing were selected.
            bool selected = lvwSystemRingTone.SelectedItems.Count > 0 && mDeviceState == DeviceState.Normal;
            btnBackup.Enabled = btnReplace.Enabled = btnSystemSetCallRing.Enabled = btnSystemSetMessageTone.Enabled = selected;
            if (!selected)
            {
                lblDescriptionInfo.Text = "请选择一个系统铃声。";
                pbRingTone.Image = null;
                return;
            }
            FileItem item = (FileItem)lvwSystemRingTone.SelectedItems[0].Tag;
            // FormatSize renders the size, e.g. 204800 bytes shows as "200 KB".
            lblDescriptionInfo.Text = string.Format("名称：{0}\r\n大小：{1}\r\n修改时间：{2}", item.FileName, FormatSize(item.FileSize), item.LastWriteTime);
            // Index 0 is the note icon drawn in RingsForm_Load, the only image the list holds.
            pbRingTone.Image = ImageList.Images[0];
        }

        private void btnBackup_Click(object sender, EventArgs e)
        {
            ExportRingTones(lvwSystemRingTone, mLocalSystemRingToneFolder);
        }

        private void btnReplace_Click(object sender, EventArgs e)
        {
            // A replacement needs a selected target. Without one the dialog is not even opened.
            if (lvwSystemRingTone.SelectedItems.Count == 0)
            {
                return;
            }
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "铃声文件|" + string.Join(";", RingToneFilters) + "|所有文件(*.*)|*.*";
                dialog.InitialDirectory = mLocalSystemRingToneFolder;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    ReplaceSystemRingTone(dialog.FileName);
                }
            }
        }

        /// <summary>
        /// Writes the PC file over the selected system tone on the phone.
        /// </summary>
        private void ReplaceSystemRingTone(string file)
        {
            // The target path is read before RunWait, which disables the list while the copy runs.
            string devicePath = ((FileItem)lvwSystemRingTone.SelectedItems[0].Tag).FileFullPath;
            bool done = false;
            // The lambda writes the captured local, so the result is available after RunWait
            // returns even though the job itself shows no message.
            RunWait("正在替换铃声，请稍候...", delegate { done = mFileHelper.CopyToDevice(file, devicePath); });
            if (!done)
            {
                ShowMessage("替换铃声失败。", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // The list is reloaded on success and failure alike, so sizes and times match the
            // phone afterwards.
            LoadRingToneList(CatalogState.System);
        }
        #endregion

        #region 网络铃声
        /// <summary>
        /// A link of the ringtone site that carries IdentifyDownload is a tone: it is downloaded
        /// here (progress in pbNetProgress) instead of in the browser.
        /// </summary>
        private void WebBrowser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            // Ordinary navigation passes through untouched. Only URLs containing the download
            // marker are handled here.
            if (e.Url == null || e.Url.ToString().IndexOf(IdentifyDownload, StringComparison.OrdinalIgnoreCase) < 0)
            {
                return;
            }
            // Navigation is cancelled before the busy and connection checks, so the browser never
            // opens a download link, even when this handler drops it.
            e.Cancel = true;
            // A non-null mWebClient means a download is still running. Further download clicks are
            // ignored until it completes.
            if (mWebClient != null)
            {
                return;
            }
            if (mDeviceState == DeviceState.Disconnect)
            {
                ShowMessage("手机未连接，无法下载铃声。", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // A fresh GUID in "N" form (32 hex digits) gives each download its own temp file name,
            // so repeated downloads never collide.
            string local = Path.Combine(M8Computer.ComputerFolder.Temp, "Ring_" + Guid.NewGuid().ToString("N"));
            pbNetProgress.Value = 0;
            pnlNetProgress.Visible = true;
            mWebClient = new WebClient();
            // The completion handler resets this to 0 through the panel being hidden and the next
            // start setting Value = 0.
            mWebClient.DownloadProgressChanged += delegate (object s, DownloadProgressChangedEventArgs a) { pbNetProgress.Value = a.ProgressPercentage; };
            mWebClient.DownloadFileCompleted += new AsyncCompletedEventHandler(WebClient_DownloadFileCompleted);
            // The URL and temp path travel as UserState, so the completion handler needs no other
            // field to find them.
            mWebClient.DownloadFileAsync(e.Url, local, new KeyValuePair<Uri, string>(e.Url, local));
        }

        /// <summary>
        /// The downloaded tone goes to the user tones under its own name; the prefix of the name
        /// tells its kind: 信息_ a message tone, 闹铃_ an alarm, any other a call ring.
        /// </summary>
        private void WebClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            WebClient client = (WebClient)sender;
            KeyValuePair<Uri, string> download = (KeyValuePair<Uri, string>)e.UserState;
            // Cleared first, so a new download may start even if the steps below fail. The finally
            // block still owns this client.
            mWebClient = null;
            pnlNetProgress.Visible = false;
            try
            {
                // FormClosing cancels a running download, so a cancelled completion is expected.
                // It skips all phone work but still deletes the temp file in finally.
                if (e.Cancelled || IsDisposed)
                {
                    return;
                }
                if (e.Error != null)
                {
                    ShowMessage("铃声下载失败：" + e.Error.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                string name = client.ResponseHeaders == null ? null : client.ResponseHeaders["Content-Disposition"];
                // The name after "filename=" is taken from the header. The offset 9 is the length
                // of "filename=", and spaces, quotes and semicolons are trimmed.
                int i = name == null ? -1 : name.IndexOf("filename=", StringComparison.OrdinalIgnoreCase);
                // For example, attachment; filename="a.mp3" yields a.mp3. Without the header the
                // last URL segment is used instead.
                name = i < 0 ? download.Key.Segments[download.Key.Segments.Length - 1] : name.Substring(i + 9).Trim(' ', '"', ';');
                // Percent-escapes are decoded, so a name such as %E4%BF%A1... becomes readable
                // text before the prefix checks below.
                name = Uri.UnescapeDataString(name);
                string devicePath = DeviceUserRingToneFolder + name;
                if (!DeviceDirectory.Exists(DeviceUserRingToneFolder))
                {
                    DeviceDirectory.Create(DeviceUserRingToneFolder);
                }
                // The temp file is copied under the decoded name into the user folder. A failure
                // stops here without offering to set a tone.
                if (!mFileHelper.CopyToDevice(download.Value, devicePath))
                {
                    ShowMessage("下载的铃声保存到手机失败。", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // The user list is refreshed before the question, so the new tone is already
                // visible when the user decides.
                LoadRingToneList(CatalogState.User);
                if (name.StartsWith(IdentifyClock))
                {
                    return;
                }
                // Any name without the message prefix is offered as a call ring.
                DeviceRingToneType type = name.StartsWith(IdentifyMessage) ? DeviceRingToneType.MessageTone : DeviceRingToneType.CallRing;
                if (ShowMessage(string.Format("铃声“{0}”已下载到手机，是否设为{1}？", name, type == DeviceRingToneType.MessageTone ? "短信铃声" : "来电铃声"),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    PhoneSetting.SetTone((ToneType)type, devicePath);
                    UpdateRingToneValue();
                }
            }
            finally
            {
                // Runs on every path, including cancellation, errors and early returns, so no temp
                // file or client outlives the download.
                File.Delete(download.Value);
                client.Dispose();
            }
        }
        #endregion

        #region 窗体控制事件
        private void RingsForm_Load(object sender, EventArgs e)
        {
            mFileHelper = new FileHelper();
            mLocalUserRingToneFolder = Path.Combine(Application.StartupPath, "Rings", "User");
            mLocalSystemRingToneFolder = Path.Combine(Application.StartupPath, "Rings", "System");
            // Draws a 16x16 note glyph (an oval head, a stem and a flag) as the single image for
            // both tone lists.
            Bitmap icon = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(icon))
            {
                g.FillEllipse(Brushes.SteelBlue, 2, 9, 7, 6);
                g.FillRectangle(Brushes.SteelBlue, 7, 1, 2, 11);
                g.FillRectangle(Brushes.SteelBlue, 7, 1, 7, 2);
            }
            ImageList.Images.Add(icon);
            // The nodes are added in CatalogState order (Website, System, User), which the Nodes
            // index below relies on.
            tvwRingTone.Nodes.Add(new TreeNode("在线铃声") { Tag = CatalogState.Website });
            tvwRingTone.Nodes.Add(new TreeNode("系统铃声") { Tag = CatalogState.System });
            tvwRingTone.Nodes.Add(new TreeNode("我的铃声") { Tag = CatalogState.User });
            SocketMessage.Instance.AgentConnect += new SocketMessage.AgentConnectDelegate(Device_AgentConnect);
            Device.Instance.Disconnect += new InactiveHandler(Device_Disconnect);
            // If the device is not already connected, one direct connect attempt decides the
            // starting state. SelectedNode is still null here, so SetDeviceState does not load a
            // list yet.
            SetDeviceState(Device.Instance.IsConnected || SocketAgent.Instance.Connect() ? DeviceState.Normal : DeviceState.Disconnect);
            // Selecting the node raises AfterSelect, which shows the default System catalogue and
            // loads it.
            tvwRingTone.SelectedNode = tvwRingTone.Nodes[(int)mCatalogState];
        }

        private void RingsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (mWebClient != null)
            {
                // The cancellation completes through WebClient_DownloadFileCompleted, which then
                // only cleans up.
                mWebClient.CancelAsync();
            }
            // Removing with a new delegate works because delegates with the same target and method
            // compare equal.
            SocketMessage.Instance.AgentConnect -= new SocketMessage.AgentConnectDelegate(Device_AgentConnect);
            Device.Instance.Disconnect -= new InactiveHandler(Device_Disconnect);
        }

        /// <summary>
        /// The tree's node shows its catalogue: the site in the browser, or the phone's system or user tones.
        /// </summary>
        private void tvwRingTone_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Exactly one panel is shown, the one whose catalogue matches the node's tag.
            mCatalogState = (CatalogState)e.Node.Tag;
            pnlNetRingTone.Visible = mCatalogState == CatalogState.Website;
            pnlSystemRingTone.Visible = mCatalogState == CatalogState.System;
            pnlUserRingTone.Visible = mCatalogState == CatalogState.User;
            if (mCatalogState == CatalogState.Website)
            {
                // The site is navigated on every selection of its node, so returning to it reloads
                // the start page.
                WebBrowser.Navigate(NetRingUrl);
            }
            else
            {
                LoadRingToneList(mCatalogState);
            }
        }

        /// <summary>
        /// Reads the catalogue's tones from the phone into its list.
        /// </summary>
        private void LoadRingToneList(CatalogState state)
        {
            ListView list = state == CatalogState.User ? lvwUserRingTone : lvwSystemRingTone;
            // The list is cleared first, so when the phone is not Normal it stays empty rather
            // than showing the previous device's tones.
            list.Items.Clear();
            if (mDeviceState == DeviceState.Normal)
            {
                StringCollection paths = new StringCollection();
                foreach (string filter in RingToneFilters)
                {
                    // One wildcard path per extension, e.g. \Disk\UserRing\*.mp3 through
                    // \Disk\UserRing\*.amr.
                    paths.Add((state == CatalogState.User ? DeviceUserRingToneFolder : DeviceSystemRingToneFolder) + filter);
                }
                RunWait("正在读取手机铃声，请稍候...", delegate
                {
                    foreach (FileItem item in FileHelper.GetFiles(paths))
                    {
                        // Image index 0 is the note icon. The FileItem goes into Tag, which every
                        // later command reads for its path.
                        ListViewItem lvi = new ListViewItem(item.FileName, 0);
                        lvi.SubItems.Add(FormatSize(item.FileSize));
                        lvi.Tag = item;
                        list.Items.Add(lvi);
                    }
                });
            }
            if (state == CatalogState.System)
            {
                // Clearing the list removed any selection, so the system panel and toolbar are
                // refreshed to match.
                UpdateSystemRingTonePanelInfo();
            }
        }

        private void btnMake_Click(object sender, EventArgs e)
        {
            using (RingtoneMakerForm maker = new RingtoneMakerForm())
            {
                // A maker result is only added while the phone is Normal. Otherwise the made file
                // is left on the PC.
                if (maker.ShowDialog(this) == DialogResult.OK && mDeviceState == DeviceState.Normal)
                {
                    AddUserRingTones(new string[] { maker.RingtoneFile });
                }
            }
        }

        /// <summary>
        /// Copies the selected tones of list into a PC folder the user picks.
        /// </summary>
        private void ExportRingTones(ListView list, string localFolder)
        {
            if (list.SelectedItems.Count == 0)
            {
                return;
            }
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.Description = "选择保存铃声的文件夹";
                // The dialog starts in the matching local Rings folder, but any chosen folder is
                // used.
                dialog.SelectedPath = localFolder;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    ExportRingTonesTo(list, dialog.SelectedPath);
                }
            }
        }

        private void ExportRingTonesTo(ListView list, string localFolder)
        {
            List<CopyStruct> copies = new List<CopyStruct>();
            foreach (ListViewItem item in list.SelectedItems)
            {
                FileItem file = (FileItem)item.Tag;
                // Each tone is saved under its device file name in the chosen folder.
                copies.Add(new CopyStruct(file.FileFullPath, Path.Combine(localFolder, file.FileName)));
            }
            RunWait("正在导出铃声，请稍候...", delegate
            {
                // Like the add path, the returned list is compared with the number of requested
                // copies to detect a partial failure.
                if (mFileHelper.CopyFromDevice(copies).Count < copies.Count)
                {
                    ShowMessage("部分铃声导出失败。", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            });
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region 设备状态
        private void Device_AgentConnect(object sender, DeviceArgs e)
        {
            // BeginInvoke needs a window handle. Events arriving before it exists or after it is
            // destroyed are dropped.
            if (IsHandleCreated)
                BeginInvoke(new MethodInvoker(delegate
                {
                    // Only a Disconnect state is upgraded, so a connect event during a running job
                    // does not interrupt Excute.
                    if (mDeviceState == DeviceState.Disconnect)
                        SetDeviceState(DeviceState.Normal);
                }));
        }

        private void Device_Disconnect()
        {
            if (IsHandleCreated)
                BeginInvoke(new MethodInvoker(delegate { SetDeviceState(DeviceState.Disconnect); }));
        }

        /// <summary>
        /// Normal enables the phone's commands and reads the current catalogue and tones again;
        /// Disconnect and Excute turn the commands off.
        /// </summary>
        private void SetDeviceState(DeviceState state)
        {
            mDeviceState = state;
            EnableCommands(state == DeviceState.Normal);
            // Excute returns early because RunWait sets it while LoadRingToneList may itself be
            // the caller. Reloading here would start RunWait again.
            if (state == DeviceState.Excute)
            {
                return;
            }
            UpdateRingToneValue();
            // The site has no phone list, and before the tree has a selection there is no
            // catalogue to load.
            if (mCatalogState != CatalogState.Website && tvwRingTone.SelectedNode != null)
            {
                LoadRingToneList(mCatalogState);
            }
            UpdateSystemRingTonePanelInfo();
        }

        /// <summary>
        /// Runs a job against the phone with the wait window shown and the commands off.
        /// </summary>
        private void RunWait(string message, MethodInvoker job)
        {
            mWaitForm = new WaitForm(message);
            mWaitForm.Show(this);
            // Disables the commands for the job's duration without triggering a reload.
            SetDeviceState(DeviceState.Excute);
            try
            {
                job();
            }
            finally
            {
                mWaitForm.Close();
                mWaitForm = null;
                // The state is set directly instead of through SetDeviceState, whose Normal branch
                // would reload the list and call RunWait again.
                mDeviceState = DeviceState.Normal;
                EnableCommands(true);
            }
        }

        private void EnableCommands(bool enabled)
        {
            // Only the user-tone commands and both lists are toggled here. The system toolbar
            // follows UpdateSystemRingTonePanelInfo instead.
            foreach (Control c in new Control[] { btnAdd, btnDelete, btnRename, btnExport, btnSetCallRing, btnSetMessageTone, lvwUserRingTone, lvwSystemRingTone })
                c.Enabled = enabled;
        }

        private DialogResult ShowMessage(string text, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // Every message uses the same caption and defaults to the first button, e.g. OK or
            // Yes.
            using (NdMessageBox box = new NdMessageBox(text, "铃声管理", buttons, icon, MessageBoxDefaultButton.Button1))
                return box.ShowDialog(this);
        }

        private static string FormatSize(long size)
        {
            // Under 1024 shows bytes, under 1 MiB shows KB with up to one decimal, otherwise MB
            // with up to two. For example, 500 gives "500 B", 1536 gives "1.5 KB" and 3145728
            // gives "3 MB".
            return size < 1024 ? size + " B" : size < 1024 * 1024 ? (size / 1024.0).ToString("0.#") + " KB" : (size / 1048576.0).ToString("0.##") + " MB";
        }
        #endregion
    }
}
