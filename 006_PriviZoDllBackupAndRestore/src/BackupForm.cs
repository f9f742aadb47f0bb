/*
 * Builds a zip backup of the phone data the user picks. The kinds a backup can hold start in the
 * left list, each tagged with the archive entry it writes. The arrow buttons move items between
 * that list and the right one, and only items in the right list are backed up. Backup gathers each
 * chosen kind in a fresh temporary folder: records go into XML files and phone folders are copied
 * as they are. It then adds the memo text and a Setting.xml table of ring and wallpaper settings,
 * zips the folder and deletes it. The entry names and setting types are the same strings
 * RestoreForm reads back, and the phone folder paths are taken from RestoreForm.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using M8Device;
using M8Device.Generic;
using M8Device.Phone;
using M8Device.PocketOutlook;
using M8Device.SMS;
using M8Device.SysConfig;
using M8Common.Forms;
using DalneVik.Engine;
using DalneVik.PelriRix;

namespace PriviZo.Dll.BackupAndRestore
{
    /// <summary>
    /// 备份功能窗体
    /// </summary>
    public partial class BackupForm : QuariNexForm
    {

        #region 备份文件名称列表定义

        /// <summary>
        /// Entry names relative to the archive root; RestoreForm holds the same strings and finds
        /// each kind by them, so a change here has to be made there as well.
        /// </summary>
        private const string smsFileName = "SmsTable.xml";//文件名称：短信表
        private const string callFileName = "callTable.xml";//文件名称：通话记录表
        private const string contactFileName = "ContactTable.xml";//文件名称：联系人表
        private const string ringFileName = "Ring"; //文件名称： 铃声文件夹
        private const string wallPaperFileName = "WallPaper";//文件名称： 壁纸文件夹
        private const string bookFileName = "Book";//文件名称： 电子书文件夹
        private const string themeFileName = "Theme";//文件名称： 主题文件夹
        private const string appointmentFileName = "Appointment.xml";// ：// 文件名称： 日历（日程）
        private const string MemoFileName = "Memo.txt";// ：// 文件名称： 备忘
        private const string settingFileName = "Setting.xml";//文件名称：// 设置文件
        private const string destopItemsSettingName = "DestopItemsSetting.xml";//文件名称： 桌面项
       private const string otherFilesFileName = "Other";    //文件名称：其他目录

        #endregion

        #region cmSetting定义

        /// <summary>
        /// Values of the Type column in Setting.xml: the kind's own type when the file lies in that
        /// kind's phone folder, otherFiles when it was copied to Other/; the keys name phone
        /// settings and also form the file name under Other/.
        /// </summary>
        private const string cmSettingTypeOtherFiles = "otherFiles";//其他文件夹配置标识
        private const string cmSettingTypeRingtone = "ringTong";//铃声文件夹配置标识
        private const string cmSettingTypeWallpaper = "wallpaper";//壁纸文件夹配置表示  
        private const string cmSettingDestopPaperKey = "DestopPaper";//CM桌面壁纸KEY 
        private const string cmSettingStandbyPaperKey = "StandbyPaper";//CM待机壁纸KEY 
        private const string cmSettingCallPaperKey = "CallPaper";//CM来电壁纸KEY
        private const string cmSettingCallRingKey = "CallRing";//CM本地铃声
        private const string cmSettingMessageToneKey = "MessageTone";//CM铃声提示音KEY

        #endregion

        #region 界面GUI

        private NdSkinEngine ndSkinEngine1;// 界面样式模板
        private NdButton btnClose;// 界面功能布局：“关闭”按钮
        private NdButton btnSupportReSelect;// 界面功能布局：“重置”按钮
        private NdButton btnSupportSelectNone;// 界面功能布局：“清空”按钮
        private NdButton btnSupportSelectAll;// 界面功能布局：“全选”按钮
        private NdButton btnBackup;//界面功能布局：“备份”按钮
        private NdPanel pnlMain;// 界面功能布局：主面板
        private NdPanel pnlSupport;// 界面功能布局：左侧面板
        private Label lblSupport;// 界面功能布局：左侧标题
        private ListView lvwSupport;// 界面功能布局： 备份类型列表（监督管理模式）
        private NdPanel pnlSupportSelect;// 界面功能布局：左侧下部功能面板
        private NdPanel pnlBack;// 界面功能布局：中间面板
        private ListView lvwBack;// 界面功能布局： 准备备份项（监督管理模式）
        private NdPanel pnlBackSelect;// 界面功能布局：中间下部功能面板
        private Label lblBack;// 界面功能布局：中间标题
        private NdButton btnLeftToRight;//界面功能布局：备份项到准备备份项右移按钮
        private NdButton btnRightToLeft;//界面功能布局：准备备份项到备份项左移按钮
        private Label lblMenu;// 界面功能布局：备忘标题
        private NdTextBox txtMenu;//界面功能布局： 备忘输入框
        private NdButton btnBackReSelect;//界面功能布局：右侧重置按钮
        private NdButton btnBackSelectNone;//界面功能布局：右侧清空按钮
        private NdButton btnBackSelectAll;//界面功能布局：右侧全选按钮
        private ImageList imageList1;//界面功能布局：图标组（含主面板上导航的、备份类型列表、准备备份项列表中 联系人、短信、通话记录、日程、备忘、铃声、壁纸、主题、书、其他内容）
        private ColumnHeader colBackItems;// 界面功能布局：右侧主题（准备备份项）
        private ColumnHeader colSupportItems;// 界面功能布局：左侧主题（监督管理模式）
        #endregion

        /// <summary>
        /// Set while Backup runs; a second Backup call in that time returns false at once without
        /// touching anything.
        /// </summary>
        private bool isBackup = false;  // 备份状态

        /// <summary>
        /// Copies between the phone and this computer; AddSettings uses the bool result of
        /// CopyFromDevice to decide whether a setting row is written.
        /// </summary>
        private FileHelper file = new FileHelper(); //外部文件操作对象

        /// <summary>
        /// Exists only while Backup runs: created and shown at its start, closed and set back to
        /// null in its finally block.
        /// </summary>
        private ProgressForm m_progressForm = null;

        private IContainer components = null;
        

        #region BackupForm()
        public BackupForm()
        {
            InitializeComponent();

        }
        #endregion


        #region 备份项目的选择

        /// <summary>
        /// The kinds that can be backed up: text, icon key and the archive entry each one writes.
        /// </summary>
        private void BackupForm_Load(object sender, EventArgs e)
        {
            // Each row holds the display text, an image key and the entry name stored in Tag;
            // Backup switches on that Tag, so it must equal one of the file name constants. Memo
            // and settings have no row because every backup writes them.
            string[,] kinds = {
                { "联系人", "Contact", contactFileName }, { "短信", "SMS", smsFileName },
                { "通话记录", "CallLog", callFileName }, { "日程", "Calendar", appointmentFileName },
                { "铃声", "Ring", ringFileName }, { "壁纸", "WallPaper", wallPaperFileName },
                { "电子书", "Book", bookFileName }, { "主题", "Theme", themeFileName } };
            for (int i = 0; i < kinds.GetLength(0); i++)
            {
                // The second argument is an image key, so the icon is looked up by that name in
                // the list's image list.
                ListViewItem item = new ListViewItem(kinds[i, 0], kinds[i, 1]);
                item.Tag = kinds[i, 2];
                lvwSupport.Items.Add(item);
            }
        }

        private void btnLeftToRight_Click(object sender, EventArgs e)
        {
            MoveSelected(lvwSupport, lvwBack);
        }

        private void btnRightToLeft_Click(object sender, EventArgs e)
        {
            MoveSelected(lvwBack, lvwSupport);
        }

        private static void MoveSelected(ListView from, ListView to)
        {
            // The selection is copied to an array first: removing an item from Items also drops it
            // from SelectedItems, which would change the collection while the loop walks it.
            ListViewItem[] items = new ListViewItem[from.SelectedItems.Count];
            from.SelectedItems.CopyTo(items, 0);
            foreach (ListViewItem item in items)
            {
                // Removed before it is added, because a ListViewItem can belong to only one
                // ListView at a time.
                from.Items.Remove(item);
                to.Items.Add(item);
            }
        }

        /// <summary>
        /// The select buttons sit in the panel under their list.
        /// </summary>
        private ListView ListOf(object button)
        {
            // Any button whose parent is not pnlSupportSelect acts on lvwBack; this lets one set
            // of handlers serve the select buttons under both lists.
            return ((Control)button).Parent == pnlSupportSelect ? lvwSupport : lvwBack;
        }

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in ListOf(sender).Items)
                item.Selected = true;
        }

        private void btnSelectNone_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in ListOf(sender).Items)
                item.Selected = false;
        }

        private void btnReSelect_Click(object sender, EventArgs e)
        {
            // Inverts the selection: of three items with only the first selected, the other two
            // end up selected.
            foreach (ListViewItem item in ListOf(sender).Items)
                item.Selected = !item.Selected;
        }

        #endregion

        #region 备份

        private void btnBackup_Click(object sender, EventArgs e)
        {
            if (lvwBack.Items.Count == 0)
            {
                new NdMessageBox("请选择要备份的项目！", "备份", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1).ShowDialog(this);
                return;
            }
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "备份文件(*.zip)|*.zip";
                // The proposed name carries the current time to the minute (12 digits), so two
                // backups started within one minute get the same proposed name.
                dialog.FileName = "M8Backup_" + DateTime.Now.ToString("yyyyMMddHHmm") + ".zip";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    Backup(dialog.FileName);
                }
            }
        }

        /// <summary>
        /// Writes the chosen kinds, Memo.txt and Setting.xml into the archive fileName: the kinds
        /// are gathered in a temporary folder of this backup, then zipped with the folder's layout.
        /// </summary>
        private bool Backup(string fileName)
        {
            if (isBackup)
            {
                return false;
            }
            isBackup = true;
            // A new GUID in N format (32 hex digits, no hyphens) gives each run its own folder, so
            // files left by another backup do not mix into this archive.
            string folder = Path.Combine(M8Computer.ComputerFolder.Temp, "Backup_" + Guid.NewGuid().ToString("N"));
            m_progressForm = new ProgressForm("备份");
            m_progressForm.Show(this);
            try
            {
                Directory.CreateDirectory(folder);
                DataTable setting = new DataTable("Setting");
                setting.Columns.Add("Type");
                setting.Columns.Add("Key");
                setting.Columns.Add("Value");
                int step = 0;
                foreach (ListViewItem item in lvwBack.Items)
                {
                    // Progress splits the run into item count + 1 shares, the last one for
                    // zipping: with 3 items the steps show 0, 25 and 50, and compression starts at
                    // 300 / 4 = 75. Integer division truncates.
                    m_progressForm.SetProgress(step++ * 100 / (lvwBack.Items.Count + 1), "正在备份" + item.Text + "...");
                    // Tag holds the entry name set in BackupForm_Load; a Tag matching no case
                    // writes nothing for that item.
                    string name = (string)item.Tag;
                    string path = Path.Combine(folder, name);
                    switch (name)
                    {
                        // Each record kind is refreshed from the phone before being written, so
                        // the XML holds the phone's current data rather than an earlier read.
                        case contactFileName:
                            ContactCollection.Instance.Refresh();
                            ContactCollection.Instance.WriteXml(path);
                            break;
                        case smsFileName:
                            AlvaLorSmsCollection.Instance.Refresh();
                            AlvaLorSmsCollection.Instance.WriteXml(path);
                            break;
                        case callFileName:
                            AlvaLorCallCollection.Instance.Refresh();
                            AlvaLorCallCollection.Instance.WriteXml(path);
                            break;
                        case appointmentFileName:
                            AlvaLorAppointmentCollection.Instance.Refresh();
                            AlvaLorAppointmentCollection.Instance.WriteXml(path);
                            break;
                        case ringFileName:
                            CopyFolderFromPhone(RestoreForm.ringOfPhone, path);
                            // Ring and wallpaper also record the phone settings that point at
                            // their files, so the restore side can set them again.
                            AddSettings(setting, folder, cmSettingTypeRingtone, RestoreForm.ringOfPhone, cmSettingCallRingKey, cmSettingMessageToneKey);
                            break;
                        case wallPaperFileName:
                            CopyFolderFromPhone(RestoreForm.wallOfPhone, path);
                            AddSettings(setting, folder, cmSettingTypeWallpaper, RestoreForm.wallOfPhone, cmSettingDestopPaperKey, cmSettingStandbyPaperKey, cmSettingCallPaperKey);
                            break;
                        case bookFileName:
                            CopyFolderFromPhone(RestoreForm.bookOfPhone, path);
                            break;
                        case themeFileName:
                            CopyFolderFromPhone(RestoreForm.themeOfPhone, path);
                            break;
                    }
                }
                // Memo.txt and Setting.xml are written on every backup, even with an empty memo or
                // no setting rows; RestoreForm rejects an archive without Setting.xml.
                File.WriteAllText(Path.Combine(folder, MemoFileName), txtMenu.Text);
                // The schema is written with the data, so RestoreForm, reading into a new
                // DataTable, gets the Type, Key and Value columns back.
                setting.WriteXml(Path.Combine(folder, settingFileName), XmlWriteMode.WriteSchema);
                m_progressForm.SetProgress(step * 100 / (lvwBack.Items.Count + 1), "正在压缩...");
                FastZip zip = new FastZip();
                // Kind folders that stayed empty are still stored as entries in the archive.
                zip.CreateEmptyDirectories = true;
                // Recurse is true, so the kind folders and Other/ go in with their contents; the
                // null filter takes every file. Archive paths are relative to the temporary
                // folder.
                zip.CreateZip(fileName, folder, true, null);
                m_progressForm.SetProgress(100, "备份完成");
                return true;
            }
            finally
            {
                // Runs after success and after an exception alike: removes the temporary folder,
                // closes the progress window and clears isBackup so another backup can start.
                // Exceptions are not caught here and reach the caller.
                Directory.Delete(folder, true);
                m_progressForm.Close();
                m_progressForm = null;
                isBackup = false;
            }
        }

        private void CopyFolderFromPhone(string folderOfPhone, string path)
        {
            // The local folder is created even when the phone has no such folder, so the archive
            // still holds the kind's folder, empty.
            Directory.CreateDirectory(path);
            if (DeviceDirectory.Exists(folderOfPhone))
            {
                file.CopyFromDevice(folderOfPhone, path);
            }
        }

        /// <summary>
        /// One Setting.xml row for each of the phone's settings named by keys: a file inside the
        /// kind's folder goes with the folder; one elsewhere is copied to Other/ as key + extension
        /// and its row is typed otherFiles.
        /// </summary>
        private void AddSettings(DataTable setting, string folder, string type, string folderOfPhone, params string[] keys)
        {
            // All phone settings are read once per call; a key that is missing or has an empty
            // value adds no row.
            Dictionary<string, string> values = PhoneSetting.Read();
            foreach (string key in keys)
            {
                string value;
                if (!values.TryGetValue(key, out value) || value.Length == 0)
                {
                    continue;
                }
                // Case-insensitive prefix test against the phone folder. For example, wallpaper
                // value \Disk\Photo\WallPaper\a.jpg starts with wallOfPhone, so the file travels
                // inside the copied folder and the row gets the kind's type.
                bool inFolder = value.StartsWith(folderOfPhone, StringComparison.OrdinalIgnoreCase);
                if (!inFolder)
                {
                    Directory.CreateDirectory(Path.Combine(folder, otherFilesFileName));
                    // A file outside the folder is saved as Other/ + key + its extension; for
                    // example \Disk\Photo\x.png under DestopPaper becomes Other/DestopPaper.png,
                    // which RestoreForm rebuilds from the row. If the copy fails, the row is left
                    // out and that setting is not restored.
                    if (!file.CopyFromDevice(value, Path.Combine(folder, otherFilesFileName, key + Path.GetExtension(value))))
                    {
                        continue;
                    }
                }
                // Value keeps the full phone path in both cases, and the restore side sets it back
                // unchanged.
                setting.Rows.Add(inFolder ? type : cmSettingTypeOtherFiles, key, value);
            }
        }

        #endregion

        #region 备份界面中的：“关闭”按钮事件

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

    }
}
