using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DalneVik.PelriRix;
using M8Device;
using M8Device.Generic;
using M8Device.Phone;
using M8Device.PocketOutlook;
using M8Device.SMS;
using M8ImportSyncGuide;

namespace MobileSyncGuide
{
    /// <summary>
    /// 导出向导：从连接的手机读出所选的数据，写入文件夹（sms.dat、callhistory.dat、calendar.dat 与每个联系人一个 .vcf），
    /// 供导入向导（M8ImportForm）读取。
    /// </summary>
    public partial class MobileExportForm : QuariNexForm
    {
        /// <summary>
        /// 旧手机的平台。
        /// </summary>
        public enum PlatForm
        {
            WinMobie,
            IPhone,
            Symbian,
            Android
        }

        private LanguageManager langManager;
        private string ndFolder = string.Empty;
        private System.Windows.Forms.Timer tmrWait;
        /// <summary>
        /// The worker thread reads this while the UI thread sets it. volatile makes the worker see
        /// the change at its next check.
        /// </summary>
        private volatile bool isCancel = false;
        private bool isRunning = false;
        private bool isDone = false;

        public MobileExportForm(string folder, string langFile, PlatForm platForm, ExportOption option)
        {
            InitializeComponent();

            // The manager is shared, so this reloads the language for every form using it.
            langManager = LanguageManager.GetInstance(langFile);
            langManager.ApplyText(this);
            btnNext.ndText = langManager.GetString("Text.Export", "导出");
            btnCancel.ndText = langManager.GetString("Text.Cancel", "取消");
            ndFolder = folder;
            // ExportOption is a set of flags, and each box is checked when its bit is present.
            chkAddressBook.Checked = (option & ExportOption.AddressBook) != 0;
            chkCallLog.Checked = (option & ExportOption.CallLog) != 0;
            chkSMS.Checked = (option & ExportOption.SMS) != 0;
            chkCalendar.Checked = (option & ExportOption.Calendar) != 0;
        }

        /// <summary>
        /// 显示导出向导；导出完成并按“完成”时返回 OK，folder 为存放数据的文件夹，否则返回 Cancel。
        /// </summary>
        public static DialogResult ShowDialog(ref string folder, string langFile, PlatForm platForm, ExportOption option)
        {
            using (MobileExportForm form = new MobileExportForm(folder, langFile, platForm, option))
            {
                // Any result other than OK returns Cancel and leaves folder unchanged.
                if (form.ShowDialog() != DialogResult.OK)
                    return DialogResult.Cancel;
                folder = form.ndFolder;
                return DialogResult.OK;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The form polls each second and also checks once at once, so the status is right
            // before the first tick.
            tmrWait = new System.Windows.Forms.Timer();
            tmrWait.Interval = 1000;
            tmrWait.Tick += delegate { CheckMobile(); };
            tmrWait.Start();
            CheckMobile();
        }

        /// <summary>
        /// 没有连接时尝试连接手机，并显示连接状态。
        /// </summary>
        private void CheckMobile()
        {
            bool connected = Device.Instance.IsConnected || SocketAgent.Instance.Connect();
            lblStatus.Text = connected ? langManager.GetString("Text.Connected", "设备已连接") : langManager.GetString("Text.NoDevice", "无设备连接");
            picBoxPhone.Image = connected ? M8ImportSyncGuide.Properties.Resources.M8on : M8ImportSyncGuide.Properties.Resources.M8off;
            // After a finished export the button means "Finish" and stays enabled even without a
            // phone.
            btnNext.Enabled = isDone || (connected && !isRunning);
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (isDone)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
                return;
            }
            // The connection is checked again at click time, since the last poll may be up to a
            // second old.
            if (isRunning || !Device.Instance.IsConnected)
                return;
            // Kinds follow the fixed checkbox order. With none checked, the export finishes at
            // once and only creates the folder.
            List<ExportOption> kinds = new List<ExportOption>();
            foreach (CheckBox chk in new CheckBox[] { chkAddressBook, chkCallLog, chkSMS, chkCalendar })
                if (chk.Checked)
                    kinds.Add((ExportOption)chk.Tag);
            isRunning = true;
            isCancel = false;
            btnNext.Enabled = false;
            lblMessage.Text = string.Empty;
            Thread worker = new Thread(delegate() { Export(kinds); });
            worker.IsBackground = true;
            worker.Start();
        }

