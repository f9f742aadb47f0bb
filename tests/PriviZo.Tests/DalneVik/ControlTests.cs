using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DalneVik;
using DalneVik.Engine;
using DalneVik.PelriRix;
using DalneVik.Skins;
using Xunit;

namespace PriviZoTests.DalneVikTests
{
    public class ControlTests
    {
        /// <summary>A module form as the designers build one: controls, and an engine in a field with no Form set.</summary>
        private class ModuleForm : QuariNexForm
        {
            /// <summary>
            /// The engine is never given a Form; the skinning test expects it to find and skin the
            /// form that holds it.
            /// </summary>
            public NdSkinEngine ndSkinEngine1 = new NdSkinEngine();
            public NdButton btnOk = new NdButton { Text = "确定", Location = new Point(10, 40), Size = new Size(80, 26) };
            /// <summary>
            /// A plain TextBox throws on a transparent BackColor, so NdTextBox must accept it or
            /// this form cannot be built.
            /// </summary>
            public NdTextBox txtName = new NdTextBox { Location = new Point(10, 75), BackColor = Color.Transparent };
            public NdSearchBox ndSearch = new NdSearchBox { Location = new Point(10, 105) };
            public NdCheckBox chkSkip = new NdCheckBox { Text = "跳过", Location = new Point(10, 135) };
            public NdRadioButton rbNew = new NdRadioButton { Text = "新建", Location = new Point(120, 135) };
            /// <summary>
            /// The click at y 25 in the input test relies on this size to land on 'C'.
            /// </summary>
            public IndexLabel indexLabel1 = new IndexLabel { Location = new Point(260, 40), Size = new Size(20, 260) };
            /// <summary>
            /// The panel's content is shown in an NdPopForm owned by this form, not in the panel
            /// itself.
            /// </summary>
            public NdPopPanel popPanel = new NdPopPanel { Location = new Point(120, 40), Size = new Size(120, 60) };
            public NdSmartPanel smart = new NdSmartPanel { Location = new Point(10, 270), Size = new Size(100, 20) };

            public ModuleForm()
            {
                Text = "联系人";
                ClientSize = new Size(300, 320);
                StartPosition = FormStartPosition.Manual;
                Location = new Point(100, 100);
                // The pop form must show this label as its first control.
                popPanel.Controls.Add(new NdLabel { Text = "弹出", Location = new Point(5, 5) });
                Controls.AddRange(new Control[] { btnOk, txtName, ndSearch, chkSkip, rbNew, indexLabel1, popPanel,
                    new NdLabel { Text = "姓名", Location = new Point(100, 78) }, new NdTreeView { Location = new Point(10, 165) },
                    smart, new NdProgressBar { Location = new Point(120, 270), Value = 40 }, new NdMultiTextButton { Location = new Point(120, 295) } });
            }
        }

        /// <summary>Calls a control's protected input handler, as the window's message would.</summary>
        internal static object Send(Control c, string method, params object[] args)
        {
            // Overloads are matched by the runtime types of the arguments, so a null argument
            // cannot be passed. Protected members inherited from Control are found through the
            // control's own type; a method not found gives null and Invoke then throws.
            Type[] types = Array.ConvertAll(args, a => a.GetType());
            return c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, types, null).Invoke(c, args);
        }

