using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using M8Device;
using M8Device.Generic;
using M8Device.Phone;
using M8Device.PocketOutlook;
using M8Device.SMS;
using M8ImportSyncGuide;
using MobileSyncGuide;
using Xunit;

namespace PriviZoTests.M8ImportSyncGuide
{
    /// <summary>
    /// The four jobs of the export and import wizards against the stand-in phone.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// Records carry this per-run tag so each test can find its own items among any left by
        /// earlier runs.
        /// </summary>
        private static readonly string Tag = Guid.NewGuid().ToString("N").Substring(0, 8);
        private static readonly DateTime Start = new DateTime(2010, 3, 5, 14, 0, 0);

        /// <summary>
        /// Pumps the message loop because the wizard advances on the UI thread, so sleeping alone
        /// would never let it finish. It gives up after 60 s, and the final assert then fails.
        /// </summary>
        private static void PumpUntil(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(60);
            while (!done() && DateTime.Now < end) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
            Assert.True(done());
        }

        private static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "M8Import-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>Shows the form (or clicks Next) and waits for the wizard's closing message.</summary>
        private static string Run(M8ImportForm form, bool next)
        {
            form.Show();
            if (next)
            {
                PumpUntil(() => Dialogs.Field<DalneVik.PelriRix.NdButton>(form, "btnNext").Enabled);
                Dialogs.Invoke(form, "btnNext_Click");
            }
            Label message = Dialogs.Field<Label>(form, "lblMessage");
            // Waits for isRunning to clear as well as for the message, so callers see the final
            // progress values.
            PumpUntil(() => message.Text.Length > 0 && !Dialogs.Field<bool>(form, "isRunning"));
            return message.Text;
        }