        /// <summary>
        /// While running, Cancel only requests a stop; the worker ends at its next isCancel check.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (isRunning)
                isCancel = true;
            else
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // A worker still running stops at its next check after the form closes.
            isCancel = true;
            if (tmrWait != null)
                tmrWait.Stop();
            base.OnFormClosing(e);
        }

        /// <summary>
        /// 工作线程：依次读出每类数据并写入文件夹。
        /// </summary>
        private void Export(List<ExportOption> kinds)
        {
            Exception lastErr = null;
            try
            {
                // The folder is created if missing; an existing one is kept.
                Directory.CreateDirectory(ndFolder);
                for (int i = 0; i < kinds.Count && !isCancel; i++)
                {
                    // The delegate may run after the loop moves on, so it gets its own copy of the
                    // index.
                    int step = i;
                    string text = langManager.GetString("Text.Exporting", "正在导出：") + langManager.GetString("Text." + kinds[i], kinds[i].ToString());
                    Common.RunOnUI(this, delegate
                    {
                        lblMain.Text = text + " (" + (step + 1) + "/" + kinds.Count + ")";
                        pgbMain.Maximum = kinds.Count;
                        pgbMain.Value = step;
                    });
                    switch (kinds[i])
                    {
                        case ExportOption.AddressBook:
                            ExportContacts();
                            break;
                        case ExportOption.SMS:
                            AlvaLorSmsCollection.Instance.Refresh();
                            Save(new List<SmsItem>(AlvaLorSmsCollection.Instance).ConvertAll(s => (AlvaLorSms)s), ToRecord, "sms.dat");
                            break;
                        case ExportOption.CallLog:
                            AlvaLorCallCollection.Instance.Refresh();
                            Save(new List<CallItem>(AlvaLorCallCollection.Instance).ConvertAll(c => (AlvaLorCallItem)c), ToRecord, "callhistory.dat");
                            break;
                        case ExportOption.Calendar:
                            AlvaLorAppointmentCollection.Instance.Refresh();
                            Save(new List<PimItem>(AlvaLorAppointmentCollection.Instance).ConvertAll(a => (AlvaLorAppointmentItem)a), ToRecord, "calendar.dat");
                            break;
                    }
                    // A disconnect is checked after each kind and ends the export as an error
                    // carrying the NoDevice text.
                    if (!Device.Instance.IsConnected)
                        throw new IOException(langManager.GetString("Text.NoDevice", "无设备连接"));
                }
            }
            catch (Exception ex)
            {
                lastErr = ex;
            }
            Common.RunOnUI(this, delegate
            {
                isRunning = false;
                // An error is reported even if a cancel was also requested.
                if (lastErr != null)
                    lblMessage.Text = langManager.GetString("Text.ExportError", "导出失败：") + lastErr.Message;
                else if (isCancel)
                    lblMessage.Text = langManager.GetString("Text.ExportCancel", "导出已取消");
                else
                {
                    isDone = true;
                    pgbMain.Value = pgbMain.Maximum;
                    lblMessage.Text = langManager.GetString("Text.ExportFinish", "导出完成");
                    btnNext.ndText = langManager.GetString("Text.Finish", "完成");
                    btnNext.Invalidate();
                }
                btnNext.Enabled = isDone || Device.Instance.IsConnected;
            });
        }

