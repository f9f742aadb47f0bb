using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using DalneVik.PelriRix;
using ICSharpCode.SharpZipLib.Zip;
using M8Device;
using M8Device.Generic;
using M8Device.Phone;
using M8Device.PocketOutlook;
using M8Device.SMS;
using M8Device.SysConfig;
using PriviZo.Dll.BackupAndRestore;
using Xunit;

namespace PriviZoTests.BackupAndRestore
{
    public class BackupRestoreTests
    {
        /// <summary>
        /// The own phone of the running test; set by OnOwnPhone and read by Local.
        /// </summary>
        private static global::M8Phone.Phone phone;

        /// <summary>
        /// Runs the test on a seeded stand-in phone of its own (a restore that replaces deletes every
        /// record of the shared one), then points the link back at the shared phone.
        /// </summary>
        private static void OnOwnPhone(Action test)
        {
            // Port 0 lets the system pick a free loopback port, which is released again for the
            // phone to bind.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            phone = new global::M8Phone.Phone(Path.Combine(Path.GetTempPath(), "M8Phone-" + Guid.NewGuid().ToString("N")), port);
            phone.Start();
            // The link is closed before the endpoint changes, so the next call connects to the own
            // phone.
            SocketAgent.Instance.Close();
            SocketAgent.Instance.Endpoint = "127.0.0.1:" + port;
            try
            {
                Seed();
                test();
            }
            finally
            {
                // Runs even when the test fails, so the shared phone is back for the other tests.
                phone.Stop();
                StandInPhone.Start();
            }
        }

        private static string Local(string devicePath)
        {
            return global::M8Phone.DevicePath.ToLocal(phone.Root, devicePath);
        }

