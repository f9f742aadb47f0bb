using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DalneVik.Engine;
using DalneVik.Skins;

namespace DalneVik.PelriRix
{
    /// <summary>
    /// 模块窗体的基类。没有皮肤时是普通的带标题栏窗体；设置皮肤后窗体无边框，
    /// 自绘九宫格背景、Logo、标题和标题栏按钮，并按布局拖动、拉伸。
    /// </summary>
    public class QuariNexForm : Form, ISkinSupportable
    {
        /// <summary>
        /// 标题栏按钮组靠哪一侧。
        /// </summary>
        public enum CaptionButtonAnchorTo
        {
            Left,
            Right
        }

        private const int CloseBox = 0, MaxBox = 1, MinBox = 2;
        private QuariNexFormSkin mSkin;
        private FormBorderStyle mFormBorderStyle = FormBorderStyle.Sizable;
        private bool mResizeable = true;
        /// <summary>
        /// Default 17×17 bottom-right resize corner.
        /// </summary>
        private Size mResizeActiveRegion = new Size(17, 17);
        private bool mUseSystemDrag;
        private Point mCaptionButtonRelativeLocation = Point.Empty;
        private CaptionButtonAnchorTo mCaptionButtonsAnchorTo = CaptionButtonAnchorTo.Right;
        /// <summary>
        /// -1 means none; otherwise CloseBox, MaxBox or MinBox.
        /// </summary>
        private int mHotBox = -1;
        private int mPressedBox = -1;
        private bool isDrag;
        private bool isResize;
        private Point startPoint;
        private Size startSize;

        static QuariNexForm()
        {
            // Runs once, before the first form of this type or any subclass is built.
            PriviZo.Startup();
        }

        public QuariNexForm()
        {
            // Full custom painting with double buffering. ResizeRedraw repaints everything on
            // resize because the nine-grid background and anchored parts depend on the size.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        #region 属性

        /// <summary>
        /// 获取或设置窗体的皮肤。
        /// </summary>
        [Category("quariNex")]
        [DefaultValue(null)]
        public QuariNexFormSkin Skin
        {
            get { return mSkin; }
            set
            {
                // Unhook the old skin first so its changes stop repainting this form.
                if (mSkin != null)
                    mSkin.PropertyChanged -= new PropertyChangedEventHandler(mSkin_PropertyChanged);
                mSkin = value;
                if (mSkin != null)
                    mSkin.PropertyChanged += new PropertyChangedEventHandler(mSkin_PropertyChanged);
                // Called directly with null arguments, which the handler ignores, so the border
                // style follows the new skin at once.
                mSkin_PropertyChanged(this, null);
            }
        }

        /// <summary>
        /// 获取或设置没有皮肤时窗体的边框样式；有皮肤时窗体总是无边框。
        /// </summary>
        [Category("quariNex")]
        public new FormBorderStyle FormBorderStyle
        {
            get { return mFormBorderStyle; }
            set
            {
                mFormBorderStyle = value;
                // The requested style is kept so it can be restored when the skin goes away.
                base.FormBorderStyle = Skinned ? FormBorderStyle.None : value;
            }
        }

        [Category("quariNex")]
        [DefaultValue(true)]
        [Description("获取或设置窗体是否可以拉伸")]
        public bool Resizeable
        {
            get { return mResizeable; }
            set { mResizeable = value; Invalidate(); }
        }

        [Category("quariNex")]
        [Description("获取或设置窗体右下角用于拉伸的区域大小")]
        public Size ResizeActiveRegion
        {
            get { return mResizeActiveRegion; }
            set { mResizeActiveRegion = value; }
        }

        [Category("quariNex")]
        [DefaultValue(false)]
        [Description("获取或设置是否使用系统标准方式拖放窗体")]
        public bool UseSystemDrag
        {
            get { return mUseSystemDrag; }
            set { mUseSystemDrag = value; }
        }

        [Category("quariNex")]
        [Description("标题栏按钮区域的相对位置")]
        public Point CaptionButtonRelativeLocation
        {
            get { return mCaptionButtonRelativeLocation; }
            set { mCaptionButtonRelativeLocation = value; Invalidate(); }
        }

        [Category("quariNex")]
        [DefaultValue(CaptionButtonAnchorTo.Right)]
        [Description("获取或设置标题栏按钮对齐方式")]
        public CaptionButtonAnchorTo CaptionButtonsAnchorTo
        {
            get { return mCaptionButtonsAnchorTo; }
            set { mCaptionButtonsAnchorTo = value; Invalidate(); }
        }

        private bool Skinned
        {
            // A skin without a usable background image leaves the form unskinned: system border,
            // no custom chrome.
            get { return mSkin != null && mSkin.BackgroundImage.Canused; }
        }

        #endregion

        #region 被重载的虚函数
        /// <summary>
        /// 初始化控件列表
        /// </summary>
        protected virtual void InitControls() { }

        /// <summary>
        /// 用来设置该类中的变量以控制该类的显示效果
        /// </summary>
        protected virtual void SetInterface() { }
        #endregion

        private void mSkin_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.FormBorderStyle = Skinned ? FormBorderStyle.None : mFormBorderStyle;
            Invalidate();
        }

