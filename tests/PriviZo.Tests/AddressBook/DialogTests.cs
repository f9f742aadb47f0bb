using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DalneVik.PelriRix;
using M8Device;
using M8Device.PocketOutlook;
using PriviZo.Dll.AddressBook;
using PriviZo.SDK.Utility;
using SolvaVel.UILibrary.CustomControl;
using Xunit;
using static PriviZoTests.AddressBook.AddressBookTests;

namespace PriviZoTests.AddressBook
{
    /// <summary>
    /// The address book's dialogs, import and export through the forms' own code (the phone is shared: own names only).
    /// </summary>
    public class DialogTests
    {
        /// <summary>
        /// Every test starts here, so the link to the shared phone is up before
        /// ContactCollection.Instance is used.
        /// </summary>
        private static ContactCollection Phone()
        {
            StandInPhone.Start();
            SocketAgent.Instance.Connect();
            return ContactCollection.Instance;
        }

        /// <summary>
        /// A full card: mobile, home and fax phones, a work e-mail and a home address. DisplayAs is
        /// last + first, so Card("导出", "甲") shows as "导出甲", the name the export checks and OnPhone
        /// look for.
        /// </summary>
        private static Contact Card(string last, string first)
        {
            Contact c = new Contact { LastName = last, FirstName = first, DisplayAs = last + first, CompanyName = "对话公司" };
            c.AddPhone(M8_CONTACT_LABEL.MOBILE, "13900000001");
            c.AddPhone(M8_CONTACT_LABEL.HOME, "02000000002");
            c.AddPhone(M8_CONTACT_LABEL.FAX, "02000000003");
            c.AddEmail(M8_CONTACT_LABEL.WORK, last + "@example.com");
            c.AddAddress(M8_CONTACT_LABEL.HOME, "长街1号", "广州", "广东", "中国", "510000");
            return c;
        }

        /// <summary>
        /// Refreshes first so records written by a form are read back from the phone. Single throws
        /// on a missing or doubled name, so names used here must be unique on the shared phone.
        /// </summary>
        private static Contact OnPhone(string name)
        {
            Phone().Refresh();
            return ContactCollection.Instance.Cast<Contact>().Single(c => c.DisplayAs == name);
        }

        [Fact]
        public void Address_country_list_date_and_categories_write_back_on_ok_only()
        {
            AddressProperty address = new AddressProperty(M8_CONTACT_LABEL.HOME, "长街1号", "广州", "广东", "中国", "510000");
            // Close first, then OK, on the same AddressProperty. The close pass must leave City as
            // 广州 before the OK pass can show the write-back.
            foreach (bool ok in new[] { false, true })
                using (AddressEditForm form = new AddressEditForm { Address = address })
                {
                    form.Show();
                    ComboBox country = F<ComboBox>(form, "cbbCountry");
                    // The country list holds one item per row of the ISO table.
                    Assert.Equal(ISOCountry.ISOTable.Rows.Count, country.Items.Count);
                    Assert.Equal("中国", country.Text);
                    F<NdTextBox>(form, "txtCity").Text = "深圳";
                    country.Text = "日本";
                    Dialogs.Invoke(form, ok ? "btnOk_Click" : "btnClose_Click");
                    Assert.Equal(ok ? "深圳" : "广州", address.City);
                }
            // Country and Street are checked once both passes are done: the OK pass set the
            // country, and the street was never edited.
            Assert.Equal("日本", address.Country);
            Assert.Equal("长街1号", address.Street);

            using (DateChooseForm form = new DateChooseForm(new DateTime(1960, 5, 6)))
            {
                // The calendar's today mark is the current date, not the date the form was given.
                Assert.Equal(DateTime.Today, F<MonthCalendar>(form, "mCalendar").TodayDate);
                Dialogs.Invoke(form, "btnOk_Click");
                Assert.Equal(new DateTime(1960, 5, 6), form.Date);
                // Clear drops the date that OK had just confirmed.
                Dialogs.Invoke(form, "btnClear_Click");
                Assert.Null(form.Date);
            }

            // The groups must exist on the phone for CategoriesForm to list them.
            Phone().AddGroup("对话组一", "对话组二");
            using (CategoriesForm form = new CategoriesForm { Categories = "对话组二" })
            {
                form.Show();
                ListView list = F<ListView>(form, "lvwList");
                Assert.True(list.Items.Cast<ListViewItem>().Single(i => i.Text == "对话组二").Checked);
                list.Items.Cast<ListViewItem>().Single(i => i.Text == "对话组一").Checked = true;
                Dialogs.Invoke(form, "btnOK_Click");
                // Categories is one joined string; the order is not part of the rule, so the
                // groups are sorted before comparing.
                Assert.Equal(new[] { "对话组一", "对话组二" }, ContactCollection.SplitGroups(form.Categories).OrderBy(g => g));
            }
        }

