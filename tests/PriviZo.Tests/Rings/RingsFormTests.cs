using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using M8Device.SysConfig;
using PriviZo.Dll.Rings;
using RingtoneMaker;
using Xunit;

namespace PriviZoTests.Rings
{
    /// <summary>
    /// The ringtone manager's jobs through its handlers against the shared stand-in phone; each test
    /// names its tones with an id of its own.
    /// </summary>
    public class RingsFormTests
    {
        private readonly string id = Guid.NewGuid().ToString("N").Substring(0, 6);

        /// <summary>The form on the phone whose \Windows (system tones, settings) and user folders hold the tones given.</summary>
        private static RingsForm Open(params string[] tones)
        {
            // Both tone folders must exist before the form loads its lists. Each tone file holds
            // its own phone path as text.
            StandInPhone.Start();
            Directory.CreateDirectory(StandInPhone.Local(@"\Windows"));
            Directory.CreateDirectory(StandInPhone.Local(@"\Disk\UserRing"));
            foreach (string tone in tones)
                File.WriteAllText(StandInPhone.Local(tone), tone);
            RingsForm form = new RingsForm();
            form.Show();
            return form;
        }

        private string PcFile(string name)
        {
            string path = Path.Combine(Path.GetTempPath(), "Rings" + id, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // The content "pc " plus the name shows later which PC file ended up on the phone.
            File.WriteAllText(path, "pc " + name);
            return path;
        }

        private static ListView List(RingsForm form, bool user)
        {
            return Dialogs.Field<ListView>(form, user ? "lvwUserRingTone" : "lvwSystemRingTone");
        }

        private static string[] Names(ListView list)
        {
            return list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        private static void Select(ListView list, params string[] names)
        {
            foreach (ListViewItem item in list.Items)
                item.Selected = names.Contains(item.Text);
        }

        /// <summary>
        /// Root nodes in order: 0 the site, 1 system tones, 2 user tones.
        /// </summary>
        private static void Tree(RingsForm form, int node)
        {
            TreeView tree = Dialogs.Field<TreeView>(form, "tvwRingTone");
            tree.SelectedNode = tree.Nodes[node];
        }

        [Fact]
        public void The_tree_switches_between_the_site_the_system_and_the_user_tones()
        {
            using (RingsForm form = Open(@"\Windows\sys" + id + ".wav", @"\Disk\UserRing\usr" + id + ".mp3"))
            {
                Assert.Contains("sys" + id + ".wav", Names(List(form, false)));
                // NetRingUrl points at a local file, so showing the site panel needs no network.
                typeof(RingsForm).GetField("NetRingUrl", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, new Uri(PcFile("site.html")).AbsoluteUri);
                Tree(form, 0);
                Assert.True(Dialogs.Field<Control>(form, "pnlNetRingTone").Visible);
                Assert.False(Dialogs.Field<Control>(form, "pnlSystemRingTone").Visible);
                Tree(form, 2);
                Assert.True(Dialogs.Field<Control>(form, "pnlUserRingTone").Visible);
                Assert.Contains("usr" + id + ".mp3", Names(List(form, true)));
                Assert.DoesNotContain("sys" + id + ".wav", Names(List(form, true)));
                form.Close();
            }
        }

        [Fact]
        public void User_tones_are_added_renamed_unless_taken_exported_and_deleted_when_confirmed()
        {
            string a = "a" + id + ".mp3", b = "b" + id + ".mp3", c = "c" + id + ".mp3";
            using (RingsForm form = Open())
            using (Dialogs.Answer(DialogResult.OK))
            {
                Tree(form, 2);
                ListView list = List(form, true);
                Dialogs.Call(form, "AddUserRingTones", (object)new[] { PcFile(a), PcFile(b) });
                Assert.Equal("pc " + a, File.ReadAllText(StandInPhone.Local(@"\Disk\UserRing\" + a)));
                Assert.Contains(b, Names(list));

                int answered = Dialogs.Answered.Count;
                int index = Array.IndexOf(Names(list), a);
                // Renaming to the upper-case form of b counts as a taken name. It raises one
                // dialog and leaves a in place.
                Dialogs.Call(form, "lvwUserRingTone_AfterLabelEdit", null, new LabelEditEventArgs(index, b.ToUpper()));
                Assert.Equal(answered + 1, Dialogs.Answered.Count);
                Assert.True(File.Exists(StandInPhone.Local(@"\Disk\UserRing\" + a)));
                Dialogs.Call(form, "lvwUserRingTone_AfterLabelEdit", null, new LabelEditEventArgs(index, c));
                // The rename list update arrives later, so the test pumps messages until c
                // replaces a.
                Dialogs.Pump(() => Names(list).Contains(c) && !Names(list).Contains(a));

                string folder = Path.GetDirectoryName(PcFile("x"));
                Select(list, c);
                Dialogs.Call(form, "ExportRingTonesTo", list, folder);
                // The export of c carries a's content, so the rename moved the file instead of
                // making a new one.
                Assert.Equal("pc " + a, File.ReadAllText(Path.Combine(folder, c)));

                Select(list, b, c);
                Dialogs.Invoke(form, "btnDelete_Click");
                // Deleting two selected tones asks for confirmation once.
                Assert.Equal(answered + 2, Dialogs.Answered.Count);
                Assert.False(File.Exists(StandInPhone.Local(@"\Disk\UserRing\" + c)));
                Assert.DoesNotContain(b, Names(list));
                form.Close();
            }
        }

        [Fact]
        public void A_user_or_system_tone_becomes_the_call_ring_or_message_tone_and_shows()
        {
            string user = @"\Disk\UserRing\ring" + id + ".mp3", system = @"\Windows\msg" + id + ".wav";
            using (RingsForm form = Open(user, system))
            {
                ListView list = List(form, false);
                // An empty selection disables the set buttons and clears the picture.
                Select(list);
                Assert.False(Dialogs.Field<Control>(form, "btnSystemSetMessageTone").Enabled);
                Assert.Null(Dialogs.Field<PictureBox>(form, "pbRingTone").Image);
                Select(list, "msg" + id + ".wav");
                Assert.Contains("msg" + id + ".wav", Dialogs.Field<Label>(form, "lblDescriptionInfo").Text);
                Dialogs.Invoke(form, "btnSystemSetMessageTone_Click");
                Tree(form, 2);
                Select(List(form, true), "ring" + id + ".mp3");
                Dialogs.Invoke(form, "btnSetCallRing_Click");

                // Settings store the full phone path, while the labels below show only the file
                // name.
                Assert.Equal(user, PhoneSetting.GetTone(ToneType.CallRing));
                Assert.Equal(system, PhoneSetting.GetTone(ToneType.MessageTone));
                Assert.Equal("ring" + id + ".mp3", Dialogs.Field<Label>(form, "lblCallRingValue").Text);
                Assert.Equal("msg" + id + ".wav", Dialogs.Field<Label>(form, "lblMessageToneValue").Text);
                form.Close();
            }
        }

        [Fact]
        public void A_system_tone_is_backed_up_to_the_pc_and_replaced_with_a_pc_file()
        {
            string tone = @"\Windows\sys" + id + ".wav";
            using (RingsForm form = Open(tone))
            {
                string folder = Path.GetDirectoryName(PcFile("new.wav"));
                Select(List(form, false), "sys" + id + ".wav");
                Dialogs.Call(form, "ExportRingTonesTo", List(form, false), folder);
                // The exported file holds the phone path, which is what Open wrote into it.
                Assert.Equal(tone, File.ReadAllText(Path.Combine(folder, "sys" + id + ".wav")));
                Dialogs.Call(form, "ReplaceSystemRingTone", Path.Combine(folder, "new.wav"));
                Assert.Equal("pc new.wav", File.ReadAllText(StandInPhone.Local(tone)));
                form.Close();
            }
        }

        [Fact]
        public void A_downloaded_tone_lands_in_the_user_tones_its_kind_by_its_prefix()
        {
            // The download's events come back on the window's thread, as under Application.Run.
            using (Dialogs.PostToThisThread())
            using (RingsForm form = Open())
            using (Dialogs.Answer(DialogResult.Yes))
            {
                int answered = Dialogs.Answered.Count;
                foreach (string name in new[] { "闹铃_" + id + ".mp3", "信息_" + id + ".mp3" })
                {
                    // The query marks a download link. Navigating cancels the browser's navigation
                    // and fetches the file itself.
                    WebBrowserNavigatingEventArgs e = new WebBrowserNavigatingEventArgs(new Uri(new Uri(PcFile(name)).AbsoluteUri + "?action=readfile&r_type=0"), "");
                    Dialogs.Call(form, "WebBrowser_Navigating", null, e);
                    Assert.True(e.Cancel);
                    // Each download finishes and hides its progress panel before the next starts.
                    Dialogs.Pump(() => Names(List(form, true)).Contains(name) && !Dialogs.Field<Control>(form, "pnlNetProgress").Visible);
                }
                // Of the two downloads, only one raises a question. Answering Yes sets the 信息_
                // file as the message tone.
                Dialogs.Pump(() => Dialogs.Answered.Count == answered + 1);
                Assert.Equal(@"\Disk\UserRing\信息_" + id + ".mp3", PhoneSetting.GetTone(ToneType.MessageTone));
                Assert.Equal("pc 闹铃_" + id + ".mp3", File.ReadAllText(StandInPhone.Local(@"\Disk\UserRing\闹铃_" + id + ".mp3")));
                form.Close();
            }
        }

        [Fact]
        public void A_tone_made_by_the_tool_is_added_and_exit_closes()
        {
            using (RingsForm form = Open())
            {
                // The callback runs when the maker dialog opens and makes the tone from the PC
                // file.
                using (Dialogs.Answer<RingtoneMakerForm>(maker =>
                {
                    maker.SourceFile = PcFile("song.mp3");
                    Dialogs.Invoke(maker, "btnMake_Click");
                }))
                    Dialogs.Invoke(form, "btnMake_Click");
                // The tool's output name is the source name with _铃声 appended.
                Assert.Equal("pc song.mp3", File.ReadAllText(StandInPhone.Local(@"\Disk\UserRing\song_铃声.mp3")));
                Dialogs.Invoke(form, "btnExit_Click");
                Assert.True(form.IsDisposed);
            }
        }
    }
}