        protected override void OnLoad(EventArgs e)
        {
            // Binding happens before base.OnLoad raises Load.
            NdSkinEngine.Bind(this);
            base.OnLoad(e);
        }

        /// <summary>
        /// Where the close, maximize and minimize boxes sit; a box the form or skin does not show
        /// gets an empty rectangle.
        /// </summary>
        private Rectangle[] BoxRects()
        {
            // Unskinned, every rectangle is empty, so HitBox never hits.
            Rectangle[] rects = new Rectangle[3];
            if (!Skinned)
                return rects;
            Size[] sizes = { mSkin.CloseBoxSize, mSkin.MaximizeBoxSize, mSkin.MinimizeBoxSize };
            bool[] shown = { ControlBox, ControlBox && MaximizeBox, ControlBox && MinimizeBox };
            bool right = mCaptionButtonsAnchorTo == CaptionButtonAnchorTo.Right;
            // x starts at the anchored edge. Example: right anchoring, width 500, X 5, close 30
            // wide, maximize 28 wide puts close at 465 and maximize at 437.
            int x = right ? ClientSize.Width - mCaptionButtonRelativeLocation.X : mCaptionButtonRelativeLocation.X;
            for (int i = 0; i < 3; i++)
            {
                // A hidden box or an empty skin size takes no space, so the remaining boxes close
                // up.
                if (!shown[i] || sizes[i].IsEmpty)
                    continue;
                if (right)
                    x -= sizes[i].Width;
                rects[i] = new Rectangle(new Point(x, mCaptionButtonRelativeLocation.Y), sizes[i]);
                if (!right)
                    x += sizes[i].Width;
            }
            return rects;
        }

        private int HitBox(Point p)
        {
            Rectangle[] rects = BoxRects();
            for (int i = 0; i < rects.Length; i++)
                if (rects[i].Contains(p))
                    return i;
            return -1;
        }

        private bool InResizeRegion(Point p)
        {
            // No resizing while maximized or minimized.
            return mResizeable && WindowState == FormWindowState.Normal &&
                p.X >= ClientSize.Width - mResizeActiveRegion.Width && p.Y >= ClientSize.Height - mResizeActiveRegion.Height;
        }