        /// <summary>
        /// A record of each kind, a file in each folder, and the settings; the message tone lies
        /// outside the ring folder, so a backup keeps it under Other/.
        /// </summary>
        private static void Seed()
        {
            // Each file holds its own device path, so a restored copy can be checked by content.
            foreach (string file in new[] { @"\Disk\UserRing\ring.mp3", @"\Disk\Photo\WallPaper\desk.jpg", @"\Disk\Ebook\book.txt",
                @"\Disk\Themes\blue\theme.xml", @"\Windows\msg.wav" })
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Local(file)));
                File.WriteAllText(Local(file), file);
            }
            // Created empty: restored themes are written below it.
            Directory.CreateDirectory(Local(@"\Windows\Themes"));
            PhoneSetting.SetTone(ToneType.CallRing, @"\Disk\UserRing\ring.mp3");
            PhoneSetting.SetTone(ToneType.MessageTone, @"\Windows\msg.wav");
            PhoneSetting.SetWallpaper(WallpaperType.Desktop_Wallpaper, @"\Disk\Photo\WallPaper\desk.jpg");

            ContactCollection.Instance.Refresh();
            ContactCollection.Instance.BeginEdit();
            Contact contact = ContactCollection.Instance.AddNew();
            // A random suffix keeps the name unique; the 备份 prefix is what the SMS list check
            // looks for.
            contact.DisplayAs = "备份" + Guid.NewGuid().ToString("N").Substring(0, 6);
            contact.AddPhone(M8_CONTACT_LABEL.MOBILE, "13900000006");
            ContactCollection.Instance.EndEdit();
            AlvaLorSmsCollection.Instance.Refresh();
            AlvaLorSmsCollection.Instance.BeginEdit();
            AlvaLorSms sms = AlvaLorSmsCollection.Instance.AddNew();
            sms.MobileNumber = "13900000006";
            sms.Content = "晚上见";
            sms.Time = new DateTime(2026, 12, 1, 20, 0, 0);
            AlvaLorSmsCollection.Instance.EndEdit();
            AlvaLorCallCollection.Instance.Refresh();
            AlvaLorCallCollection.Instance.BeginEdit();
            AlvaLorCallCollection.Instance.Add(new AlvaLorCallItem { CallMobileNumber = "13900000006", CallTimeStamp = new DateTime(2026, 12, 1, 9, 0, 0), DurationTime = TimeSpan.FromSeconds(75) });
            AlvaLorCallCollection.Instance.EndEdit();
            AlvaLorAppointmentCollection.Instance.Refresh();
            AlvaLorAppointmentCollection.Instance.BeginEdit();
            AlvaLorAppointmentItem appointment = AlvaLorAppointmentCollection.Instance.AddNew();
            appointment.Subject = "开会";
            appointment.StartDate = new DateTime(2026, 12, 2, 10, 0, 0);
            appointment.Duration = 60;
            AlvaLorAppointmentCollection.Instance.EndEdit();
        }

        /// <summary>Backs up the kinds named (all when none) through the form and returns the archive.</summary>
        private static string Backup(string memo, params string[] kinds)
        {
            string archive = Path.Combine(Path.GetTempPath(), "backup-" + Guid.NewGuid().ToString("N") + ".zip");
            using (BackupForm form = new BackupForm())
            {
                form.Show();
                ListView support = Dialogs.Field<ListView>(form, "lvwSupport");
                foreach (ListViewItem item in support.Items)
                    item.Selected = kinds.Length == 0 || kinds.Contains(item.Text);
                Dialogs.Invoke(form, "btnLeftToRight_Click");
                Dialogs.Field<NdTextBox>(form, "txtMenu").Text = memo;
                // The private Backup method is called with the archive path and must report
                // success.
                Assert.True((bool)typeof(BackupForm).GetMethod("Backup", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(form, new object[] { archive }));
                Dialogs.Invoke(form, "btnClose_Click");
                // Close also disposes the form.
                Assert.True(form.IsDisposed);
            }
            return archive;
        }

        private static List<string> Entries(string archive)
        {
            // Zip entry names use '/' between folders, which the callers split on.
            using (ZipFile zip = new ZipFile(archive))
                return zip.Cast<ZipEntry>().Select(e => e.Name).ToList();
        }

        [Fact]
        public void Backup_writes_one_entry_a_chosen_kind_beside_the_memo_and_settings_and_says_when_none_is_chosen()
        {
            OnOwnPhone(delegate
            {
                using (BackupForm form = new BackupForm())
                using (Dialogs.Answer(DialogResult.OK))
                {
                    form.Show();
                    ListView support = Dialogs.Field<ListView>(form, "lvwSupport"), back = Dialogs.Field<ListView>(form, "lvwBack");
                    Dialogs.Field<NdButton>(form, "btnSupportSelectAll").PerformClick();
                    Dialogs.Field<NdButton>(form, "btnSupportReSelect").PerformClick();
                    Assert.Empty(support.SelectedItems);
                    // With no kind chosen, Backup answers with exactly one message.
                    int answered = Dialogs.Answered.Count;
                    Dialogs.Invoke(form, "btnBackup_Click");
                    Assert.Equal(answered + 1, Dialogs.Answered.Count);
                    support.Items[0].Selected = true;
                    Dialogs.Invoke(form, "btnLeftToRight_Click");
                    Dialogs.Field<NdButton>(form, "btnBackSelectAll").PerformClick();
                    Dialogs.Invoke(form, "btnRightToLeft_Click");
                    // All 8 kinds are back on the left after the round trip.
                    Assert.Equal(8, support.Items.Count);
                    Assert.Empty(back.Items);
                }

                // The memo and settings are always written, even with an empty memo. Ordinal order
                // puts uppercase names first, so "callTable.xml" sorts last.
                Assert.Equal(new[] { "Memo.txt", "Setting.xml", "SmsTable.xml" }, Entries(Backup("", "短信")).OrderBy(n => n, StringComparer.Ordinal));
                List<string> all = Entries(Backup("旧手机"));
                Assert.Equal(new[] { "Appointment.xml", "Book", "ContactTable.xml", "Memo.txt", "Other", "Ring", "Setting.xml", "SmsTable.xml", "Theme", "WallPaper", "callTable.xml" },
                    all.Select(n => n.Split('/')[0]).Distinct().OrderBy(n => n, StringComparer.Ordinal));
                // The message tone lies outside the ring folder, so it is kept as
                // Other/MessageTone.wav.
                Assert.Subset(new HashSet<string>(all), new HashSet<string> { "Ring/ring.mp3", "WallPaper/desk.jpg", "Book/book.txt", "Theme/blue/theme.xml", "Other/MessageTone.wav" });
            });
        }

        [Fact]
        public void Restore_shows_the_archive_then_replaces_or_adds_and_puts_files_and_settings_back()
        {
            OnOwnPhone(delegate
            {
                string archive = Backup("旧手机");
                // Seeding again gives each kind two records. The two deleted files and the changed
                // tone are what the restore must put back.
                Seed();
                File.Delete(Local(@"\Windows\msg.wav"));
                File.Delete(Local(@"\Disk\Ebook\book.txt"));
                PhoneSetting.SetTone(ToneType.MessageTone, @"\Disk\UserRing\ring.mp3");
                string notArchive = Path.GetTempFileName();
                File.WriteAllText(notArchive, "不是备份");
                Func<int[]> counts = () =>
                {
                    ContactCollection.Instance.Refresh();
                    AlvaLorSmsCollection.Instance.Refresh();
                    AlvaLorCallCollection.Instance.Refresh();
                    AlvaLorAppointmentCollection.Instance.Refresh();
                    return new[] { ContactCollection.Instance.Count, AlvaLorSmsCollection.Instance.Count, AlvaLorCallCollection.Instance.Count, AlvaLorAppointmentCollection.Instance.Count };
                };
                Assert.Equal(new[] { 2, 2, 2, 2 }, counts());

                using (RestoreForm form = new RestoreForm())
                {
                    form.Show();
                    // With No as the answer, each kind drops back to its single archived record.
                    using (Dialogs.Answer(DialogResult.No))
                    {
                        Func<string, bool> open = file => (bool)typeof(RestoreForm).GetMethod("OpenArchive", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(form, new object[] { file });
                        int answered = Dialogs.Answered.Count;
                        // As in a new run, no contact has been read yet: the SMS list still names the sender.
                        ContactCollection.Instance.Clear();
                        Assert.True(open(archive));
                        Assert.StartsWith("备份", Dialogs.Field<ListView>(form, "lvSMS").Items[0].SubItems[1].Text);
                        // A file that is not an archive fails with one message and clears the
                        // contact choice, so the archive is opened again.
                        Assert.False(open(notArchive));
                        Assert.Equal(answered + 1, Dialogs.Answered.Count);
                        Assert.False(Dialogs.Field<CheckBox>(form, "chkContact").Checked);
                        Assert.True(open(archive));
                        Assert.Equal("旧手机", Dialogs.Field<NdTextBox>(form, "txtMemo").Text);
                        foreach (string list in new[] { "lvContact", "lvSMS", "lvCallLog", "lvCalendar" })
                            Assert.Single(Dialogs.Field<ListView>(form, list).Items);
                        Assert.True(Dialogs.Field<CheckBox>(form, "chkTheme").Checked);
                        Assert.False(Dialogs.Field<CheckBox>(form, "chkDestopItems").Enabled);
                        Dialogs.Invoke(form, "btnRestore_Click");
                    }
                    Assert.Equal(new[] { 1, 1, 1, 1 }, counts());
                    Assert.True(File.Exists(Local(@"\Disk\Ebook\book.txt")));
                    // Themes are restored under \Windows\Themes\Default3.
                    Assert.True(File.Exists(Local(@"\Windows\Themes\Default3\blue\theme.xml")));
                    Assert.Equal(@"\Windows\msg.wav", File.ReadAllText(Local(@"\Windows\msg.wav")));
                    Assert.Equal(@"\Windows\msg.wav", PhoneSetting.GetTone(ToneType.MessageTone));

                    Dialogs.Field<CheckBox>(form, "chkSMS").Checked = false;
                    using (Dialogs.Answer(DialogResult.Yes))
                        Dialogs.Invoke(form, "btnRestore_Click");
                    // With Yes, the archived records are added: three kinds reach 2, while
                    // unchecked SMS stays at 1.
                    Assert.Equal(new[] { 2, 1, 2, 2 }, counts());
                    Dialogs.Invoke(form, "btnClose_Click");
                    Assert.True(form.IsDisposed);
                }
            });
        }
    }
}
