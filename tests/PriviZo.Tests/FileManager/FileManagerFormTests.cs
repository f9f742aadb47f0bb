using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DalneVik.PelriRix;
using M8Device;
using PriviZo.Dll.FileManager;
using Xunit;

namespace PriviZoTests.FileManagerTests
{
    /// <summary>
    /// The file manager's jobs against the stand-in phone, each in its own folder under \Disk\.
    /// </summary>
    public class FileManagerFormTests
    {
        /// <summary>
        /// Each test gets its own folder, so tests never see each other's files. Entries ending in
        /// \ are folders; files hold their own name as text, so "a.txt" is 5 bytes.
        /// </summary>
        private static string NewFolder(params string[] entries)
        {
            StandInPhone.Start();
            // The "N" format is 32 hex digits without hyphens; eight are kept.
            string dir = @"\Disk\fm" + Guid.NewGuid().ToString("N").Substring(0, 8) + @"\";
            // StandInPhone.Local gives the PC path behind a phone path, so files made there appear
            // on the phone.
            Directory.CreateDirectory(StandInPhone.Local(dir));
            foreach (string entry in entries)
                if (entry.EndsWith(@"\"))
                    Directory.CreateDirectory(StandInPhone.Local(dir + entry));
                else
                    File.WriteAllText(StandInPhone.Local(dir + entry), entry);
            return dir;
        }

        private static FileManagerForm Open(string dir)
        {
            FileManagerForm form = new FileManagerForm();
            form.Show();
            // btnNew turns on once the phone is connected; navigating before that finds no phone.
            Dialogs.Pump(() => Field<Control>(form, "btnNew").Enabled);
            Go(form, dir);
            return form;
        }

        /// <summary>
        /// Types the address and clicks go, as a user would.
        /// </summary>
        private static void Go(FileManagerForm form, string path)
        {
            Field<ComboBox>(form, "cmbAddress").Text = path;
            Dialogs.Invoke(form, "btnGoto_Click");
        }

        private static T Field<T>(object form, string name)
        {
            return Dialogs.Field<T>(form, name);
        }

        private static string[] Names(FileManagerForm form)
        {
            return Field<FileListView>(form, "lvwFileList").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        /// <summary>
        /// Sets every item, so items not named are deselected.
        /// </summary>
        private static void Select(FileManagerForm form, params string[] names)
        {
            foreach (ListViewItem item in Field<FileListView>(form, "lvwFileList").Items)
                item.Selected = names.Contains(item.Text);
        }

        [Fact]
        public void Open_shows_the_tree_the_folder_its_details_and_a_picture_preview()
        {
            string dir = NewFolder(@"Sub\", "a.txt");
            using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(20, 10))
                bmp.Save(StandInPhone.Local(dir + "pic.png"), System.Drawing.Imaging.ImageFormat.Png);
            using (FileManagerForm form = Open(dir))
            {
                TreeNode root = Field<TreeView>(form, "tvwFileTree").Nodes[0];
                Assert.Equal("我的手机", root.Text);
                Assert.Contains("Disk", root.Nodes.Cast<TreeNode>().Select(n => n.Text));
                // For "\Disk\fm1a2b3c4d\" the split gives "Disk", "fm1a2b3c4d"; index 1 is the
                // folder's own name.
                Assert.Equal(dir.Trim('\\').Split('\\')[1], Field<TreeView>(form, "tvwFileTree").SelectedNode.Text);
                Assert.Equal(new[] { "Sub", "a.txt", "pic.png" }, Names(form));

                Select(form, "a.txt");
                // "a.txt" holds its own five characters, hence 5 B.
                Assert.Equal("大小：5 B", Field<RichTextBox>(form, "rtBoxSize").Text);
                Assert.Equal("类型：TXT 文件", Field<RichTextBox>(form, "rtBoxExt").Text);
                Assert.StartsWith("修改时间：" + DateTime.Now.Year, Field<RichTextBox>(form, "rtBoxWriteTime").Text);
                Select(form, "pic.png");
                Assert.NotNull(Field<PictureBox>(form, "picBox").Image);
                form.Close();
            }
        }

        [Fact]
        public void Go_to_a_typed_or_picked_address_and_a_missing_path_says_so()
        {
            string dir = NewFolder("a.txt");
            using (FileManagerForm form = Open(@"\"))
            using (Dialogs.Answer(DialogResult.OK))
            {
                Go(form, dir);
                Assert.Equal(new[] { "a.txt" }, Names(form));
                int answered = Dialogs.Answered.Count;
                // A missing path answers one dialog and puts the address back to the last good
                // folder.
                Go(form, dir + "missing");
                Assert.Equal(answered + 1, Dialogs.Answered.Count);
                Assert.Equal(dir, Field<ComboBox>(form, "cmbAddress").Text);

                ComboBox address = Field<ComboBox>(form, "cmbAddress");
                // Picking from the address list navigates without a go click.
                address.SelectedIndex = address.Items.IndexOf(@"\");
                Assert.Equal(@"\", Field<string>(form, "mCurrentPath"));
                Assert.Contains("Disk", Names(form));
                form.Close();
            }
        }

        [Fact]
        public void Back_forward_their_lists_up_and_refresh()
        {
            string dir = NewFolder(@"Sub\");
            using (FileManagerForm form = Open(dir))
            {
                // The path is given without a trailing backslash; the current path gains one.
                Go(form, dir + "Sub");
                Dialogs.Invoke(form, "btnBack_Click");
                Assert.Equal(dir, Field<string>(form, "mCurrentPath"));
                Assert.True(Field<Control>(form, "btnForward").Enabled);
                Dialogs.Invoke(form, "btnForward_Click");
                Assert.Equal(dir + @"Sub\", Field<string>(form, "mCurrentPath"));

                Dialogs.Invoke(form, "btnBackList_Click");
                ContextMenuStrip back = Field<ContextMenuStrip>(form, "mBackContextMenuStrip");
                // The back list is nearest first: the test folder, then the root.
                Assert.Equal(new[] { dir.Trim('\\').Split('\\')[1], "我的手机" }, back.Items.Cast<ToolStripItem>().Take(2).Select(i => i.Text));
                back.Items[0].PerformClick();
                Assert.Equal(dir, Field<string>(form, "mCurrentPath"));
                Dialogs.Invoke(form, "btnForwardList_Click");
                Field<ContextMenuStrip>(form, "mForwardContextMenuStrip").Items[0].PerformClick();
                Assert.Equal(dir + @"Sub\", Field<string>(form, "mCurrentPath"));

                Dialogs.Invoke(form, "btnUp_Click");
                Assert.Equal(dir, Field<string>(form, "mCurrentPath"));
                // Changes made straight on disk show only after refresh; the tree node stays
                // selected and expanded, lists only folders, and keeps the path in Tag.
                File.WriteAllText(StandInPhone.Local(dir + "new.txt"), "x");
                Directory.CreateDirectory(StandInPhone.Local(dir + "Made"));
                Directory.Delete(StandInPhone.Local(dir + "Sub"));
                Dialogs.Invoke(form, "btnRefresh_Click");
                Assert.Equal(new[] { "Made", "new.txt" }, Names(form));
                TreeNode node = Field<TreeView>(form, "tvwFileTree").SelectedNode;
                Assert.Equal(dir, node.Tag);
                Assert.True(node.IsExpanded);
                Assert.Equal(new[] { "Made" }, node.Nodes.Cast<TreeNode>().Select(n => n.Text));
                form.Close();
            }
        }

        [Fact]
        public void New_folder_upload_and_download_with_the_overwrite_prompt()
        {
            string dir = NewFolder();
            string pc = Path.Combine(Path.GetTempPath(), "fm-pc-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(pc);
            File.WriteAllText(Path.Combine(pc, "up.txt"), "from the pc");
            using (FileManagerForm form = Open(dir))
            {
                Dialogs.Invoke(form, "tsmiNewFolder_Click");
                Assert.True(Directory.Exists(StandInPhone.Local(dir + "新建文件夹")));
                // The phone's push of the new folder asks for a refresh; the name edit outlasts it.
                System.Windows.Forms.Timer refresh = Field<System.Windows.Forms.Timer>(form, "mTimer");
                Dialogs.Pump(() => refresh.Enabled);
                System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
                Dialogs.Pump(() => watch.ElapsedMilliseconds > 1000);
                // The label edit box is reached through private ListView fields.
                object items = typeof(ListView).GetField("item_control", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(Field<FileListView>(form, "lvwFileList"));
                TextBox name = Field<TextBox>(items, "edit_text_box");
                Assert.True(name.Visible);
                name.Text = "照片";
                // Enter commits the edit and renames the folder on the phone.
                Dialogs.Call(name, "OnKeyDown", new KeyEventArgs(Keys.Enter));
                Assert.True(Directory.Exists(StandInPhone.Local(dir + "照片")));
                Assert.False(Directory.Exists(StandInPhone.Local(dir + "新建文件夹")));

                DataObject drop = new DataObject(DataFormats.FileDrop, new[] { Path.Combine(pc, "up.txt") });
                // Dropping a PC file on the list uploads it to the current folder.
                Dialogs.Call(form, "lvwFileList_DragDrop", null, new DragEventArgs(drop, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
                Assert.Equal("from the pc", File.ReadAllText(StandInPhone.Local(dir + "up.txt")));
                Assert.Contains("up.txt", Names(form));

                string down = Path.Combine(pc, "down");
                Directory.CreateDirectory(down);
                File.WriteAllText(Path.Combine(down, "up.txt"), "old");
                Select(form, "up.txt");
                // An existing target prompts first: Cancel keeps the old file, Yes overwrites it.
                using (Dialogs.Answer(DialogResult.Cancel))
                    Dialogs.Call(form, "DownloadTo", down);
                Assert.Equal("old", File.ReadAllText(Path.Combine(down, "up.txt")));
                Select(form, "up.txt");
                using (Dialogs.Answer(DialogResult.Yes))
                    Dialogs.Call(form, "DownloadTo", down);
                Assert.Equal("from the pc", File.ReadAllText(Path.Combine(down, "up.txt")));
                // After the transfer the progress bar ends at 100 and the commands are on again.
                Assert.Equal(100, Field<ProgressBar>(Field<M8Common.FileTransfer>(form, "mFileTransfer"), "progressBar").Value);
                Assert.True(Field<Control>(form, "btnNew").Enabled);
                form.Close();
            }
        }

        [Fact]
        public void Delete_asks_first_and_removes_the_selected_items()
        {
            string dir = NewFolder(@"Sub\", "a.txt", "b.txt");
            using (FileManagerForm form = Open(dir))
            {
                Select(form, "Sub", "a.txt");
                using (Dialogs.Answer(DialogResult.Cancel))
                    Dialogs.Invoke(form, "btnRemove_Click");
                Assert.Equal(3, Names(form).Length);
                using (Dialogs.Answer(DialogResult.OK))
                    Dialogs.Invoke(form, "btnRemove_Click");
                Assert.Equal(new[] { "b.txt" }, Names(form));
                Assert.False(Directory.Exists(StandInPhone.Local(dir + "Sub")));
                form.Close();
            }
        }

        [Fact]
        public void The_view_menu_switches_the_list_view()
        {
            using (FileManagerForm form = Open(NewFolder("a.txt")))
            {
                foreach (ToolStripItem item in Field<ContextMenuStrip>(form, "mViewContextMenuStrip").Items)
                {
                    item.PerformClick();
                    Assert.Equal((View)item.Tag, Field<FileListView>(form, "lvwFileList").View);
                }
                form.Close();
            }
        }

        [Fact]
        public void Favourites_add_go_organise_and_cancel()
        {
            string dir = NewFolder(@"Sub\");
            string local = Path.Combine(M8Computer.ComputerFolder.Temp, "FileFavorite.dll");
            string remote = @"\Windows\FileFavorite.dll";
            // The local copy is deleted so none from an earlier run is read.
            File.Delete(local);
            Directory.CreateDirectory(StandInPhone.Local(@"\Windows"));
            using (FileManagerForm form = Open(dir + "Sub"))
            {
                using (Dialogs.Answer<AddFavorForm>(f => Dialogs.Invoke(f, "btnOk_Click")))
                    Dialogs.Invoke(form, "tsmiAddFavorite_Click");
                // Each favourite is a line "name<TAB>path", the path ending in a backslash.
                Assert.Equal("Sub\t" + dir + @"Sub\", File.ReadAllText(StandInPhone.Local(remote)).Trim());

                Go(form, @"\");
                Dialogs.Invoke(form, "btnFavorite_Click");
                Field<ContextMenuStrip>(form, "mFavoriteContextMenuStrip").Items[0].PerformClick();
                Assert.Equal(dir + @"Sub\", Field<string>(form, "mCurrentPath"));

                // An empty name is refused: the form answers a dialog, stays open and keeps the
                // name empty.
                using (AddFavorForm add = new AddFavorForm("", dir))
                using (Dialogs.Answer(DialogResult.OK))
                {
                    add.Show();
                    Dialogs.Invoke(add, "btnOk_Click");
                    Assert.Equal("", add.FavorName);
                    Assert.True(add.Visible);
                }

                using (EditFavorForm edit = new EditFavorForm(local, remote))
                {
                    edit.Show();
                    using (Dialogs.Answer<AddFavorForm>(f =>
                    {
                        Field<NdTextBox>(f, "txtName").Text = "Root";
                        Field<NdTextBox>(f, "txtPath").Text = @"\";
                        Dialogs.Invoke(f, "btnOk_Click");
                    }))
                        Dialogs.Invoke(edit, "btnNew_Click");
                    using (Dialogs.Answer<AddFavorForm>(f => { Field<NdTextBox>(f, "txtName").Text = "Top"; Dialogs.Invoke(f, "btnOk_Click"); }))
                        Dialogs.Invoke(edit, "btnEdit_Click");
                    Dialogs.Invoke(edit, "btnSeparator_Click");
                    Dialogs.Invoke(edit, "btnUp_Click");
                    Dialogs.Invoke(edit, "btnOk_Click");
                }
                // OK writes the list to the phone file: a separator is written as "-", and after
                // Up it stands between Sub and Top.
                Assert.Equal(new[] { "Sub\t" + dir + @"Sub\", "-", "Top\t\\" }, File.ReadAllLines(StandInPhone.Local(remote)));

                using (EditFavorForm edit = new EditFavorForm(local, remote))
                {
                    edit.Show();
                    ListView list = Field<ListView>(edit, "lvwList");
                    list.Items[0].Selected = true;
                    Dialogs.Invoke(edit, "btnDelete_Click");
                    Dialogs.Invoke(edit, "btnDown_Click");
                    Assert.Equal(2, list.Items.Count);
                    Dialogs.Invoke(edit, "btnCancel_Click");
                }
                // Cancel discards the delete; the local copy keeps the three saved lines.
                Assert.Equal(3, File.ReadAllLines(local).Length);
                form.Close();
            }
        }

        [Fact]
        public void Search_finds_names_under_the_folder_keeps_its_history_and_opens_the_location()
        {
            string dir = NewFolder(@"Sub\", "report1.txt", @"Sub\report2.doc", "other.txt");
            using (FileManagerForm form = Open(@"\"))
            using (SearchForm search = new SearchForm(form, dir))
            {
                search.Show();
                // Matching ignores case and takes wildcards; each search goes to the top of the
                // history.
                foreach (string text in new[] { "REPORT", "*.doc" })
                {
                    Field<NdSearchBox>(search, "ndtxtSearch").Text = text;
                    Dialogs.Invoke(search, "nd_btn_Go_Click");
                    // The search runs on its own thread; after the join, pumping lets the status
                    // text reach the label.
                    Field<Thread>(search, "searchThread").Join();
                    Dialogs.Pump(() => Field<Label>(search, "lblState").Text.StartsWith("搜索完成"));
                }
                ListView results = Field<ListView>(search, "lv_iPhone");
                Assert.Equal(new[] { "report2.doc" }, results.Items.Cast<ListViewItem>().Select(i => i.Text));
                Assert.Equal(new[] { "*.doc", "REPORT" }, Field<ContextMenuStrip>(search, "searchHistoryMenu").Items.Cast<ToolStripItem>().Take(2).Select(i => i.Text));
                // Rerunning "REPORT" from the history matches report1.txt and report2.doc, hence
                // two.
                Field<ContextMenuStrip>(search, "searchHistoryMenu").Items[1].PerformClick();
                Field<Thread>(search, "searchThread").Join();
                Dialogs.Pump(() => Field<int>(search, "matchNum") == 2 && Field<Label>(search, "lblState").Text.StartsWith("搜索完成"));

                results.Items.Cast<ListViewItem>().First(i => i.Text == "report2.doc").Selected = true;
                // Opening the location moves the main form to the file's folder and selects the
                // file.
                Dialogs.Invoke(search, "btn_Location_Click");
                Assert.Equal(dir + @"Sub\", Field<string>(form, "mCurrentPath"));
                Assert.Equal("report2.doc", Field<FileListView>(form, "lvwFileList").SelectedItems[0].Text);
                search.Close();
                using (SearchForm all = new SearchForm(form, @"\"))
                {
                    // The whole phone takes many round trips: the second click stops the search.
                    all.Show();
                    Field<NdSearchBox>(all, "ndtxtSearch").Text = "x";
                    Dialogs.Invoke(all, "nd_btn_Go_Click");
                    Dialogs.Invoke(all, "nd_btn_Go_Click");
                    Field<Thread>(all, "searchThread").Join();
                    Dialogs.Pump(() => Field<Label>(all, "lblState").Text.StartsWith("搜索已停止"));
                }
                form.Close();
            }
        }

        [Fact]
        public void Without_a_phone_the_commands_are_off_and_they_come_back_when_it_connects()
        {
            using (FileManagerForm form = Open(NewFolder("a.txt")))
            {
                string endpoint = SocketAgent.Instance.Endpoint;
                TcpPort dead = new TcpPort();
                try
                {
                    // With the endpoint pointed at a port nothing listens on and the link dropped,
                    // the form turns its commands off.
                    SocketAgent.Instance.Endpoint = dead.Endpoint;
                    SocketAgent.Instance.Close();
                    Dialogs.Pump(() => !Field<Control>(form, "btnNew").Enabled);
                    // A tick with no phone disables the list and empties it.
                    Dialogs.Invoke(form, "TimerCheck_Tick");
                    Assert.False(Field<Control>(form, "lvwFileList").Enabled);
                    Assert.Empty(Names(form));
                }
                finally
                {
                    // Restored in finally so later tests reach the phone even when an assert
                    // fails.
                    SocketAgent.Instance.Endpoint = endpoint;
                }
                // The next tick connects again, turns the commands back on and reloads the folder.
                Dialogs.Invoke(form, "TimerCheck_Tick");
                Assert.True(Field<Control>(form, "btnNew").Enabled);
                Assert.Equal(new[] { "a.txt" }, Names(form));
                form.Close();
            }
        }

        [Fact]
        public void Exit_closes_the_window()
        {
            FileManagerForm form = Open(NewFolder());
            Dialogs.Invoke(form, "btnExit_Click");
            Assert.True(form.IsDisposed);
        }

        /// <summary>A loopback port nothing listens on.</summary>
        private class TcpPort
        {
            public readonly string Endpoint;

            public TcpPort()
            {
                // Port 0 makes the system pick a free port; after Stop nothing listens on it.
                System.Net.Sockets.TcpListener probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
                probe.Start();
                Endpoint = "127.0.0.1:" + ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
        }
    }
}