        /// <summary>
        /// ExportWM blocks while its export form is shown. The timer fires from the message loop
        /// during that wait and clicks on every visible export form.
        /// </summary>
        private static bool Exported(object folder, Type program, Action<Form> click)
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                // Copied to an array first because a click can close a form and change OpenForms
                // during the loop.
                Form[] forms = new Form[Application.OpenForms.Count];
                ((System.Collections.ICollection)Application.OpenForms).CopyTo(forms, 0);
                foreach (Form f in forms)
                    if (f is MobileExportForm && f.Visible)
                        click(f);
            };
            timer.Start();
            try
            {
                return (bool)program.GetMethod("ExportWM").Invoke(null, null);
            }
            finally
            {
                // Disposed even on failure, so no later test gets stray clicks.
                timer.Dispose();
            }
        }

        [Fact]
        public void TransferProxyExportsThePhoneAndPutsTheFolderOnTheClipboardOnlyOnOk()
        {
            StandInPhone.Start();
            AlvaLorSmsCollection sms = AlvaLorSmsCollection.Instance;
            sms.Refresh();
            sms.BeginEdit();
            AlvaLorSms message = sms.AddNew();
            message.MobileNumber = "10086";
            message.Content = "导出" + Tag;
            message.SendState = SmsSendState.Read;
            sms.EndEdit();
            Contact contact = ContactCollection.Instance.AddNew();
            contact.DisplayAs = "导出" + Tag;
            contact.AddPhone(M8_CONTACT_LABEL.MOBILE, "13700000004");
            Assert.True(contact.Update());

            Type program = Type.GetType("TransferProxy.Program, TransferProxy");
            string folder = (string)program.GetMethod("GetTemp").Invoke(null, null);
            // Emptied so the checks below see only this run's files.
            foreach (string file in Directory.GetFiles(folder))
                File.Delete(file);
            Clipboard.SetText("none");
            // Cancelling must return false and leave the clipboard untouched.
            Assert.False(Exported(folder, program, f => Dialogs.Invoke(f, "btnCancel_Click")));
            Assert.Equal("none", Clipboard.GetText());

            Assert.True(Exported(folder, program, delegate(Form f)
            {
                // Next is clicked only once it is enabled. Until then the timer retries every 50
                // ms.
                if (Dialogs.Field<ndButton>(f, "btnNext").Enabled)
                    Dialogs.Invoke(f, "btnNext_Click");
            }));
            // Only OK writes the folder followed by "|success" to the clipboard.
            Assert.Equal(folder + "|success", Clipboard.GetText());
            Assert.Contains(Common.Deserialize<List<SMSRecord>>(Path.Combine(folder, "sms.dat")), r => r.Body == "导出" + Tag && r.Flags == SMSSync.SMSType.MSGFLAG_READ);
            Assert.NotNull(Common.Deserialize<List<CallRecord>>(Path.Combine(folder, "callhistory.dat")));
            Assert.False(File.Exists(Path.Combine(folder, "calendar.dat")));
            Assert.Contains(Directory.GetFiles(folder, "*.vcf"), f => vCardTool.FromFile(f)["FN"] == "导出" + Tag);
        }

        [Fact]
        public void WmFolderIsImportedAtStepTwoAndStopCancels()
        {
            StandInPhone.Start();
            string folder = NewFolder();
            // FROMME without READ must import as a sent message with state Success.
            Common.Serialize(Path.Combine(folder, "sms.dat"), new List<SMSRecord> { new SMSRecord { Address = "10010", Body = "WM" + Tag, Time = Start, Flags = SMSSync.SMSType.MSGFLAG_FROMME } });
            // The tag's hash makes the number unique to this run.
            Common.Serialize(Path.Combine(folder, "callhistory.dat"), new List<CallRecord> { new CallRecord { Number = "10010" + Tag.GetHashCode(), StartTime = Start, EndTime = Start.AddSeconds(61), Direction = CallDirection.Incoming, Connected = true } });
            Common.Serialize(Path.Combine(folder, "calendar.dat"), new List<AppointmentRecord> { new AppointmentRecord { Subject = "WM" + Tag, Start = Start, End = Start.AddHours(2) } });
            Contact contact = new Contact();
            contact.DisplayAs = "WM" + Tag;
            contact.AddPhone(M8_CONTACT_LABEL.HOME, "0756-1");
            MobileExportForm.ToCard(contact).ToFile(Path.Combine(folder, "1.vcf"));

            // Step 2 starts the import on Show, so Run is called without clicking Next.
            using (M8ImportForm form = new M8ImportForm(folder, "", 2))
            {
                Assert.Equal("导入完成", Run(form, false));
                ProgressBar main = Dialogs.Field<ProgressBar>(form, "pgbMain"), sub = Dialogs.Field<ProgressBar>(form, "pgbSub");
                // The main bar ends full at 4 of 4 and the sub bar at 1 of 1, since each file
                // holds one record.
                Assert.Equal(new[] { 4, 4, 1, 1 }, new[] { main.Value, main.Maximum, sub.Value, sub.Maximum });
                form.Close();
            }
            AlvaLorSmsCollection.Instance.Refresh();
            Assert.Contains(AlvaLorSmsCollection.Instance, s => s.Content == "WM" + Tag && s.SendState == SmsSendState.Success && ((AlvaLorSms)s).IsSendOrRecv);
            AlvaLorCallCollection.Instance.Refresh();
            Assert.Contains(AlvaLorCallCollection.Instance, c => ((AlvaLorCallItem)c).CallMobileNumber == "10010" + Tag.GetHashCode() && ((AlvaLorCallItem)c).CallType == CallType.IN_ACCEPT);
            AlvaLorAppointmentCollection.Instance.Refresh();
            // Either EndDate or a Duration of 120 minutes is accepted as the two-hour end.
            Assert.Contains(AlvaLorAppointmentCollection.Instance, a => ((AlvaLorAppointmentItem)a).Subject == "WM" + Tag && ((AlvaLorAppointmentItem)a).StartDate == Start
                && (((AlvaLorAppointmentItem)a).EndDate == Start.AddHours(2) || ((AlvaLorAppointmentItem)a).Duration == 120));
            ContactCollection.Instance.Refresh();
            Assert.Contains(ContactCollection.Instance, c => ((Contact)c).DisplayAs == "WM" + Tag && ((Contact)c).Phone[0].Label == (int)M8_CONTACT_LABEL.HOME);

            using (M8ImportForm form = new M8ImportForm(folder, "", 2))
            {
                form.Show();
                // Cancel is clicked right after Show, before any import has run.
                Dialogs.Invoke(form, "btnCancel_Click");
                Assert.Equal("导入已取消", Run(form, false));
                form.Close();
            }
        }

        [Fact]
        public void M8XmlIsImportedAfterThePhoneConnectsAndNextIsClicked()
        {
            StandInPhone.Start();
            string folder = NewFolder();
            AlvaLorSms sms = new AlvaLorSms();
            sms.MobileNumber = "10010";
            sms.Content = "M8" + Tag;
            sms.Time = Start;
            Assert.True(AlvaLorSmsCollection.Instance.WriteToXml(Path.Combine(folder, "sms.xml"), new List<AlvaLorSms> { sms }));
            Contact contact = new Contact();
            contact.DisplayAs = "M8" + Tag;
            Assert.True(ContactCollection.Instance.WriteToXml(Path.Combine(folder, "contact.xml"), new List<Contact> { contact }));
            // The link is dropped so the form opens with no phone, and Next must stay disabled
            // until the phone reconnects.
            SocketAgent.Instance.Close();

            using (M8ImportForm form = new M8ImportForm(folder, "", "123456789012345", true))
            {
                Assert.False(Dialogs.Field<DalneVik.PelriRix.NdButton>(form, "btnNext").Enabled);
                Assert.Equal("导入完成", Run(form, true));
                // After connecting, the status must no longer show the no-device text.
                Assert.NotEqual("无设备连接", Dialogs.Field<Label>(form, "lblStatus").Text);
                form.Close();
            }
            AlvaLorSmsCollection.Instance.Refresh();
            Assert.Contains(AlvaLorSmsCollection.Instance, s => s.Content == "M8" + Tag);
            ContactCollection.Instance.Refresh();
            Assert.Contains(ContactCollection.Instance, c => ((Contact)c).DisplayAs == "M8" + Tag);
        }

        [Fact]
        public void UnpluggingThePhoneStopsThePlainImportAndSaysSo()
        {
            global::M8Phone.Phone phone = StandInPhone.Start();
            string folder = NewFolder();
            List<SMSRecord> records = new List<SMSRecord>();
            for (int i = 0; i < 3; i++)
                records.Add(new SMSRecord { Address = "10010", Body = "拔" + i + Tag, Time = Start });
            Common.Serialize(Path.Combine(folder, "sms.dat"), records);
            bool unplugged = false;
            try
            {
                using (M8ImportForm form = new M8ImportForm(folder, ""))
                {
                    // The phone is stopped on the first sub-progress event, so the import is cut
                    // off mid-run. The flag makes this happen only once.
                    Dialogs.Field<SyncManager>(form, "syncManager").SyncSubProgress += delegate
                    {
                        if (!unplugged)
                            phone.Stop();
                        unplugged = true;
                    };
                    Assert.Equal("设备已断开，导入已停止", Run(form, true));
                    Assert.Equal("无设备连接", Dialogs.Field<Label>(form, "lblStatus").Text);
                    form.Close();
                }
            }
            finally
            {
                // The phone is restarted only if this test stopped it, so later tests find it
                // running.
                if (unplugged)
                    phone.Start();
            }
        }
    }
}