        /// <summary>
        /// Sends the four events in the order a real click produces, so a control reacting in any
        /// of them sees a whole click.
        /// </summary>
        internal static void Click(Control c, Point p)
        {
            Send(c, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
            Send(c, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
            Send(c, "OnClick", EventArgs.Empty);
            Send(c, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
        }

        /// <summary>
        /// DrawToBitmap renders the control as it paints, so skin colours are read without a screen
        /// capture; x and y must lie inside the control.
        /// </summary>
        private static Color Pixel(Control c, int x, int y)
        {
            using (Bitmap b = new Bitmap(c.Width, c.Height))
            {
                c.DrawToBitmap(b, new Rectangle(Point.Empty, c.Size));
                return b.GetPixel(x, y);
            }
        }

        [Fact]
        public void Module_form_shows_its_controls_and_they_take_input()
        {
            using (ModuleForm form = new ModuleForm())
            {
                form.Show();
                // Lets the handles and the owned pop form created on Show exist before anything is
                // checked.
                Application.DoEvents();
                foreach (Control c in form.Controls)
                    Assert.True(c.Visible && c.IsHandleCreated && c.Width > 0 && c.Height > 0, c.GetType().Name);

                int clicks = 0, searches = 0, clears = 0, texts = 0;
                form.btnOk.Click += delegate { clicks++; };
                // (40, 13) is the middle of the 80x26 button.
                Click(form.btnOk, new Point(40, 13));
                form.btnOk.Focus();
                // Enter on the focused button counts as the second click.
                Send(form.btnOk, "ProcessDialogKey", Keys.Enter);
                Assert.Equal(2, clicks);

                form.txtName.TextChanged += delegate { texts++; };
                form.txtName.Text = "张三";
                // Setting Text raises TextChanged exactly once.
                Assert.Equal(1, texts);

                form.ndSearch.OnSearchClick += delegate { searches++; };
                form.ndSearch.OnClearTextClick += delegate { clears++; };
                form.ndSearch.Text = "138";
                // Enter raises a search; the click 10 px from the right edge hits the search
                // button for the second one.
                Send(form.ndSearch, "ProcessDialogKey", Keys.Enter);
                Click(form.ndSearch, new Point(form.ndSearch.Width - 10, 12));
                Assert.Equal(2, searches);
                // 30 px from the right edge is the clear button: it empties the text and raises no
                // search.
                Click(form.ndSearch, new Point(form.ndSearch.Width - 30, 12));
                Assert.Equal(1, clears);
                Assert.Equal("", form.ndSearch.Text);

                // The check box starts unchecked and toggles on OnClick.
                Send(form.chkSkip, "OnClick", EventArgs.Empty);
                Assert.True(form.chkSkip.Checked);
                form.rbNew.PerformClick();
                Assert.True(form.rbNew.Checked);

                int letters = 0;
                form.indexLabel1.IndexClick += delegate { letters++; };
                Click(form.indexLabel1, new Point(10, 25));
                Assert.Equal('C', form.indexLabel1.SelectedIndex);
                Assert.Equal(1, letters);
            }
        }

        [Fact]
        public void Pop_panel_shows_its_content_in_a_pop_form_that_hands_events_on_and_drags_and_resizes()
        {
            using (ModuleForm form = new ModuleForm())
            {
                form.Show();
                Application.DoEvents();
                NdPopForm pop = (NdPopForm)Assert.Single(form.OwnedForms);
                Assert.True(pop.Visible);
                Assert.Equal("弹出", pop.Controls[0].Text);
                // The pop form sits exactly over the panel in screen coordinates.
                Assert.Equal(form.popPanel.PointToScreen(Point.Empty), pop.Location);

                int clicks = 0, drops = 0;
                form.popPanel.Click += delegate { clicks++; };
                pop.SystemDragDrop += delegate { drops++; };
                // A click on the pop form is raised as the panel's Click.
                Send(pop, "OnClick", EventArgs.Empty);
                Assert.Equal(1, clicks);

                Point start = pop.Location;
                // A drag from (10, 10) to (30, 15) moves the form by (20, 5) and raises
                // SystemDragDrop once, on release.
                Send(pop, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
                Send(pop, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 30, 15, 0));
                Send(pop, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 30, 15, 0));
                Assert.Equal(new Point(start.X + 20, start.Y + 5), pop.Location);
                Assert.Equal(1, drops);
                // Dragged far away, it stays inside the top-level form.
                Send(pop, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
                Send(pop, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 2000, 10, 0));
                Send(pop, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 2000, 10, 0));
                // The right edge is clamped to the form's right edge.
                Assert.Equal(form.Bounds.Right - pop.Width, pop.Left);

                // (115, 55) in the 120x60 pop form is its bottom-right corner, so this drag
                // resizes: +20, +20 gives 140x80.
                Send(pop, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 115, 55, 0));
                Send(pop, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 135, 75, 0));
                Send(pop, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 135, 75, 0));
                Assert.Equal(new Size(140, 80), pop.Size);
            }
        }

        [Fact]
        public void Engine_skins_the_button_and_the_form_which_then_draws_moves_and_closes_by_its_skin()
        {
            // Skins are keyed by control type name; the NdSmartPanel takes the one under
            // "NdPanelSkin".
            SkinPack pack = new SkinPack();
            // Five 8x8 frames, one per button state; all share one colour, so any state draws
            // lime.
            NdButtonSkin buttonSkin = new NdButtonSkin(Fill(5, Color.Lime), new Padding(1));
            pack.Skins.Add("NdButton", buttonSkin);
            QuariNexFormSkin formSkin = new QuariNexFormSkin();
            formSkin.BackgroundImage.Image = Fill(1, Color.Blue);
            formSkin.CloseBoxImage.Image = Fill(4, Color.Red);
            pack.Skins.Add("QuariNexForm", formSkin);
            pack.Skins.Add("NdPanelSkin", new NdPanelSkin(Fill(3, Color.Yellow), new Padding(1)));
            NdContextMenuStrip menu = new NdContextMenuStrip();
            menu.Items.Add("复制");
            // The menu is not on the form, so its skin is set directly rather than by the engine.
            menu.Skin = new NdContextMenuStripSkin();
            menu.Skin.BackgroundImage.Image = Fill(1, Color.Aqua);
            using (ModuleForm form = new ModuleForm())
            {
                form.ndSkinEngine1.SkinPack = pack;
                form.Show();
                Application.DoEvents();
                Assert.Same(buttonSkin, form.btnOk.Skin);
                Assert.Same(formSkin, form.Skin);
                // A skinned form loses the system border; caption, background and close box are
                // drawn from the skin.
                Assert.Equal(FormBorderStyle.None, ((Form)form).FormBorderStyle);
                Assert.Equal(Color.Lime.ToArgb(), Pixel(form.btnOk, 3, 3).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), Pixel(form, 100, 5).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), Pixel(form, form.ClientSize.Width - 3, 3).ToArgb());
                Assert.Equal(Color.Yellow.ToArgb(), Pixel(form.smart, 3, 3).ToArgb());
                menu.Show(form, Point.Empty);
                Assert.Equal(Color.Aqua.ToArgb(), Pixel(menu, menu.Width / 2, 2).ToArgb());
                menu.Close();

                Point start = form.Location;
                // (100, 20) is in the skinned caption, so the drag moves the form by the mouse
                // delta (10, 30).
                Send(form, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 100, 20, 0));
                Send(form, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 110, 50, 0));
                Send(form, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 110, 50, 0));
                Assert.Equal(new Point(start.X + 10, start.Y + 30), form.Location);

                // A click on the skin's close box closes and disposes the form.
                Click(form, new Point(form.ClientSize.Width - 3, 3));
                Assert.True(form.IsDisposed);
            }
        }

        /// <summary>
        /// Width is 8 per frame and every frame is the same colour, so whichever frame a skin cuts,
        /// it draws that colour.
        /// </summary>
        private static Bitmap Fill(int frames, Color color)
        {
            Bitmap b = new Bitmap(8 * frames, 8);
            using (Graphics g = Graphics.FromImage(b))
                g.Clear(color);
            return b;
        }
    }
}