        [Fact]
        public void Group_edit_refuses_bad_names_with_the_reason_and_applies_add_rename_delete_on_the_phone()
        {
            ContactCollection phone = Phone();
            phone.AddGroup("对话改名前", "对话待删");
            using (GroupEditForm form = new GroupEditForm())
            {
                form.Show();
                FlowLayoutPanel rows = F<FlowLayoutPanel>(form, "flowLayoutPanel");
                // Finds a row by the text in its "box" control; First throws if no row has that
                // name.
                Func<string, Control> row = name => rows.Controls.Cast<Control>().First(r => r.Controls["box"].Text == name);
                ErrorProvider tip = F<ErrorProvider>(form, "errorTip");
                // Add appends an empty row at the end, which is the one taken next.
                Dialogs.Invoke(form, "btnAdd_Click");
                Control added = rows.Controls[rows.Controls.Count - 1].Controls["box"];
                // Each refused name paired with a word its error tip must contain: empty, already
                // on the phone, and a comma.
                foreach (string[] bad in new[] { new[] { "", "不能为空" }, new[] { "对话待删", "已经存在" }, new[] { "甲,乙", "逗号" } })
                {
                    added.Text = bad[0];
                    Dialogs.Invoke(form, "btnOk_Click");
                    // A refused name keeps the dialog open with Cancel.
                    Assert.Equal(DialogResult.Cancel, form.DialogResult);
                    Assert.Contains(bad[1], tip.GetError(added));
                }
                added.Text = "对话新组";
                row("对话改名前").Controls["box"].Text = "对话改名后";
                // Each row's only button deletes that row.
                row("对话待删").Controls.OfType<NdButton>().Single().PerformClick();
                Dialogs.Invoke(form, "btnOk_Click");
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            // Read back from the phone, so the add, rename and delete must all have been applied
            // there, not just in the form.
            List<string> groups = phone.GetGroups().Select(g => g.GroupName).ToList();
            Assert.Contains("对话新组", groups);
            Assert.Contains("对话改名后", groups);
            Assert.DoesNotContain("对话改名前", groups);
            Assert.DoesNotContain("对话待删", groups);
        }

        [Fact]
        public void Select_form_gives_all_selected_or_reselected_contacts()
        {
            Contact a = Card("选", "一"), b = Card("选", "二"), c = Card("选", "三");
            // The flag per contact is its selected state, and OK writes back into this same
            // dictionary.
            Dictionary<Contact, bool> all = new Dictionary<Contact, bool> { { a, false }, { b, true }, { c, false } };
            using (SelectForm form = new SelectForm(all) { Title = "导出" })
            {
                form.Show();
                Assert.Equal("导出", F<Label>(form, "lblTitle").Text);
                Assert.True(F<NdRadioButton>(form, "rbtnSelected").Checked);
                // SelectedList fills the selected list with each contact's DisplayAs.
                form.SelectedList = new List<Contact> { a, c };
                Assert.Equal(new[] { "选一", "选三" }, F<ListView>(form, "lvwListSelected").Items.Cast<ListViewItem>().Select(i => i.Text));
                F<NdRadioButton>(form, "rbtnReselect").Checked = true;
                ListView reselect = F<ListView>(form, "lvwListReselected");
                Assert.True(reselect.Visible);
                // Under "reselect", only b is checked, so the reselected choice must win over the
                // a and c given above.
                foreach (ListViewItem item in reselect.Items)
                    item.Checked = item.Text == "选二";
                Dialogs.Invoke(form, "btnOk_Click");
            }
            // Only b ends up true.
            Assert.Equal(new[] { false, true, false }, new[] { all[a], all[b], all[c] });
        }

        [Fact]
        public void Merge_edit_moves_deletes_and_restores_fields_and_ok_hands_the_choice_back()
        {
            // Destination shares the names but has only a work phone and a note, so the rows
            // differ on both sides.
            Contact source = Card("并", "甲"), destination = new Contact { LastName = "并", FirstName = "甲", DisplayAs = "并甲", Note = "旧" };
            destination.AddPhone(M8_CONTACT_LABEL.WORK, "07550000009");
            using (MergeForm form = new MergeForm(source, destination, ConflictHandleType.Edit, true, false))
            {
                form.Show();
                Assert.True(form.IsSkipSame);
                ListView left = F<ListView>(form, "lvwSource"), right = F<ListView>(form, "lvwDestination");
                // A row is found by its value column; First takes the first match.
                Func<ListView, string, ListViewItem> row = (list, text) => list.Items.Cast<ListViewItem>().First(i => i.SubItems[1].Text == text);
                Assert.Equal(1, row(left, "13900000001").ImageIndex); // only the imported contact has it
                Assert.Equal(3, row(left, "并").ImageIndex);          // the same on both sides
                // Moves the mobile and the company to the right side.
                row(left, "13900000001").Selected = row(left, "对话公司").Selected = true;
                Dialogs.Invoke(form, "btnMove_Click");
                row(right, "07550000009").Selected = row(right, "旧").Selected = true;
                Dialogs.Invoke(form, "btnDelete_Click");
                // After the move and delete, the right side's phone group holds only the moved
                // mobile.
                Assert.Equal(new[] { "13900000001" }, right.Items.Cast<ListViewItem>().Where(i => i.Group.Name == "phone").Select(i => i.SubItems[1].Text));
                Dialogs.Invoke(form, "btnRestore_Click");
                Assert.Contains("07550000009", right.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
                // The edits stay in the form until OK; the destination object is still untouched.
                Assert.Equal("", destination.CompanyName);

                // The company is moved again after the restore, so only it and the restored rows
                // reach the destination.
                row(left, "对话公司").Selected = true;
                Dialogs.Invoke(form, "btnMove_Click");
                F<NdCheckBox>(form, "chkNoBother").Checked = true;
                Dialogs.Invoke(form, "btnOk_Click");
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal(ConflictHandleType.Edit, form.ConflictHandle);
                Assert.True(form.IsNoBother);
            }
            // OK wrote the right side back: the company moved after the restore, and the phones as
            // restored (the work phone only).
            Assert.Equal("对话公司", destination.CompanyName);
            Assert.Equal("07550000009", destination.Phone.Single().PhoneNumber);
        }

        /// <summary>Answers each MergeForm that opens with the radio and options given, then OK.</summary>
        private static Timer Merge(List<MergeForm> seen, string radio, string option)
        {
            // A Windows Forms timer ticks only while the UI thread pumps messages, so callers must
            // pump. seen makes each dialog answered once and counts how many opened.
            Timer timer = new Timer { Interval = 30 };
            timer.Tick += delegate
            {
                // ToList, because clicking OK closes the form and changes OpenForms during the
                // loop.
                foreach (MergeForm form in Application.OpenForms.OfType<MergeForm>().Where(f => f.Visible && !seen.Contains(f)).ToList())
                {
                    seen.Add(form);
                    F<NdRadioButton>(form, radio).Checked = true;
                    F<NdCheckBox>(form, option).Checked = true;
                    Dialogs.Invoke(form, "btnOk_Click");
                }
            };
            timer.Start();
            return timer;
        }

        [Fact]
        public void Export_to_xml_vcard_excel_outlook_and_import_back_with_merge_choices_and_cancel()
        {
            ContactCollection phone = Phone();
            List<Contact> mine = new List<Contact> { Card("导出", "甲"), Card("导出", "乙") };
            foreach (Contact c in mine)
            {
                phone.Add(c);
                Assert.True(c.Update());
            }
            // A fresh folder per run, so earlier files cannot satisfy the checks.
            string folder = Path.Combine(Path.GetTempPath(), "ab-export-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            using (ContactManagementForm form = new ContactManagementForm())
            {
                form.Show();
                // Waits for the form's initial load to finish before starting an export.
                Pump(() => !F<bool>(form, "mIsBusy"));
                // ExportHandler is a private nested delegate type; each export method is bound to
                // this form through it.
                Type handler = typeof(ContactManagementForm).GetNestedType("ExportHandler", BindingFlags.NonPublic);
                Action<string, string> export = (method, file) =>
                {
                    Call(form, "Export", Delegate.CreateDelegate(handler, form, method), file, mine);
                    Pump(() => !F<bool>(form, "mIsBusy"));
                };
                export("ExportToXml", Path.Combine(folder, "a.xml"));
                export("ExportToVCard", Path.Combine(folder, "a.vcf"));
                export("ExportToExcel", Path.Combine(folder, "a.xls"));
                // The Outlook export takes no file.
                export("ExportToOutlook", null);
                // The label reflects the last export: two contacts.
                Assert.Equal("已导出 2 个联系人。", F<Label>(form, "lblInfo").Text);
                string vcf = File.ReadAllText(Path.Combine(folder, "a.vcf"));
                // n cards split the text into n + 1 pieces; 2 cards give 3.
                Assert.Equal(2, vcf.Split(new[] { "BEGIN:VCARD" }, StringSplitOptions.None).Length - 1);
                Assert.Contains("FN:导出乙\r\n", vcf);
                // The vCard text of phones, e-mails and addresses, by label.
                Assert.Contains("N:导出;乙\r\n", vcf);
                Assert.Contains("TEL;VOICE;CELL:13900000001\r\n", vcf);
                Assert.Contains("TEL;HOME;VOICE:02000000002\r\n", vcf);
                Assert.Contains("TEL;FAX:02000000003\r\n", vcf);
                Assert.Contains("EMAIL;INTERNET;WORK:导出@example.com\r\n", vcf);
                // ADR keeps the vCard field order: post-office box, extended, street, city,
                // region, postal code, country.
                Assert.Contains("ADR;HOME:;;长街1号;广州;广东;510000;中国\r\n", vcf);
                string[] sheet = File.ReadAllLines(Path.Combine(folder, "a.xls"));
                // Only the header line may start with a byte-order mark.
                Assert.StartsWith("姓名,姓,名,公司,手机", sheet[0].TrimStart('\uFEFF'));
                Assert.StartsWith("导出甲,导出,甲,对话公司,13900000001,02000000002", sheet[1]);

                // Cancel while the XML file is written: no file.
                EventHandler<ImOrExportEventArgs> cancel = delegate { Dialogs.Invoke(form, "btnCancel_Click"); };
                phone.ExportEvent += cancel;
                export("ExportToXml", Path.Combine(folder, "b.xml"));
                // Detached, so later exports run to the end.
                phone.ExportEvent -= cancel;
                Assert.False(File.Exists(Path.Combine(folder, "b.xml")));
                Assert.Equal("导出已取消。", F<Label>(form, "lblInfo").Text);

                // XML back: the first conflict is skipped with "skip identical", so the identical second one is not asked.
                List<MergeForm> seen = new List<MergeForm>();
                // Disposing the timer stops it once the import is done.
                using (Merge(seen, "rbSkip", "chkSkipSame"))
                {
                    Call(form, "ImportFromXml", Path.Combine(folder, "a.xml"));
                    Pump(() => !F<bool>(form, "mIsBusy"));
                }
                // Only the first conflict asked; "skip identical" covered the second.
                Assert.Single(seen);
                // Both contacts already exist, so nothing is added.
                Assert.Equal("导入完成，添加了 0 个联系人。", F<Label>(form, "lblInfo").Text);

                // Outlook back: it holds both (with the e-mail as OTHER) and a third; cover, "don't ask again" covers the second too.
                using (OutlookContact outlook = new OutlookContact())
                {
                    Contact third = new Contact { LastName = "外来", FirstName = "丙", DisplayAs = "外来丙" };
                    third.AddPhone(M8_CONTACT_LABEL.MOBILE, "13800000003");
                    outlook.Add(third);
                    // Outlook's last three entries are the two exports and the new contact, in
                    // that order.
                    Assert.Equal(new[] { "导出甲", "导出乙", "外来丙" }, Enumerable.Range(outlook.Count - 3, 3).Select(i => outlook[i].DisplayAs));
                }
                seen.Clear();
                using (Merge(seen, "rbCover", "chkNoBother"))
                {
                    Call(form, "ImportFromOutlook");
                    // Busy alone is not enough here: the wait also needs a conflict to have been
                    // answered.
                    Pump(() => !F<bool>(form, "mIsBusy") && seen.Count > 0);
                }
                // "Don't ask again" covered the second conflict without a dialog.
                Assert.Single(seen);
                Assert.Contains("外来丙", F<ListView>(form, "lvwContacts").Items.Cast<ListViewItem>().Select(i => i.Text));
                form.Close();
            }
            Assert.Equal("13800000003", OnPhone("外来丙").Phone.Single().PhoneNumber);
            foreach (string name in new[] { "导出甲", "导出乙" })
            {
                Contact c = OnPhone(name);
                // Cover took Outlook's version, where the e-mail came back as OTHER; the fax
                // survives the round trip.
                Assert.Equal((int)M8_CONTACT_LABEL.OTHER, c.Email.Single().Label);
                Assert.Equal("02000000003", c.Phone.Single(p => p.Label == (int)M8_CONTACT_LABEL.FAX).PhoneNumber);
            }
        }

        [Fact]
        public void Business_card_and_line_paint()
        {
            using (VCard card = new VCard { Size = new Size(300, 160), BackColor = Color.White, ForeColor = Color.Black, TitleText = "名片",
                TitleBackgroundColor = Color.Navy, FullName = "名片人", Company = "对话公司", MobileTelephoneNumber = "13900000001" })
            using (StraightLine line = new StraightLine { Size = new Size(40, 9), ForeColor = Color.Red, LineWidth = 1 })
            using (Bitmap image = new Bitmap(300, 160))
            {
                card.DrawToBitmap(image, new Rectangle(0, 0, 300, 160));
                // A point inside the title band, which is painted navy.
                Assert.Equal(Color.Navy.ToArgb(), image.GetPixel(250, 5).ToArgb());
                // Some pixel of the 120 × 60 block from (70, 30) is not white, so the name or
                // company text was drawn.
                Assert.Contains(Enumerable.Range(0, 120).SelectMany(x => Enumerable.Range(30, 60).Select(y => image.GetPixel(70 + x, y).ToArgb())),
                    argb => argb != Color.White.ToArgb());
                line.DrawToBitmap(image, new Rectangle(0, 0, 40, 9));
                // The line's middle row (y 4 of height 9) is red at x 20.
                Assert.Equal(Color.Red.ToArgb(), image.GetPixel(20, 4).ToArgb());
            }
        }
    }
}