        /// <summary>
        /// 逐条换成导出记录（可取消），再序列化到文件夹中的 fileName。
        /// </summary>
        private void Save<TItem, TRecord>(List<TItem> items, Func<TItem, TRecord> toRecord, string fileName)
        {
            List<TRecord> records = new List<TRecord>();
            // On cancel the file is not written, so any earlier file with that name stays.
            for (int i = 0; i < items.Count && !isCancel; i++)
            {
                records.Add(toRecord(items[i]));
                SubProgress(i + 1, items.Count, string.Empty);
            }
            // If Serialize reports failure, an IOException is thrown with the file name as its
            // message.
            if (!isCancel && !Common.Serialize(Path.Combine(ndFolder, fileName), records))
                throw new IOException(fileName);
        }

        /// <summary>
        /// 每个联系人写成一个 .vcf（先删去文件夹中旧的 .vcf）。
        /// </summary>
        private void ExportContacts()
        {
            ContactCollection.Instance.Refresh();
            List<PimItem> contacts = new List<PimItem>(ContactCollection.Instance);
            // Old .vcf files are deleted first, so a shorter contact list leaves no stale cards
            // behind.
            foreach (string file in Directory.GetFiles(ndFolder, "*.vcf"))
                File.Delete(file);
            for (int i = 0; i < contacts.Count && !isCancel; i++)
            {
                Contact contact = (Contact)contacts[i];
                // Files are numbered from 1 in collection order, so the third contact becomes
                // 3.vcf.
                ToCard(contact).ToFile(Path.Combine(ndFolder, (i + 1) + ".vcf"));
                SubProgress(i + 1, contacts.Count, contact.DisplayAs);
            }
        }

        private void SubProgress(int step, int total, string text)
        {
            Common.RunOnUI(this, delegate
            {
                lblSub.Text = text + " (" + step + "/" + total + ")";
                pgbSub.Maximum = total;
                pgbSub.Value = step;
            });
        }

        #region 手机数据换成导出记录

        /// <summary>
        /// 已发送的短信带 MSGFLAG_FROMME（未发出的再带 MSGFLAG_UNSENT），已读或已发送的带 MSGFLAG_READ。
        /// </summary>
        internal static SMSRecord ToRecord(AlvaLorSms sms)
        {
            SMSRecord record = new SMSRecord();
            record.Address = sms.MobileNumber;
            record.Body = sms.Content;
            // A message without a time is stamped with the export time.
            record.Time = sms.Time ?? DateTime.Now;
            // A sent and delivered message gets FROMME|READ; a failed send adds UNSENT. A received
            // message gets 0 when unread and READ otherwise.
            if (sms.IsSendOrRecv)
                record.Flags = SMSSync.SMSType.MSGFLAG_FROMME | SMSSync.SMSType.MSGFLAG_READ
                    | (sms.SendState == SmsSendState.Success ? 0 : SMSSync.SMSType.MSGFLAG_UNSENT);
            else
                record.Flags = sms.SendState == SmsSendState.UnRead ? 0 : SMSSync.SMSType.MSGFLAG_READ;
            return record;
        }

        internal static CallRecord ToRecord(AlvaLorCallItem call)
        {
            CallRecord record = new CallRecord();
            record.Number = call.CallMobileNumber;
            record.StartTime = call.CallTimeStamp;
            // Example: a start of 10:00 with a duration of 5 minutes gives an end of 10:05.
            record.EndTime = call.CallTimeStamp + call.DurationTime;
            // OUT_ACCEPT and OUT_MISSED count as outgoing, IN_ACCEPT as incoming, and every other
            // type as missed. Only accepted calls count as connected.
            record.Direction = call.CallType == CallType.OUT_ACCEPT || call.CallType == CallType.OUT_MISSED ? CallDirection.Outgoing
                : call.CallType == CallType.IN_ACCEPT ? CallDirection.Incoming : CallDirection.Missed;
            record.Connected = call.CallType == CallType.OUT_ACCEPT || call.CallType == CallType.IN_ACCEPT;
            return record;
        }

