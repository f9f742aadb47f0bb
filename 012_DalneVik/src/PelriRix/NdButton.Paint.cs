using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using DalneVik.Engine;

namespace DalneVik.PelriRix
{
    /// <summary>
    /// NdButton 绘制图像的方式：Blend 按 EnableImageAlpha/DisableImageAlpha 半透明绘制。
    /// </summary>
    public enum NdSkinAlphaBlendMode
    {
        None,
        Blend
    }

    public partial class NdButton
    {
        private Color mTextColor = Color.Empty;
        private Color mBackColorFrom = Color.Empty;
        private Color mBackColorTo = Color.Empty;
        private Color mDisableColor = Color.Empty;
        private Image mEnableImage;
        private Image mDisableImage;
        private float mEnableImageAlpha = 1f;
        private float mDisableImageAlpha = 0.5f;
        private int mRadius = 3;

        #region 设计器属性

        [Category("NdButton")]
        public NameEnv Env { get; set; }

        [Category("NdButton")]
        [DefaultValue(NdSkinAlphaBlendMode.None)]
        public NdSkinAlphaBlendMode AlphaBlendMode { get; set; }

        /// <summary>
        /// 获取或设置文本颜色；Color.Empty 时使用 ForeColor。
        /// </summary>
        [Category("NdButton")]
        public Color TextColor
        {
            get { return mTextColor; }
            set { mTextColor = value; Invalidate(); }
        }

        /// <summary>
        /// 可用时的文本颜色，与 TextColor 是同一值。
        /// </summary>
        [Category("NdButton")]
        public Color EnableTextColor
        {
            get { return TextColor; }
            set { TextColor = value; }
        }

        /// <summary>
        /// 皮肤控件的文本，与 Text 是同一值。
        /// </summary>
        [Category("NdButton")]
        public string SkinControlText
        {
            get { return Text; }
            set { Text = value; }
        }

        [Category("NdButton")]
        public Color BackColorBase { get; set; }

        /// <summary>
        /// 无皮肤时背景渐变的起始颜色；Color.Empty 时使用系统按钮颜色。
        /// </summary>
        [Category("NdButton")]
        public Color BackColorFrom
        {
            get { return mBackColorFrom; }
            set { mBackColorFrom = value; Invalidate(); }
        }

        [Category("NdButton")]
        public Color BackColorTo
        {
            get { return mBackColorTo; }
            set { mBackColorTo = value; Invalidate(); }
        }

        [Category("NdButton")]
        public Color BaseColor { get; set; }

        [Category("NdButton")]
        public Color ButtonBaseColor { get; set; }

        [Category("NdButton")]
        public Color NoColor1 { get; set; }

        [Category("NdButton")]
        public Color NoColor2 { get; set; }

        /// <summary>
        /// 无皮肤且不可用时的背景颜色。
        /// </summary>
        [Category("NdButton")]
        public Color DisableColor
        {
            get { return mDisableColor; }
            set { mDisableColor = value; Invalidate(); }
        }

        [Category("NdButton")]
        [DefaultValue(null)]
        public Image EnableImage
        {
            get { return mEnableImage; }
            set { mEnableImage = value; Invalidate(); }
        }

        [Category("NdButton")]
        [DefaultValue(null)]
        public Image DisableImage
        {
            get { return mDisableImage; }
            set { mDisableImage = value; Invalidate(); }
        }

        [Category("NdButton")]
        [DefaultValue(1f)]
        public float EnableImageAlpha
        {
            get { return mEnableImageAlpha; }
            set { mEnableImageAlpha = value; Invalidate(); }
        }

        [Category("NdButton")]
        [DefaultValue(0.5f)]
        public float DisableImageAlpha
        {
            get { return mDisableImageAlpha; }
            set { mDisableImageAlpha = value; Invalidate(); }
        }

        /// <summary>
        /// 无皮肤时边角的圆角半径。
        /// </summary>
        [Category("NdButton")]
        [DefaultValue(3)]
        public int Radius
        {
            get { return mRadius; }
            set { mRadius = value; Invalidate(); }
        }

        [Category("NdButton")]
        [DefaultValue(false)]
        public bool UseVisualStyleBackColor { get; set; }

        #endregion

        #region IButtonControl 成员

        public void NotifyDefault(bool value)
        {
            mIsDefault = value;
            SetState(state == PushButtonState.Default ? PushButtonState.Normal : state);
        }

        public void PerformClick()
        {
            if (CanSelect)
                OnClick(EventArgs.Empty);
        }

        #endregion

