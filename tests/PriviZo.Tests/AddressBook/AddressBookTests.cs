using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DalneVik.PelriRix;
using M8Common;
using M8Device;
using M8Device.PocketOutlook;
using PriviZo.Dll.AddressBook;
using Xunit;

namespace PriviZoTests.AddressBook
{
    /// <summary>
    /// The address book's jobs through its forms' handlers, against the stand-in phone, and the rules they rest on.
    /// </summary>
    public class AddressBookTests
    {
        private const string Group = "AB测试组";
        /// <summary>
        /// Static, so the three contacts are added once per test process, although every test calls
        /// Seed.
        /// </summary>
        private static bool seeded;

        /// <summary>Three contacts on the phone: two in Group, one in none.</summary>
        private static void Seed()
        {
            // Start and Connect run on every call, ahead of the guard, so a test that left the
            // agent closed still hands the next one a connected phone.
            StandInPhone.Start();
            SocketAgent.Instance.Connect();
            if (seeded)
                return;
            seeded = true;
            // The phone's folder for contact photos.
            Directory.CreateDirectory(StandInPhone.Local(DeviceDirectory.ContactPhotoFolder));
            ContactCollection all = ContactCollection.Instance;
            all.Refresh();
            all.AddGroup(Group);
            Put("张", "三丰", Group, M8_CONTACT_LABEL.MOBILE, "13911110001");
            Put("李", "四", "", M8_CONTACT_LABEL.HOME, "02022220002");
            Put("王", "五", Group, M8_CONTACT_LABEL.WORK, "07553330003");
        }

        private static Contact Put(string last, string first, string groups, M8_CONTACT_LABEL label, string number)
        {
            // Rows and OnPhone find contacts by DisplayAs, e.g. "张" + "三丰" gives "张三丰".
            Contact c = new Contact { LastName = last, FirstName = first, DisplayAs = last + first, Groups = groups };
            c.AddPhone(label, number);
            ContactCollection.Instance.Add(c);
            // A false here means the phone did not store the contact, and every later lookup by
            // name would fail far from the cause.
            Assert.True(c.Update());
            return c;
        }

        /// <summary>Opens the form and waits until it has loaded the phone's contacts.</summary>
        private static ContactManagementForm Open(string numbers = null)
        {
            Seed();
            ContactManagementForm form = numbers == null ? new ContactManagementForm() : new ContactManagementForm(numbers);
            form.Show();
            // The list is read only after mIsBusy clears, so asserts never see a half-loaded form.
            Pump(() => !F<bool>(form, "mIsBusy"));
            return form;
        }

        /// <summary>
        /// Pumps window messages until done holds or 20 seconds pass. The last assert turns a
        /// timeout into a failure instead of letting the test go on.
        /// </summary>
        internal static void Pump(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!done() && DateTime.Now < end)
                Application.DoEvents();
            Assert.True(done());
        }

        internal static T F<T>(object o, string name)
        {
            return Dialogs.Field<T>(o, name);
        }

        /// <summary>
        /// Reaches private handlers too. It takes the first method with that name and parameter
        /// count, so two overloads with the same count can't be told apart.
        /// </summary>
        internal static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
                .First(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(o, args);
        }

        private static ListView List(ContactManagementForm form)
        {
            return F<ListView>(form, "lvwContacts");
        }

        private static List<string> Names(ContactManagementForm form)
        {
            return List(form).Items.Cast<ListViewItem>().Select(r => r.Text).ToList();
        }

        private static void Select(ContactManagementForm form, string name)
        {
            ListViewItem row = List(form).Items.Cast<ListViewItem>().First(r => r.Text == name);
            // Goes through the form's own SelectRow, so the edit views load the contact as they
            // would on a click.
            Call(form, "SelectRow", row.Index);
        }

        private static string State(ContactManagementForm form)
        {
            return form.GetType().GetField("cState", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form).ToString();
        }