        internal static AppointmentRecord ToRecord(AlvaLorAppointmentItem item)
        {
            AppointmentRecord record = new AppointmentRecord();
            record.Subject = item.Subject;
            record.Location = item.Location;
            record.Body = item.Body;
            record.Start = item.StartDate ?? DateTime.Now;
            // A nonzero Duration in minutes wins: 9:00 plus 90 gives 10:30. Otherwise EndDate is
            // used, else a zero-length event at Start.
            record.End = item.Duration != 0 ? record.Start.AddMinutes(item.Duration) : item.EndDate ?? record.Start;
            record.AllDayEvent = item.AllDayEvent;
            record.ReminderSet = item.ReminderSet;
            record.ReminderMinutesBeforeStart = item.ReminderMinutesBeforeStart;
            return record;
        }

        /// <summary>
        /// 联系人写成名片：N 为“姓;名”，手机的标签换成 TEL/EMAIL/ADR 的类型。
        /// </summary>
        public static vCardTool ToCard(Contact contact)
        {
            vCardTool card = new vCardTool();
            // N is "last;first", so empty names still give ";".
            card["N"] = contact.LastName + ";" + contact.FirstName;
            card["FN"] = contact.DisplayAs;
            if (!string.IsNullOrEmpty(contact.CompanyName))
                card["ORG"] = contact.CompanyName;
            if (!string.IsNullOrEmpty(contact.Note))
                card["NOTE"] = contact.Note;
            if (contact.Birthday.HasValue)
                card["BDAY"] = contact.Birthday.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            foreach (PhoneProperty phone in contact.Phone)
                card.PhoneNumbers.Add(PhoneType((M8_CONTACT_LABEL)phone.Label), phone.PhoneNumber);
            foreach (EmailProperty email in contact.Email)
                card.EmailAddresses.Add(EmailAddressType_enum.Internet | (EmailAddressType_enum)LabelType((M8_CONTACT_LABEL)email.Label,
                    (int)EmailAddressType_enum.Home, (int)EmailAddressType_enum.Work, (int)EmailAddressType_enum.Preferred), email.Email);
            foreach (AddressProperty address in contact.Address)
                card.DeliveryAddresses.Add((DeliveryAddressType_enum)LabelType((M8_CONTACT_LABEL)address.Label,
                    (int)DeliveryAddressType_enum.Home, (int)DeliveryAddressType_enum.Work, (int)DeliveryAddressType_enum.Preferred),
                    address.Street, address.City, address.State, address.PostalCode, address.Country);
            return card;
        }

        private static PhoneNumberType_enum PhoneType(M8_CONTACT_LABEL label)
        {
            switch (label)
            {
                // Mobile maps to cellular voice and fax to fax only. Every other label is voice
                // plus its label flag.
                case M8_CONTACT_LABEL.MOBILE: return PhoneNumberType_enum.Cellular | PhoneNumberType_enum.Voice;
                case M8_CONTACT_LABEL.FAX: return PhoneNumberType_enum.Fax;
                default: return PhoneNumberType_enum.Voice | (PhoneNumberType_enum)LabelType(label, (int)PhoneNumberType_enum.Home,
                    (int)PhoneNumberType_enum.Work, (int)PhoneNumberType_enum.Preferred);
            }
        }

        /// <summary>
        /// HOME、WORK、PERSONAL 对应的类型标志，其余标签为 0。
        /// </summary>
        private static int LabelType(M8_CONTACT_LABEL label, int home, int work, int personal)
        {
            // PERSONAL maps to the flag passed as personal, which callers give as Preferred. Any
            // other label adds no flag.
            return label == M8_CONTACT_LABEL.HOME ? home : label == M8_CONTACT_LABEL.WORK ? work : label == M8_CONTACT_LABEL.PERSONAL ? personal : 0;
        }

        #endregion
    }
}
