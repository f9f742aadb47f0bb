/*
 * Opens a backup archive made by BackupForm, shows what it holds and writes the chosen kinds back
 * to the phone. Opening unpacks the zip into this form's own temporary folder and reads the record
 * XML files into lists for the four list views. It also loads Setting.xml and the memo, and ticks
 * only the kinds present in the archive. Restoring asks whether to add to the phone's data or
 * replace it, re-reads the lists and writes each ticked record kind through its phone collection.
 * It then copies the ticked folders back and sets the ring and wallpaper settings from
 * Setting.xml. Opening and restoring share the unpacked folder and dtSetting, so a restore uses
 * the archive opened last.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using M8Common.Forms;
using M8Device;
using M8Device.Generic;
using M8Device.Phone;
using M8Device.PocketOutlook;
using M8Device.SMS;
using M8Device.SysConfig;
using DalneVik.Engine;
using DalneVik.PelriRix;

#endregion

namespace PriviZo.Dll.BackupAndRestore
{
    /// <summary>
    /// 恢复功能窗体
    /// </summary>
    public partial class RestoreForm : QuariNexForm
    {
        #region 导出文件名称

        /// <summary>
        /// The same entry names BackupForm writes; if the two sets differ, a kind present in the
        /// archive is not found here.
        /// </summary>
        private const  string smsFileName = "SmsTable.xml";//短信表
        private const  string callFileName = "callTable.xml";//通话记录表
        private const  string contactFileName = "ContactTable.xml";//联系人表
        private const  string ringFileName = "Ring";//铃声文件夹
        private const  string wallPaperFileName = "WallPaper";//壁纸文件夹
        private const  string bookFileName = "Book";//电子书文件夹
        private const  string themeFileName = "Theme";//主题文件夹
        private const  string calendarFileName = "Appointment.xml";//日程表
        private const  string MemoFileName = "Memo.txt";   //备忘录
        private const  string settingFileName = "Setting.xml";  // 设置
       private const  string destopItemsSettingName = "DestopItemsSetting.xml";  // 桌面项
       private const string otherFilesFileName = "Other";    //其他目录

        #endregion

        #region cmSetting定义

        private const string cmSettingTypeOtherFiles = "otherFiles";//其他文件夹配置标识
        private const string cmSettingTypeRingtone = "ringTong";//铃声文件夹配置标识
        private const string cmSettingTypeWallpaper = "wallpaper";//壁纸文件夹配置表示  
        private const string cmSettingDestopPaperKey = "DestopPaper"; //CM桌面壁纸KEY 
        private const string cmSettingStandbyPaperKey = "StandbyPaper"; //CM待机壁纸KEY 
        private const string cmSettingCallPaperKey = "CallPaper";   //CM来电壁纸KEY
        private const string cmSettingCallRingKey = "CallRing";     //CM本地铃声
        private const string cmSettingMessageToneKey = "MessageTone"; //CM铃声提示音KEY

        /// <summary>
        /// Phone folders for the folder kinds, internal because BackupForm copies from them; themes
        /// are backed up from themeOfPhone but restored into themeDefault3OfPhone.
        /// </summary>
        internal const string ringOfPhone = @"\Disk\UserRing\"; // 魅族手机铃声文件夹
        internal const string wallOfPhone = @"\Disk\Photo\WallPaper\";   // 魅族手机桌面壁纸文件夹
        internal const string bookOfPhone = @"\Disk\Ebook\";  // 魅族手机图书文件夹
        internal const string themeOfPhone = @"\Disk\Themes\";  // 魅族手机主题文件夹 ：Default0 的文件夹

        private const  string themeDefault3OfPhone = @"\Windows\Themes\Default3\";// 魅族手机主题文件夹 ：Default3 的文件夹（Default0不允许操作，设备不关心）

        #endregion

        #region 界面组件定义

        private NdSkinEngine ndSkinEngine;// 界面样式模板
        private TableLayoutPanel tableLayoutPanel;// 界面功能布局
        private NdButton btnOpen;// 界面功能布局：打开按钮
        private NdButton btnRestore;// 界面功能布局：恢复按钮
        private NdButton btnClose;// 界面功能布局：关闭按钮
        private NdTextBox txtMemo;// 界面功能布局：备忘内容文本框
        private Label lblMemo;// 界面功能布局：备忘标题
        private Label lblTitle;// 界面功能布局：信息显示
        private Panel pnl_ListView;// 中间显示面板
        private ListView lvContact;// 联系人
        private ColumnHeader colFileAs;// 联系人
        private ColumnHeader colCompany;// 联系人
        private ColumnHeader colMobile;// 联系人
        private ColumnHeader colEmail;// 联系人
        private ListView lvCallLog;// 通话记录
        private ColumnHeader colCalllogTime;// 通话记录
        private ColumnHeader colCalllogPhoneNum;// 通话记录
        private ColumnHeader colCalllogContact;// 通话记录
        private ColumnHeader colcallDuration;//通话记录
        private ListView lvCalendar;// 日历
        private ColumnHeader colStart;// 日历
        private ColumnHeader colEnd;// 日历
        private ColumnHeader colSubject;// 日历
        private ListView lvSMS;// 短信
        private ColumnHeader colTime;// 短信
        private ColumnHeader colSmsContact;// 短信
        private ColumnHeader colContent;// 短信
        private ColumnHeader colState;// 短信
        private Panel pnlLeft;// 界面左侧模式选择面板
        private PictureBox pbDestopItems;// 恢复桌面布局图标
        private CheckBox chkDestopItems;// 恢复桌面布局CM入口
        private PictureBox pbTheme;// 恢复主题图标
        private PictureBox pbBook;// 恢复书图标
        private PictureBox pbWallPaper;// 恢复壁纸图标
        private PictureBox pbRing;// 恢复铃声图标
        private PictureBox pbCalendar;// 恢复日历图标
        private PictureBox pbCallLog;// 恢复通话记录图标
        private PictureBox pbSMS;// 恢复短信图标
        private CheckBox chkTheme;// 恢复主题CM入口
        private PictureBox pbContact;// 恢复联系人图标
        private CheckBox chkBook;// 恢复书CM入口
        private CheckBox chkWallPaper;// 恢复壁纸CM入口
        private CheckBox chkRing;// 恢复铃声CM入口
        private CheckBox chkCalendar;// 恢复日历CM入口
        private CheckBox chkCallLog;// 恢复通话记录CM入口
        private CheckBox chkSMS;// 恢复短信CM入口
        private CheckBox chkContact;// 恢复联系人CM入口

        #endregion

        /// <summary>
        /// Set while Restore runs; a second call in that time returns at once.
        /// </summary>
        private bool isRestore = false;  // 恢复状态
        /// <summary>
        /// Chosen in btnRestore_Click: true adds the archive's records to the phone's, false
        /// deletes the phone's records of each ticked kind first.
        /// </summary>
        private bool isAdd = false;  // 增量恢复状态

        private FileHelper filehelper = new FileHelper(); //外部文件操作对象

        #region 设备对象

        /// <summary>
        /// Filled by ReadLists from the unpacked archive; shown when the archive is opened and
        /// handed to the phone collections on restore.
        /// </summary>
        private List<AlvaLorSms> smsList = new List<AlvaLorSms>();//恢复功能： 短信对象
        private List<Contact> contactList = new List<Contact>();//恢复功能：联系人对象
        private List<AlvaLorAppointmentItem> calendarList = new List<AlvaLorAppointmentItem>();//恢复功能：日历（日程） 对象
        private List<AlvaLorCallItem> calllogList = new List<AlvaLorCallItem>();//恢复功能： 通话记录 对象
        /// <summary>
        /// Setting.xml of the opened archive; its Type, Key and Value rows drive the last step of
        /// Restore.
        /// </summary>
        private DataTable dtSetting = new DataTable();   // 设备文件恢复：Setting.xml 对象

        private DataTable destopItemsTable = null;// 设备文件恢复： DestopItemsSetting
        /// <summary>
        /// The phone's collections; they both parse the archive's XML in ReadLists and receive the
        /// restored records in RestoreItems.
        /// </summary>
        private AlvaLorAppointmentCollection calendarCollection = AlvaLorAppointmentCollection.Instance;// 设备文件恢复：日历（日程）
        private ContactCollection contactCollection = ContactCollection.Instance;// 设备文件恢复： 联系人
        private AlvaLorCallCollection callCollection = AlvaLorCallCollection.Instance;// 设备文件恢复：通话记录
        private AlvaLorSmsCollection smsCollection = AlvaLorSmsCollection.Instance;// 设备文件恢复：短信
        
        #endregion

        private ProgressForm m_progressForm = null;

        private IContainer components = null;
        
        #region RestoreForm()
        public RestoreForm()
        {
            InitializeComponent();
        }
        #endregion

        #region //恢复界面中的：“打开”按钮事件

        private void btnOpen_Click(object sender, EventArgs e)
        {
            AddRestore();

        }

        #endregion

        #region 打开备份文件

        /// <summary>
        /// The opened archive is unpacked here (a folder of this form's own); restore takes the
        /// folders and Other/ from it.
        /// </summary>
        private readonly string restoreFolder = Path.Combine(M8Computer.ComputerFolder.Temp, "Restore_" + Guid.NewGuid().ToString("N"));

        private void AddRestore()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "备份文件(*.zip)|*.zip|所有文件(*.*)|*.*";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    OpenArchive(dialog.FileName);
                }
            }
        }

        /// <summary>
        /// Unpacks the archive, reads its tables and shows them; a file that holds no Setting.xml
        /// is not a backup.
        /// </summary>
        private bool OpenArchive(string fileName)
        {
            // The earlier unpack is removed first, so files of a previously opened archive cannot
            // make this one look valid or tick kinds it lacks.
            if (Directory.Exists(restoreFolder))
            {
                Directory.Delete(restoreFolder, true);
            }
            try
            {
                // Extraction errors are swallowed; whether the file counts as a backup is decided
                // only by the Setting.xml check below.
                new FastZip().ExtractZip(fileName, restoreFolder, null);
            }
            catch (Exception)
            {
            }
            if (!File.Exists(Path.Combine(restoreFolder, settingFileName)))
            {
                new NdMessageBox("该文件不是有效的备份文件！", "恢复", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1).ShowDialog(this);
                // The archive opened before is unpacked no more: nothing is left to restore.
                foreach (CheckBox box in new CheckBox[] { chkContact, chkSMS, chkCallLog, chkCalendar, chkRing, chkWallPaper, chkBook, chkTheme })
                    box.Enabled = box.Checked = false;
                return false;
            }
            // ReadLists turns a null result from any ReadFromXml into an empty list, so the loops
            // below never see null lists.
            ReadLists();
            dtSetting = new DataTable();
            // Setting.xml carries its schema, so the fresh table gets its columns from the file; a
            // new table each time keeps out rows of an earlier archive.
            dtSetting.ReadXml(Path.Combine(restoreFolder, settingFileName));
            string memo = Path.Combine(restoreFolder, MemoFileName);
            // An archive without Memo.txt clears the memo box rather than keeping the previous
            // archive's text.
            txtMemo.Text = File.Exists(memo) ? File.ReadAllText(memo) : string.Empty;

            lvContact.Items.Clear();
            foreach (Contact item in contactList)
            {
                // Only the first number labelled mobile and the first e-mail address are shown; a
                // contact without them shows empty cells.
                PhoneProperty mobile = item.Phone.Find(delegate(PhoneProperty p) { return p.Label == (int)M8_CONTACT_LABEL.MOBILE; });
                lvContact.Items.Add(new ListViewItem(new string[] { item.DisplayAs, item.CompanyName,
                    mobile == null ? string.Empty : mobile.PhoneNumber, item.Email.Count == 0 ? string.Empty : item.Email[0].Email }));
            }
            // The call log and the SMS name the phone's contacts by number: the phone's contacts are read first.
            contactCollection.Refresh();
            lvCallLog.Items.Clear();
            foreach (AlvaLorCallItem item in calllogList)
            {
                // The name cell comes from the phone's contacts, refreshed just above, not from
                // the archive's contacts.
                lvCallLog.Items.Add(new ListViewItem(new string[] { item.CallTimeStamp.ToString("yyyy-MM-dd HH:mm:ss"), item.CallMobileNumber,
                    contactCollection.GetNamesByTelNumber(item.CallMobileNumber, string.Empty).Trim(), item.DurationTime.ToString() }));
            }
            lvCalendar.Items.Clear();
            foreach (AlvaLorAppointmentItem item in calendarList)
            {
                lvCalendar.Items.Add(new ListViewItem(new string[] { string.Format("{0:yyyy-MM-dd HH:mm}", item.StartDate),
                    string.Format("{0:yyyy-MM-dd HH:mm}", item.EndDate), item.Subject }));
            }
            lvSMS.Items.Clear();
            foreach (AlvaLorSms item in smsList)
            {
                lvSMS.Items.Add(new ListViewItem(new string[] { string.Format("{0:yyyy-MM-dd HH:mm:ss}", item.Time),
                    contactCollection.GetNamesByTelNumber(item.MobileNumber, item.MobileNumber).Trim(), item.Content, item.SendState.ToString() }));
            }
            // Shows the contacts view first, as if its icon had been clicked.
            pbList_Click(pbContact, EventArgs.Empty);

            // The kinds the archive holds are ticked; the others cannot be chosen.
            string[] names = { contactFileName, smsFileName, callFileName, calendarFileName, ringFileName, wallPaperFileName, bookFileName, themeFileName };
            // names and boxes are parallel arrays, so index i of one must match index i of the
            // other. A box is ticked and enabled when its file or folder exists in the unpacked
            // archive; for example, an archive holding only ContactTable.xml leaves only the
            // contacts box on.
            CheckBox[] boxes = { chkContact, chkSMS, chkCallLog, chkCalendar, chkRing, chkWallPaper, chkBook, chkTheme };
            for (int i = 0; i < names.Length; i++)
            {
                string path = Path.Combine(restoreFolder, names[i]);
                boxes[i].Enabled = boxes[i].Checked = File.Exists(path) || Directory.Exists(path);
            }
            // The backup time shown is the archive file's last write time on this computer, not a
            // value stored inside the archive.
            lblTitle.Text = string.Format("备份时间：{0:yyyy-MM-dd HH:mm}    联系人：{1}    短信：{2}    通话记录：{3}    日程：{4}",
                File.GetLastWriteTime(fileName), contactList.Count, smsList.Count, calllogList.Count, calendarList.Count);
            return true;
        }

        /// <summary>
        /// Reads the records of the unpacked archive as new items (a restore sends them all anew).
        /// </summary>
        private void ReadLists()
        {
            // Called on open and again before each restore, so every restore builds its items
            // afresh from the files.
            contactList = contactCollection.ReadFromXml(Path.Combine(restoreFolder, contactFileName)) ?? new List<Contact>();
            smsList = smsCollection.ReadFromXml(Path.Combine(restoreFolder, smsFileName)) ?? new List<AlvaLorSms>();
            calllogList = callCollection.ReadFromXml(Path.Combine(restoreFolder, callFileName)) ?? new List<AlvaLorCallItem>();
            calendarList = calendarCollection.ReadFromXml(Path.Combine(restoreFolder, calendarFileName)) ?? new List<AlvaLorAppointmentItem>();
        }

        /// <summary>
        /// A kind's icon shows that kind's list.
        /// </summary>
        private void pbList_Click(object sender, EventArgs e)
        {
            // Any sender other than the contact, SMS or call log icon shows the calendar list;
            // every other control in the panel is hidden.
            ListView list = sender == pbContact ? lvContact : sender == pbSMS ? lvSMS : sender == pbCallLog ? lvCallLog : lvCalendar;
            foreach (Control control in pnl_ListView.Controls)
            {
                control.Visible = control == list;
            }
        }

        #endregion

        #region 恢复

        private void btnRestore_Click(object sender, EventArgs e)
        {
            // Yes keeps the phone's data and adds the backup's, No replaces it, and Cancel returns
            // without a change; Yes is the default button.
            DialogResult answer = new NdMessageBox("是否保留手机上现有的数据？\r\n是：把备份的数据添加到手机上；否：用备份的数据替换手机上的数据。", "恢复",
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1).ShowDialog(this);
            if (answer == DialogResult.Cancel)
            {
                return;
            }
            isAdd = answer == DialogResult.Yes;
            Restore();
        }

        /// <summary>
        /// Writes the ticked kinds to the phone: the records replace the phone's, or with isAdd are
        /// added to them; the folders are copied back and the settings set again.
        /// </summary>
        private void Restore()
        {
            if (isRestore)
            {
                return;
            }
            isRestore = true;
            // The lists are read again, so the objects handed to the collections are new ones on
            // every restore.
            ReadLists();
            m_progressForm = new ProgressForm("恢复");
            m_progressForm.Show(this);
            try
            {
                // Record kinds come first, at fixed progress steps of 0, 15, 30 and 45 percent; an
                // unticked kind is skipped without its step being shown.
                RestoreItems(chkContact, 0, "正在恢复联系人...", contactCollection, contactList);
                RestoreItems(chkSMS, 15, "正在恢复短信...", smsCollection, smsList);
                RestoreItems(chkCallLog, 30, "正在恢复通话记录...", callCollection, calllogList);
                RestoreItems(chkCalendar, 45, "正在恢复日程...", calendarCollection, calendarList);
                m_progressForm.SetProgress(60, "正在恢复文件...");
                CopyFolderToPhone(chkRing, ringFileName, ringOfPhone);
                CopyFolderToPhone(chkWallPaper, wallPaperFileName, wallOfPhone);
                CopyFolderToPhone(chkBook, bookFileName, bookOfPhone);
                // Themes go to themeDefault3OfPhone, not to the themeOfPhone folder the backup
                // copied them from.
                CopyFolderToPhone(chkTheme, themeFileName, themeDefault3OfPhone);

                m_progressForm.SetProgress(90, "正在恢复设置...");
                foreach (DataRow row in dtSetting.Rows)
                {
                    string key = row["Key"].ToString();
                    string value = row["Value"].ToString();
                    bool ring = key == cmSettingCallRingKey || key == cmSettingMessageToneKey;
                    // A row is applied only when its kind is ticked: CallRing and MessageTone
                    // follow the ring box, and every other key follows the wallpaper box.
                    if (!(ring ? chkRing.Checked : chkWallPaper.Checked))
                    {
                        continue;
                    }
                    // For an otherFiles row, the file saved as Other/key + extension is copied
                    // back to the phone path in Value, for example Other/DestopPaper.png to
                    // \Disk\Photo\x.png, before the setting is pointed at it. The setting is set
                    // after the copy whatever CopyToDevice returns.
                    if (row["Type"].ToString() == cmSettingTypeOtherFiles)
                    {
                        filehelper.CopyToDevice(Path.Combine(Path.Combine(restoreFolder, otherFilesFileName), key + Path.GetExtension(value)), value);
                    }
                    PhoneSetting.Set(key, value);
                }
                m_progressForm.SetProgress(100, "恢复完成");
            }
            finally
            {
                // Runs after success and after failure: closes the progress window and clears
                // isRestore so a later restore can start; exceptions still reach the caller.
                m_progressForm.Close();
                m_progressForm = null;
                isRestore = false;
            }
        }

        /// <summary>
        /// In one edit of the phone's collection: without isAdd its records are deleted, then the
        /// archive's are added (the collection's own Add, found at run time).
        /// </summary>
        private void RestoreItems(CheckBox box, int percent, string text, dynamic collection, System.Collections.IEnumerable items)
        {
            // An unticked kind leaves the phone's collection untouched.
            if (!box.Checked)
            {
                return;
            }
            m_progressForm.SetProgress(percent, text);
            // Refresh loads the phone's current records, so the delete loop sees all of them.
            collection.Refresh();
            // Deleting and adding happen between BeginEdit and EndEdit, so the collection receives
            // them as one edit.
            collection.BeginEdit();
            if (!isAdd)
            {
                // ToArray takes a snapshot, so deleting items does not change the sequence being
                // walked.
                foreach (dynamic item in collection.ToArray())
                    item.Delete();
            }
            // collection is dynamic, so Add is bound at run time to the collection's own method
            // for the item's type; this lets one method serve all four collections with their
            // differently typed lists.
            foreach (dynamic item in items)
                collection.Add(item);
            collection.EndEdit();
        }

        private void CopyFolderToPhone(CheckBox box, string name, string folderOfPhone)
        {
            string path = Path.Combine(restoreFolder, name);
            // Copies only when the kind is ticked and the archive holds that kind's folder.
            if (box.Checked && Directory.Exists(path))
            {
                filehelper.CopyToDevice(path, folderOfPhone);
            }
        }

        #endregion

        #region   //恢复界面中的：“关闭”按钮事件

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

    }
}