        private static void Search(ContactManagementForm form, string text)
        {
            F<NdSearchBox>(form, "txtSearch").Text = text;
            // The tick is raised by hand, so the search applies at once instead of after the
            // timer's interval.
            Dialogs.Invoke(form, "timer_Tick");
        }

        private static NdTextBox Box(object view, string name)
        {
            return F<NdTextBox>(view, name);
        }

        private static Contact OnPhone(string displayAs)
        {
            // Reloads from the phone, so checks see what was stored rather than the objects the
            // form edited.
            ContactCollection.Instance.Refresh();
            return ContactCollection.Instance.Cast<Contact>().FirstOrDefault(c => c.DisplayAs == displayAs);
        }

        [Fact]
        public void Open_loads_groups_and_list_and_a_disconnect_stops_editing()
        {
            using (ContactManagementForm form = Open())
            {
                TreeView tree = F<NdTreeView>(form, "tvwTree");
                Assert.Equal("所有联系人", tree.Nodes[0].Text);
                Assert.Contains(Group, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal("其他", tree.Nodes[tree.Nodes.Count - 1].Text);
                Assert.Equal(ContactCollection.Instance.Count, List(form).Items.Count);
                ListViewItem row = List(form).Items.Cast<ListViewItem>().First(r => r.Text == "张三丰");
                Assert.Equal("13911110001", row.SubItems[2].Text);
                Assert.Equal("共 " + List(form).Items.Count + " 个联系人", F<Label>(form, "lblDisplay").Text);
                Assert.True(F<NdButton>(form, "btnAdd").Enabled);

                SocketAgent.Instance.Close();
                // The form only reaches IsDisconnect while messages are pumped.
                Pump(() => State(form) == "IsDisconnect");
                Assert.False(F<NdButton>(form, "btnAdd").Enabled);
                Assert.False(F<SplitContainer>(form, "scContact").Panel2.Enabled);
                Assert.Contains("没有连接", F<Label>(form, "lblInfo").Text);
                form.Close();
            }
            // Reconnects after the form is gone, so later tests in the process start connected.
            SocketAgent.Instance.Connect();
        }

        [Fact]
        public void A_group_filters_the_list_and_the_view_follows_the_selection()
        {
            using (ContactManagementForm form = Open())
            {
                TreeView tree = F<NdTreeView>(form, "tvwTree");
                tree.SelectedNode = tree.Nodes.Cast<TreeNode>().First(n => n.Text == Group);
                Dialogs.Invoke(form, "m_contactManage_GroupChanged"); // the tree is rebuilt on the same group
                // Only the seeded names are compared, since other tests add contacts to the same
                // phone.
                Assert.Equal(new[] { "张三丰", "王五" }, Names(form).Where(n => n == "张三丰" || n == "王五" || n == "李四"));
                Assert.True(Names(form).All(n => ContactCollection.Instance.Cast<Contact>().First(c => c.DisplayAs == n).IsBelongToGroup(Group)));
                // The last node, "其他", holds the contacts in no group, so 李四 appears there and 张三丰
                // does not.
                tree.SelectedNode = tree.Nodes[tree.Nodes.Count - 1];
                Assert.Contains("李四", Names(form));
                Assert.DoesNotContain("张三丰", Names(form));

                tree.SelectedNode = tree.Nodes[0];
                object view = F<ContactEditForm>(form, "m_simpleView");
                Select(form, "李四");
                Assert.Equal("李", Box(view, "txtLastName").Text);
                Assert.Equal("02022220002", Box(view, "txtHomeNum").Text);
                int index = List(form).SelectedIndices[0];
                // Next from row 0, otherwise Prev, so the move always lands on a row that exists:
                // 0 goes to 1, 3 goes to 2.
                Dialogs.Invoke(form, index == 0 ? "btnNext_Click" : "btnPrev_Click");
                Assert.Equal(index == 0 ? 1 : index - 1, List(form).SelectedIndices[0]);
                Assert.Equal(((Contact)List(form).SelectedItems[0].Tag).LastName, Box(view, "txtLastName").Text);

                Dialogs.Invoke(form, "btnCollapsed_Click");
                Assert.True(F<SplitContainer>(form, "scContact").Panel1Collapsed);
                Dialogs.Invoke(form, "btnCollapsed_Click");
                Assert.False(F<SplitContainer>(form, "scContact").Panel1Collapsed);
                form.Close();
            }
        }

        [Fact]
        public void Both_views_show_and_edit_the_same_contact_and_cancel_drops_the_edits()
        {
            using (ContactManagementForm form = Open())
            {
                Select(form, "张三丰");
                object simple = F<ContactEditForm>(form, "m_simpleView");
                // Typing into a field is enough to put the form in IsEditing.
                Box(simple, "txtCompany").Text = "峨眉";
                Assert.Equal("IsEditing", State(form));
                F<NdRadioButton>(form, "rbnDetail").Checked = true;
                object detail = F<ContactDetailEditForm>(form, "m_detailView");
                Assert.Equal("峨眉", Box(detail, "txtCompany").Text);
                Assert.Equal("张三丰", Box(detail, "txtFillAs").Text);
                Assert.Equal("13911110001", Box(detail, "txtMobileNum").Text);

                Dialogs.Invoke(form, "btnCancel_Click");
                Assert.Equal("IsNormal", State(form));
                // Cancel clears the view, and the contact object keeps its stored empty company.
                Assert.Equal("", Box(detail, "txtCompany").Text);
                Assert.Equal("", ((Contact)List(form).SelectedItems[0].Tag).CompanyName);
                form.Close();
            }
        }

        [Fact]
        public void Add_saves_a_detailed_contact_to_the_phone_refuses_no_name_and_takes_the_start_numbers()
        {
            string photo = Path.Combine(Path.GetTempPath(), "ab-photo.png");
            using (Bitmap image = new Bitmap(40, 30))
                image.Save(photo);
            using (ContactManagementForm form = Open())
            using (Dialogs.Answer(DialogResult.OK))
            {
                F<NdRadioButton>(form, "rbnDetail").Checked = true;
                object view = F<ContactDetailEditForm>(form, "m_detailView");
                Dialogs.Invoke(form, "btnAdd_Click");
                Box(view, "txtMobileNum").Text = "13700000009";
                int answered = Dialogs.Answered.Count;
                Dialogs.Invoke(form, "btnSave_Click");
                // Saving with no name shows exactly one message, answered OK, and the form stays
                // in IsAdding.
                Assert.Equal(answered + 1, Dialogs.Answered.Count);
                Assert.Equal("IsAdding", State(form));

                Box(view, "txtLastName").Text = "赵";
                Box(view, "txtFirstName").Text = "六";
                Box(view, "txtBirthday").Text = "1965-03-04";
                Box(view, "txtRing").Text = @"\Disk\UserRing\ring.mp3";
                ContextMenuStrip fields = F<ContextMenuStrip>(view, "AddFieldMenu");
                ToolStripItem email = fields.Items.Cast<ToolStripItem>().First(i => i.Text == "邮箱");
                Call(view, "AddFieldMenu_ItemClicked", fields, new ToolStripItemClickedEventArgs(email));
                ContactItem row = F<FlowLayoutPanel>(view, "flpContainer").Controls.OfType<ContactItem>().Last();
                row.Text = "zhao@example.com";
                ContextMenuStrip labels = F<ContextMenuStrip>(view, "LabelSelectionMenu");
                // Points the label menu at the new email row, as opening the menu from that row
                // would.
                labels.Tag = row;
                Call(view, "LabelSelectionMenu_ItemClicked", labels, new ToolStripItemClickedEventArgs(labels.Items.Cast<ToolStripItem>().First(i => i.Text == "工作")));
                Call(view, "AddImage", photo);
                Dialogs.Invoke(form, "btnSave_Click");

                Assert.Equal("IsNormal", State(form));
                Assert.Equal("赵六", List(form).SelectedItems[0].Text);
                Contact saved = OnPhone("赵六");
                Assert.Equal("13700000009", saved.Phone.Single().PhoneNumber);
                // "工作" is stored as the WORK label.
                Assert.Equal((int)M8_CONTACT_LABEL.WORK, saved.Email.Single().Label);
                Assert.Equal("zhao@example.com", saved.Email.Single().Email);
                Assert.Equal(new DateTime(1965, 3, 4), saved.Birthday);
                Assert.Equal(@"\Disk\UserRing\ring.mp3", saved.RingTone);
                Assert.True(File.Exists(StandInPhone.Local(saved.Picture)));
                form.Close();
            }
            // With start numbers the form opens in IsAdding. The first number fills txtHomeNum and
            // 0201234 appears in an added row. The empty entry between the two semicolons is part
            // of the input.
            using (ContactManagementForm form = Open("13611112222;;0201234"))
            {
                Assert.Equal("IsAdding", State(form));
                object view = F<ContactDetailEditForm>(form, "m_detailView");
                Assert.Equal("13611112222", Box(view, "txtHomeNum").Text);
                Assert.Contains("0201234", F<FlowLayoutPanel>(view, "flpContainer").Controls.OfType<ContactItem>().Select(i => i.Text));
                Dialogs.Invoke(form, "btnCancel_Click");
                form.Close();
            }
        }

        [Fact]
        public void Delete_removes_the_selected_contacts_after_confirmation_and_typing_into_an_empty_view_adds()
        {
            Seed();
            // A contact of its own, so the deletion leaves the seeded ones for other tests.
            Put("钱", "七", "", M8_CONTACT_LABEL.MOBILE, "13500000007");
            using (ContactManagementForm form = Open())
            {
                Select(form, "钱七");
                using (Dialogs.Answer(DialogResult.Cancel))
                    Dialogs.Invoke(form, "btnDelete_Click");
                Assert.Contains("钱七", Names(form));
                using (Dialogs.Answer(DialogResult.OK))
                    Dialogs.Invoke(form, "btnDelete_Click");
                Assert.DoesNotContain("钱七", Names(form));
                Assert.Null(OnPhone("钱七"));

                Search(form, "没有这个人");
                Assert.Empty(Names(form));
                // With the list empty, typing starts a new contact (IsAdding) instead of editing
                // one.
                Box(F<ContactEditForm>(form, "m_simpleView"), "txtLastName").Text = "周";
                Assert.Equal("IsAdding", State(form));
                Dialogs.Invoke(form, "btnCancel_Click");
                form.Close();
            }
        }

        [Fact]
        public void Search_by_name_number_and_pinyin_initials_index_jump_and_column_sort()
        {
            using (ContactManagementForm form = Open())
            {
                // "zsf" are the pinyin initials of 张三丰.
                Search(form, "zsf");
                Assert.Equal(new[] { "张三丰" }, Names(form));
                // Part of 王五's number, 07553330003, is enough to match.
                Search(form, "3330003");
                Assert.Equal(new[] { "王五" }, Names(form));
                Search(form, "李");
                Assert.Equal(new[] { "李四" }, Names(form));
                // Clears the search so the index jump and the sort work on the whole list.
                Search(form, "");

                IndexLabel index = F<IndexLabel>(form, "indexLabel1");
                typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(index, new object[] { new MouseEventArgs(MouseButtons.Left, 1, index.Width / 2, (2 * ('W' - 'A') + 1) * index.Height / 52, 0) });
                Assert.Equal('W', PinYin.GetFirstLetter(List(form).SelectedItems[0].Text[0]));

                // The first click on the number column sorts it ascending; the second reverses
                // that order.
                Call(form, "lvwContacts_ColumnClick", null, new ColumnClickEventArgs(2));
                List<string> up = List(form).Items.Cast<ListViewItem>().Select(r => r.SubItems[2].Text).ToList();
                Assert.Equal(up.OrderBy(s => s, StringComparer.OrdinalIgnoreCase), up);
                Call(form, "lvwContacts_ColumnClick", null, new ColumnClickEventArgs(2));
                Assert.Equal(Enumerable.Reverse(up), List(form).Items.Cast<ListViewItem>().Select(r => r.SubItems[2].Text));
                form.Close();
            }
        }

        [Fact]
        public void More_menu_refreshes_from_the_phone_and_selects_all_none_or_the_rest()
        {
            using (ContactManagementForm form = Open())
            {
                // Added on the phone after the form loaded, so it shows only once the refresh has
                // run.
                Put("孙", "八", "", M8_CONTACT_LABEL.MOBILE, "13300000008");
                Dialogs.Invoke(form, "menuRefresh_Click");
                Pump(() => !F<bool>(form, "mIsBusy"));
                Assert.Contains("孙八", Names(form));

                Select(form, "孙八");
                Dialogs.Invoke(form, "menuReselect_Click");
                // Reselect inverts the selection: every row but 孙八 ends up selected.
                Assert.Equal(List(form).Items.Count - 1, List(form).SelectedItems.Count);
                Assert.False(List(form).Items.Cast<ListViewItem>().First(r => r.Text == "孙八").Selected);
                Dialogs.Invoke(form, "menuSelectAll_Click");
                Assert.Equal(List(form).Items.Count, List(form).SelectedItems.Count);
                Dialogs.Invoke(form, "menuSelectNone_Click");
                Assert.Equal(0, List(form).SelectedItems.Count);
                form.Close();
            }
        }

        [Fact]
        public void Close_asks_about_unsaved_edits()
        {
            using (ContactManagementForm form = Open())
            {
                Select(form, "王五");
                Box(F<ContactEditForm>(form, "m_simpleView"), "txtCompany").Text = "未保存";
                using (Dialogs.Answer(DialogResult.Cancel))
                    form.Close();
                Assert.True(form.Visible);
                using (Dialogs.Answer(DialogResult.No))
                    form.Close();
                Assert.True(form.IsDisposed);
                Assert.Equal("", OnPhone("王五").CompanyName);
            }
        }

        [Fact]
        public void A_failed_save_keeps_the_edit_in_the_view_and_the_stored_contact_unchanged()
        {
            using (ContactManagementForm form = Open())
            using (Dialogs.Answer(DialogResult.OK))
            {
                Select(form, "李四");
                Contact li = (Contact)List(form).SelectedItems[0].Tag;
                Box(F<ContactEditForm>(form, "m_simpleView"), "txtCompany").Text = "没存上";
                string endpoint = SocketAgent.Instance.Endpoint;
                SocketAgent.Instance.Close();
                // Port 1 on the loopback address is expected to refuse the connection, so the save
                // fails.
                SocketAgent.Instance.Endpoint = "127.0.0.1:1";
                int answered = Dialogs.Answered.Count;
                Dialogs.Invoke(form, "btnSave_Click");
                // The endpoint and connection are restored before any assert, so a failing assert
                // still leaves later tests connected.
                SocketAgent.Instance.Endpoint = endpoint;
                SocketAgent.Instance.Connect();
                Assert.Equal(answered + 1, Dialogs.Answered.Count);
                // The stored contact object is unchanged while the view still shows the typed
                // text.
                Assert.Equal("", li.CompanyName);
                Assert.Equal("没存上", Box(F<ContactEditForm>(form, "m_simpleView"), "txtCompany").Text);
                form.Close();
            }
        }

        [Fact]
        public void Pinyin_initials_come_from_the_gb2312_ranges()
        {
            // The first and last hanzi of a letter's range, letters, digits and a character outside GB2312 level 1.
            Assert.Equal("ABBZAX9夨", PinYin.GetFirstLetters("啊芭薄座ax9夨"));
        }
    }
}
