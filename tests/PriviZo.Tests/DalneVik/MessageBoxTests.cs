using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DalneVik.PelriRix;
using Xunit;

namespace PriviZoTests.DalneVikTests
{
    public class MessageBoxTests
    {
        /// <summary>An NdMessageBox that the test clicks at a point of its client area.</summary>
        private class Box : NdMessageBox
        {
            public Box(MessageBoxButtons buttons)
                : base("文件已存在，是否覆盖？", "提示", buttons, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1)
            {
            }

            /// <summary>
            /// The default is Button2, which for OKCancel is Cancel.
            /// </summary>
            public Box(ref bool check)
                : base("删除联系人？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, "不再提示", ref check)
            {
            }

            public List<Rectangle> Buttons()
            {
                List<Rectangle> rects = new List<Rectangle>();
                foreach (ButtonInfo b in (List<ButtonInfo>)typeof(NdMessageBox).GetField("_ltButtons", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(this))
                    rects.Add(b.ButtonRect);
                return rects;
            }

            public Rectangle CheckBox()
            {
                return ((CheckBoxInfo)typeof(NdMessageBox).GetField("_checkboxInfo", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(this)).CheckBoxRect;
            }

            /// <summary>
            /// The buttons are rectangles drawn by the box, not child controls, so a press and
            /// release at one point is the click.
            /// </summary>
            public void ClickAt(Point p)
            {
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
                OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
            }
        }

        private static Point Center(Rectangle r)
        {
            return new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
        }

        [Fact]
        public void Box_builds_the_buttons_and_answers_the_clicked_one()
        {
            Dictionary<MessageBoxButtons, DialogResult[]> cases = new Dictionary<MessageBoxButtons, DialogResult[]>
            {
                { MessageBoxButtons.OK, new[] { DialogResult.OK } },
                { MessageBoxButtons.OKCancel, new[] { DialogResult.OK, DialogResult.Cancel } },
                { MessageBoxButtons.YesNo, new[] { DialogResult.Yes, DialogResult.No } },
                { MessageBoxButtons.YesNoCancel, new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel } },
                { MessageBoxButtons.RetryCancel, new[] { DialogResult.Retry, DialogResult.Cancel } },
                { MessageBoxButtons.AbortRetryIgnore, new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore } },
            };
            foreach (KeyValuePair<MessageBoxButtons, DialogResult[]> c in cases)
            {
                // A new box per button, since a click closes and disposes the box.
                for (int i = 0; i < c.Value.Length; i++)
                {
                    Box box = new Box(c.Key);
                    box.Show();
                    List<Rectangle> buttons = box.Buttons();
                    Assert.Equal(c.Value.Length, buttons.Count);
                    // The last button lying inside the client area shows the whole row fits the
                    // box.
                    Assert.True(box.ClientRectangle.Contains(buttons[buttons.Count - 1]));
                    box.ClickAt(Center(buttons[i]));
                    Assert.Equal(c.Value[i], box.DialogResult);
                    Assert.True(box.IsDisposed);
                }
            }
        }
    
        [Fact]
        public void Box_reads_back_its_checkbox_and_answers_enter_and_escape()
        {
            bool check = false;
            Box box = new Box(ref check);
            box.Show();
            // CheckValue is still readable after the OK click has closed the box.
            box.ClickAt(Center(box.CheckBox()));
            box.ClickAt(Center(box.Buttons()[0]));
            Assert.True(box.CheckValue);
            Assert.Equal(DialogResult.OK, box.DialogResult);

            box = new Box(ref check);
            box.Show();
            // Enter answers the default button, Cancel, and this new box starts unchecked.
            ControlTests.Send(box, "ProcessDialogKey", Keys.Enter);
            Assert.Equal(DialogResult.Cancel, box.DialogResult);
            Assert.False(box.CheckValue);

            box = new Box(MessageBoxButtons.YesNo);
            box.Show();
            // Escape on YesNo answers No, though there is no Cancel button, and closes the box.
            ControlTests.Send(box, "ProcessDialogKey", Keys.Escape);
            Assert.Equal(DialogResult.No, box.DialogResult);
            Assert.True(box.IsDisposed);
        }
    }
}