        private Image BoxImage(int box)
        {
            // A box only shows as pressed while the pointer is still over it.
            bool hot = mHotBox == box, pressed = hot && mPressedBox == box;
            if (!Enabled)
                return box == CloseBox ? mSkin.CloseDisabled : box == MinBox ? mSkin.MinimizeDisabled
                    : WindowState == FormWindowState.Maximized ? mSkin.NormalizeDisabled : mSkin.MaximizeDisabled;
            if (box == CloseBox)
                return pressed ? mSkin.ClosePressed : hot ? mSkin.CloseMouseover : mSkin.CloseNormal;
            if (box == MinBox)
                return pressed ? mSkin.MinimizePressed : hot ? mSkin.MinimizeMouseover : mSkin.MinimizeNormal;
            if (WindowState == FormWindowState.Maximized)
                return pressed ? mSkin.NormalizePressed : hot ? mSkin.NormalizeMouseover : mSkin.NormalizeNormal;
            return pressed ? mSkin.MaximizePressed : hot ? mSkin.MaximizeMouseover : mSkin.MaximizeNormal;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (Skinned)
            {
                Graphics g = e.Graphics;
                Size size = ClientSize;
                PaintHelper.DrawImage(g, mSkin.BackgroundImage.Image, ClientRectangle, mSkin.BackgroundImage.Padding);
                foreach (NdLogo logo in mSkin.LogoList)
                {
                    Image image = logo.Source.Image;
                    if (!logo.Visible || image == null)
                        continue;
                    Point p = logo.RelativeLocation;
                    // For right or bottom anchors the offset is measured from that edge to the
                    // image's far side. Width 500, X 10, image 40 wide gives x 450.
                    if (logo.AnchorTo == AnchorToStyles.TopRight || logo.AnchorTo == AnchorToStyles.BottomRight)
                        p.X = size.Width - p.X - image.Width;
                    if (logo.AnchorTo == AnchorToStyles.BottomLeft || logo.AnchorTo == AnchorToStyles.BottomRight)
                        p.Y = size.Height - p.Y - image.Height;
                    g.DrawImage(image, new Rectangle(p, image.Size));
                }
                // The caption band is as tall as the background's top padding, or 30 px when that
                // is 0.
                int caption = mSkin.BackgroundImage.Padding.Top > 0 ? mSkin.BackgroundImage.Padding.Top : 30;
                PaintHelper.DrawText(g, Text, Font, new Rectangle(8, 0, size.Width - 16, caption), ForeColor,
                    ContentAlignment.MiddleLeft);
                Rectangle[] rects = BoxRects();
                for (int i = 0; i < rects.Length; i++)
                {
                    Image image = rects[i].IsEmpty ? null : BoxImage(i);
                    if (image != null)
                        g.DrawImage(image, rects[i]);
                }
                Image grip = mSkin.ResizeImage.Image;
                // The grip is only drawn when resizing is possible.
                if (grip != null && mResizeable && WindowState == FormWindowState.Normal)
                    g.DrawImage(grip, new Rectangle(new Point(size.Width - grip.Width, size.Height - grip.Height), grip.Size));
            }
            base.OnPaint(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Without a skin the system border handles moving and sizing.
            if (!Skinned || e.Button != MouseButtons.Left)
                return;
            mPressedBox = HitBox(e.Location);
            startPoint = e.Location;
            startSize = Size;
            // A press on a caption box takes priority over resizing and dragging.
            if (mPressedBox >= 0)
                Invalidate();
            else if (InResizeRegion(e.Location))
                isResize = true;
            else if (mUseSystemDrag)
            {
                NdPopForm.ReleaseCapture();
                NdPopForm.SendMessage(Handle, NdPopForm.WM_NCLBUTTONDOWN, NdPopForm.HT_CAPTION, 0);
            }
            else if (WindowState == FormWindowState.Normal)
                isDrag = true;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (isDrag)
                Location = new Point(Location.X + e.X - startPoint.X, Location.Y + e.Y - startPoint.Y);
            else if (isResize)
                Size = new Size(startSize.Width + e.X - startPoint.X, startSize.Height + e.Y - startPoint.Y);
            else if (Skinned)
            {
                int hot = HitBox(e.Location);
                if (hot != mHotBox)
                {
                    mHotBox = hot;
                    Invalidate();
                }
                Cursor = InResizeRegion(e.Location) ? Cursors.SizeNWSE : Cursors.Default;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            int box = mPressedBox;
            mPressedBox = -1;
            isDrag = isResize = false;
            // A box acts only when released over the box it was pressed on.
            if (box < 0 || HitBox(e.Location) != box)
                return;
            if (box == CloseBox)
                Close();
            else if (box == MinBox)
                WindowState = FormWindowState.Minimized;
            else
                WindowState = WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            mHotBox = -1;
            Invalidate();
        }

        #region ISkinSupportable 成员

        VelvaNo ISkinSupportable.Skin
        {
            get { return this.Skin; }
            set { this.Skin = value as QuariNexFormSkin; }
        }

        string ISkinSupportable.ControlType
        {
            get { return "QuariNexForm"; }
        }

        #endregion
    }
}
