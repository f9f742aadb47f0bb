using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DalneVik.Engine;
using DalneVik.Skins;

namespace DalneVik.PelriRix
{
    /// <summary>
    /// 搜索框：文本框右侧有搜索按钮和（有文本时的）清除按钮；回车即搜索。
    /// </summary>
    [DefaultEvent("OnSearchClick")]
    public class NdSearchBox : NdTextBox, ISkinSupportable
    {
        /// <summary>
        /// Each index is also the button's slot counted from the right edge.
        /// </summary>
        private const int SearchButton = 0, ClearButton = 1;
        private NdSearchBoxSkin mSkin;
        private int mHot = -1;
        /// <summary>
        /// -1 means no button is hot or pressed.
        /// </summary>
        private int mPressed = -1;

        public NdSearchBox()
        {
            // Repaint on every text change so the clear button appears and disappears with the
            // text.
            mTextBox.TextChanged += delegate { Invalidate(); };
            Size = new Size(200, 25);
        }

        /// <summary>
        /// 单击搜索按钮或在框内按回车。
        /// </summary>
        public event EventHandler OnSearchClick;

        /// <summary>
        /// 单击清除按钮，文本已清空。
        /// </summary>
        public event EventHandler OnClearTextClick;

        [Category("NdSearchBox")]
        [DefaultValue(null)]
        public NdSearchBoxSkin Skin
        {
            get { return mSkin; }
            set
            {
                mSkin = value;
                Invalidate();
            }
        }

        private Rectangle ButtonRect(int button)
        {
            int size = Height - 6;
            // Square buttons with a 3 px margin. Height 25 gives size 19; at width 200 search is
            // at x 178 and clear at x 159.
            return new Rectangle(Width - 3 - size * (button + 1), 3, size, size);
        }

        private int HitButton(Point p)
        {
            if (ButtonRect(SearchButton).Contains(p))
                return SearchButton;
            // The clear button can only be hit while there is text.
            return Text.Length > 0 && ButtonRect(ClearButton).Contains(p) ? ClearButton : -1;
        }

        private void Search()
        {
            if (OnSearchClick != null)
                OnSearchClick(this, EventArgs.Empty);
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            // The text box stops 2 px before the clear slot whether or not the button shows.
            // Math.Max keeps the width from going negative on narrow boxes.
            mTextBox.Width = Math.Max(0, ButtonRect(ClearButton).Left - mTextBox.Left - 2);
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Enter is consumed here, so it goes no further up the dialog key chain.
            if (keyData == Keys.Enter)
            {
                Search();
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int hot = HitButton(e.Location);
            if (hot != mHot)
            {
                mHot = hot;
                Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            mHot = -1;
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Only the left button arms a button; any other button clears the pressed state.
            mPressed = e.Button == MouseButtons.Left ? HitButton(e.Location) : -1;
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            int pressed = mPressed;
            mPressed = -1;
            Invalidate();
            // A click counts only when released over the same button it was pressed on.
            if (pressed < 0 || pressed != HitButton(e.Location))
                return;
            if (pressed == SearchButton)
                Search();
            else
            {
                // The text is already empty when OnClearTextClick is raised.
                Text = "";
                if (OnClearTextClick != null)
                    OnClearTextClick(this, EventArgs.Empty);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            if (mSkin != null && mSkin.CanUsed)
            {
                // Priority: disabled, read-only, focused, hover, normal. The pointer over a button
                // counts as hover, and a missing frame falls back to normal.
                Image border = !Enabled ? mSkin.BorderImageDisabled : ReadOnly ? mSkin.BorderImageReadOnly
                    : ContainsFocus ? mSkin.BorderImageFocused : mHot >= 0 || ClientRectangle.Contains(PointToClient(MousePosition)) ? mSkin.BorderImageMouseover
                    : mSkin.BorderImageNormal;
                PaintHelper.DrawImage(g, border ?? mSkin.BorderImageNormal, ClientRectangle, mSkin.BorderImage.Padding);
            }
            for (int i = SearchButton; i <= ClearButton; i++)
            {
                if (i == ClearButton && Text.Length == 0)
                    continue;
                Rectangle r = ButtonRect(i);
                Image image = null;
                if (mSkin != null)
                    image = i == SearchButton
                        ? (!Enabled ? mSkin.SearchTypeImageDisabled : mPressed == i ? mSkin.SearchTypeImagePressed : mHot == i ? mSkin.SearchTypeImageHot : mSkin.SearchTypeImageNormal)
                        : (!Enabled ? mSkin.ClearButtonImageDisabled : mPressed == i ? mSkin.ClearButtonImagePressed : mHot == i ? mSkin.ClearButtonImageHot : mSkin.ClearButtonImageNormal);
                // A skin image is centred in the slot; otherwise a glyph is drawn.
                if (image != null)
                {
                    g.DrawImage(image, PaintHelper.Align(r, image.Size, ContentAlignment.MiddleCenter));
                    continue;
                }
                if (mHot == i)
                    g.FillRectangle(mPressed == i ? SystemBrushes.ControlDark : SystemBrushes.ControlLight, r);
                // The previous smoothing mode is put back after the glyph so later painting is
                // unaffected.
                SmoothingMode sm = g.SmoothingMode;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                using (Pen pen = new Pen(Enabled ? SystemColors.ControlDarkDark : SystemColors.GrayText, 1.6f))
                {
                    // Inset by a quarter on each side: a 19 px slot leaves an 11 px glyph box.
                    Rectangle c = Rectangle.Inflate(r, -r.Width / 4, -r.Height / 4);
                    if (i == SearchButton)
                    {
                        // A magnifying glass.
                        int d = c.Width * 2 / 3;
                        g.DrawEllipse(pen, c.Left, c.Top, d, d);
                        // The handle runs from 0.85 of the circle's diameter to the bottom-right
                        // of the glyph box.
                        g.DrawLine(pen, c.Left + d * 0.85f, c.Top + d * 0.85f, c.Right, c.Bottom);
                    }
                    else
                    {
                        g.DrawLine(pen, c.Left, c.Top, c.Right, c.Bottom);
                        g.DrawLine(pen, c.Right, c.Top, c.Left, c.Bottom);
                    }
                }
                g.SmoothingMode = sm;
            }
        }

        VelvaNo ISkinSupportable.Skin
        {
            get { return Skin; }
            set { Skin = value as NdSearchBoxSkin; }
        }

        string ISkinSupportable.ControlType
        {
            get { return "NdSearchBox"; }
        }
    }
}