        private void SetState(PushButtonState value)
        {
            if (!Enabled)
                value = PushButtonState.Disabled;
            else if (value == PushButtonState.Normal && mIsDefault)
                value = PushButtonState.Default;
            else if (value == PushButtonState.Disabled)
                value = PushButtonState.Normal;
            state = value;
            Invalidate();
        }

        protected override void OnClick(EventArgs e)
        {
            Form form = FindForm();
            if (form != null && mDialogResult != DialogResult.None)
                form.DialogResult = mDialogResult;
            base.OnClick(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            SetState(PushButtonState.Hot);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            SetState(PushButtonState.Normal);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                Focus();
                SetState(PushButtonState.Pressed);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            SetState(ClientRectangle.Contains(e.Location) ? PushButtonState.Hot : PushButtonState.Normal);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            SetState(PushButtonState.Normal);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (e.KeyCode == Keys.Space)
                PerformClick();
        }

        /// <summary>
        /// Enter on the focused button clicks it, before the form passes the key to its
        /// AcceptButton.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Enter && Focused)
            {
                PerformClick();
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            if (mSkin != null && mSkin.Visible)
                mSkin.Draw(g, state, ClientRectangle);
            else
            {
                Color from = mBackColorFrom.IsEmpty ? SystemColors.ControlLightLight : mBackColorFrom;
                Color to = mBackColorTo.IsEmpty ? SystemColors.Control : mBackColorTo;
                if (!Enabled && !mDisableColor.IsEmpty)
                    from = to = mDisableColor;
                PaintHelper.DrawPlainButton(g, ClientRectangle, from, to, mRadius, state,
                    Focused || state == PushButtonState.Default);
            }
            PaintContent(g, Text, ClientRectangle);
            base.OnPaint(e);
        }

        /// <summary>
        /// Draws the image and the text inside the bounds, placed by TextImageRelation and
        /// ContentAlignment.
        /// </summary>
        internal void PaintContent(Graphics g, string text, Rectangle bounds)
        {
            Rectangle content = Rectangle.Inflate(bounds, -3, -3);
            content = new Rectangle(content.X + Padding.Left, content.Y + Padding.Top,
                content.Width - Padding.Horizontal, content.Height - Padding.Vertical);
            Image image = Enabled ? (mEnableImage ?? mImage) : (mDisableImage ?? mImage);
            if (image == null && mImageList != null && mImageIndex >= 0 && mImageIndex < mImageList.Images.Count)
                image = mImageList.Images[mImageIndex];
            Rectangle textRect = content;
            if (image != null)
            {
                Rectangle imageRect = content;
                int gap = string.IsNullOrEmpty(text) ? 0 : 2;
                switch (mTextImageRelation)
                {
                    case TextImageRelation.ImageBeforeText:
                        imageRect.Width = image.Width;
                        textRect = Rectangle.FromLTRB(content.Left + image.Width + gap, content.Top, content.Right, content.Bottom);
                        break;
                    case TextImageRelation.TextBeforeImage:
                        imageRect = Rectangle.FromLTRB(content.Right - image.Width, content.Top, content.Right, content.Bottom);
                        textRect.Width -= image.Width + gap;
                        break;
                    case TextImageRelation.ImageAboveText:
                        imageRect.Height = image.Height;
                        textRect = Rectangle.FromLTRB(content.Left, content.Top + image.Height + gap, content.Right, content.Bottom);
                        break;
                    case TextImageRelation.TextAboveImage:
                        imageRect = Rectangle.FromLTRB(content.Left, content.Bottom - image.Height, content.Right, content.Bottom);
                        textRect.Height -= image.Height + gap;
                        break;
                }
                Rectangle r = PaintHelper.Align(imageRect, image.Size, mContentAlignment);
                if (AlphaBlendMode == NdSkinAlphaBlendMode.Blend)
                {
                    ColorMatrix cm = new ColorMatrix();
                    cm.Matrix33 = Enabled ? mEnableImageAlpha : mDisableImageAlpha;
                    using (ImageAttributes ia = new ImageAttributes())
                    {
                        ia.SetColorMatrix(cm);
                        g.DrawImage(image, r, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, ia);
                    }
                }
                else if (Enabled || mDisableImage != null)
                    g.DrawImage(image, r);
                else
                    ControlPaint.DrawImageDisabled(g, image, r.X, r.Y, Color.Transparent);
            }
            Color color = !Enabled ? SystemColors.GrayText : (mTextColor.IsEmpty ? ForeColor : mTextColor);
            PaintHelper.DrawText(g, text, Font, textRect, color, mContentAlignment);
        }
    }
}
