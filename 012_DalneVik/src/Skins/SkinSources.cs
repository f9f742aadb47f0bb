using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace DalneVik.Skins
{
    /// <summary>
    /// Logo 相对于窗体的对齐位置。
    /// </summary>
    public enum AnchorToStyles
    {
        /// <summary>
        /// Numbered from 0 in this order. NdLogo stores the number in the skin stream, so
        /// reordering changes how saved packs read.
        /// </summary>
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }

    public partial class NdButtonSkin
    {
        /// <summary>
        /// Image.FromFile keeps the file locked for as long as the image lives.
        /// </summary>
        public void ChangeSkinSource(string fileName) { skinImage.Image = Image.FromFile(fileName); }

        /// <summary>
        /// Cuts the 5 frames: normal, mouse-over, pressed, disabled, default.
        /// </summary>
        public void ChangeSkinSource()
        {
            // Split must yield at least 5 frames; fewer throws IndexOutOfRangeException here.
            Image[] f = skinImage.Split();
            mNormal = f[0];
            mMouseover = f[1];
            mPressed = f[2];
            mDisabled = f[3];
            mDefault = f[4];
            // Raised only after all frames are assigned, so listeners never see a mix of old and
            // new frames.
            OnPropertyChanged(new PropertyChangedEventArgs("SkinImage"));
        }

        private void skinImage_PropertyChanged(object sender, PropertyChangedEventArgs e) { ChangeSkinSource(); }

        /// <summary>
        /// Draws the state's frame into the bounds by nine-grid; a state without a frame is drawn
        /// with the normal one.
        /// </summary>
        internal void Draw(Graphics g, PushButtonState state, Rectangle bounds)
        {
            // Normal and any other state give null here and so fall back to mNormal.
            Image frame = state == PushButtonState.Hot ? mMouseover : state == PushButtonState.Pressed ? mPressed
                : state == PushButtonState.Disabled ? mDisabled : state == PushButtonState.Default ? mDefault : null;
            // skinImage.Padding is passed as the nine-grid margins.
            PaintHelper.DrawImage(g, frame ?? mNormal, bounds, skinImage.Padding);
        }

        /// <summary>
        /// Only the name and the source image are stored, not the cut frames.
        /// </summary>
        protected override void OnWriteStream(Stream stream) { SkinStremHelper.WriteSkin(stream, Name, skinImage); }

        protected override void OnReadStream(Stream stream) { Name = SkinStremHelper.ReadSkin(stream, skinImage); }
    }

    public partial class NdPopPanelSkin
    {
        public void ChangeSkinSource(string fileName) { skinImage.Image = Image.FromFile(fileName); }

        public void ChangeSkinSource()
        {
            // Three frames: normal, hot, disabled. Split must yield at least 3.
            Image[] f = skinImage.Split();
            normaImage = f[0];
            hotImage = f[1];
            disableImage = f[2];
            OnPropertyChanged(new PropertyChangedEventArgs("SkinImage"));
        }

        private void skinImage_PropertyChanged(object sender, PropertyChangedEventArgs e) { ChangeSkinSource(); }

        protected override void OnWriteStream(Stream stream) { SkinStremHelper.WriteSkin(stream, Name, skinImage); }

        protected override void OnReadStream(Stream stream) { Name = SkinStremHelper.ReadSkin(stream, skinImage); }
    }

    /// <summary>
    /// 为 NdPanel 提供皮肤的组件：与 NdPopPanelSkin 相同的 3 帧（正常、鼠标停留、不可用）。
    /// </summary>
    [ToolboxItem(true)]
    [Description("为 NdPanel 提供皮肤的组件。")]
    public class NdPanelSkin : NdPopPanelSkin
    {
        public NdPanelSkin()
        {
        }

        public NdPanelSkin(Image image, Padding padding)
            : base(image, padding)
        {
        }

        /// <summary>
        /// Runs once, before the first NdPanelSkin is created or any static member is used.
        /// </summary>
        static NdPanelSkin() { PriviZo.Startup(); }
    }

    public partial class NdGroupBoxSkin
    {
        public void ChangeSkinSource(string fileName) { skinImage.Image = Image.FromFile(fileName); }

        public void ChangeSkinSource()
        {
            // Same 3-frame order as NdPopPanelSkin: normal, hot, disabled.
            Image[] f = skinImage.Split();
            normalImage = f[0];
            hotImage = f[1];
            disableImage = f[2];
            OnPropertyChanged(new PropertyChangedEventArgs("SkinImage"));
        }

        private void SkinImage_PropertyChanged(object sender, PropertyChangedEventArgs e) { ChangeSkinSource(); }

        protected override void OnWriteStream(Stream stream) { SkinStremHelper.WriteSkin(stream, Name, skinImage); }

        protected override void OnReadStream(Stream stream) { Name = SkinStremHelper.ReadSkin(stream, skinImage); }
    }

    public partial class NdCheckBoxSkin
    {
        /// <summary>
        /// Cuts the 12 frames: normal, hot, pressed, disabled for unchecked, checked, mixed.
        /// </summary>
        private void skinImage_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Indexes 0-3 are unchecked, 4-7 checked and 8-11 mixed; each group runs normal, hot,
            // pressed, disabled.
            Image[] f = skinImage.Split();
            uncheckedNormaImage = f[0];
            uncheckedHotImage = f[1];
            uncheckedPressImage = f[2];
            uncheckedDisImage = f[3];
            checkedNormalImage = f[4];
            checkedHotImage = f[5];
            checkedPressImage = f[6];
            checkedDisImage = f[7];
            mixedNormalImage = f[8];
            mixedHotImage = f[9];
            mixedPressImage = f[10];
            mixedDisImage = f[11];
            OnPropertyChanged(new PropertyChangedEventArgs("SkinImage"));
        }

        protected override void OnWriteStream(Stream stream) { SkinStremHelper.WriteSkin(stream, Name, skinImage); }

        protected override void OnReadStream(Stream stream) { Name = SkinStremHelper.ReadSkin(stream, skinImage); }
    }

    public partial class NdMessageBoxSkin
    {
        private void Image_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The sender picks which strip is cut again; any other sender only forwards the
            // change.
            if (sender == closeBoxImage)
            {
                Image[] f = closeBoxImage.Split();
                closeNormal = f[0];
                closeMouseover = f[1];
                closePressed = f[2];
                closeDisabled = f[3];
                closeBoxSize = closeBoxImage.Size;
            }
            else if (sender == iconImage)
            {
                // With index 0 the fallback asks user32.dll for icons 1 to 4 directly.
                SpliteIconImage(iconImage.Image, 0);
            }
            OnPropertyChanged(e);
        }

        /// <summary>
        /// Cuts the icon strip into information, error, warning and question. Without a strip the
        /// system icons are taken from user32.dll, starting at the given icon index.
        /// </summary>
        private void SpliteIconImage(Image image, int index)
        {
            Image[] f = new Image[4];
            if (image != null)
            {
                f = iconImage.Split();
            }
            else
            {
                // user32.dll icon order: 1 warning, 2 question, 3 error, 4 information.
                int[] order = { 4, 3, 1, 2 };
                // The system icons fill the same slot order whenever a user32.dll icon cannot be
                // loaded.
                Icon[] system = { SystemIcons.Information, SystemIcons.Error, SystemIcons.Warning, SystemIcons.Question };
                for (int i = 0; i < 4; i++)
                {
                    // Only one large icon handle is requested; no small icons are asked for.
                    IntPtr[] large = new IntPtr[1];
                    // A return above 0 with a non-zero handle means the icon was found.
                    if (ExtractIconEx("user32.dll", index + order[i], large, null, 1) > 0 && large[0] != IntPtr.Zero)
                        f[i] = Icon.FromHandle(large[0]).ToBitmap();
                    else
                        f[i] = system[i].ToBitmap();
                }
            }
            iconInformation = f[0];
            iconError = f[1];
            iconWarning = f[2];
            iconQuestion = f[3];
            // An empty size when there is no information icon.
            iconSize = f[0] == null ? Size.Empty : f[0].Size;
        }

        protected override void OnWriteStream(Stream stream)
        {
            // Order: background, close box, icon strip, then the nested button and check box
            // skins; OnReadStream reads the same order.
            SkinStremHelper.WriteSkin(stream, Name, bgImage, closeBoxImage, iconImage);
            buttinSkin.WriteStream(stream);
            checkboxSkin.WriteStream(stream);
        }

        protected override void OnReadStream(Stream stream)
        {
            Name = SkinStremHelper.ReadSkin(stream, bgImage, closeBoxImage, iconImage);
            buttinSkin.ReadStream(stream);
            checkboxSkin.ReadStream(stream);
        }
    }

    public partial class QuariNexFormSkin
    {
        /// <summary>
        /// Cuts the caption boxes: close and minimize have 4 frames (normal, mouse-over, pressed,
        /// disabled), maximize has those 4 followed by the 4 restore frames.
        /// </summary>
        private void Image_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the box whose image changed is cut again; the change is forwarded for every
            // sender.
            if (sender == closeBoxImage)
            {
                Image[] f = closeBoxImage.Split();
                closeNormal = f[0];
                closeMouseover = f[1];
                closePressed = f[2];
                closeDisabled = f[3];
                closeBoxSize = closeBoxImage.Size;
            }
            else if (sender == minimizeBoxImage)
            {
                Image[] f = minimizeBoxImage.Split();
                minimizeNormal = f[0];
                minimizeMouseover = f[1];
                minimizePressed = f[2];
                minimizeDisabled = f[3];
                minimizeBoxSize = minimizeBoxImage.Size;
            }
            else if (sender == maximizeBoxImage)
            {
                // The maximize strip holds 8 frames: 0-3 maximize and 4-7 restore, each normal,
                // mouse-over, pressed, disabled.
                Image[] f = maximizeBoxImage.Split();
                MaximizeNormal = f[0];
                MaximizeMouseover = f[1];
                MaximizePressed = f[2];
                MaximizeDisabled = f[3];
                NormalizeNormal = f[4];
                NormalizeMouseover = f[5];
                NormalizePressed = f[6];
                NormalizeDisabled = f[7];
                maximizeBoxSize = maximizeBoxImage.Size;
            }
            OnPropertyChanged(e);
        }

        protected override void OnWriteStream(Stream stream)
        {
            // Five images in this order, then logos, then icons; OnReadStream must match.
            SkinStremHelper.WriteSkin(stream, Name, bgImage, closeBoxImage, minimizeBoxImage, maximizeBoxImage, resizeImage);
            logoList.WriteStream(stream);
            iconList.WriteStream(stream);
        }

        protected override void OnReadStream(Stream stream)
        {
            Name = SkinStremHelper.ReadSkin(stream, bgImage, closeBoxImage, minimizeBoxImage, maximizeBoxImage, resizeImage);
            logoList.ReadStream(stream);
            iconList.ReadStream(stream);
        }
    }

    public partial class NdTreeViewSkin
    {
        private void mIcons_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The list is rebuilt from scratch on every change to mIcons.
            mImageList.Images.Clear();
            foreach (PadSkinImage icon in mIcons)
            {
                // Icons with no image are skipped, so list indexes shift against mIcons positions
                // when any image is null.
                if (icon.Image == null)
                    continue;
                // Set once, before the first image goes in, since every image is scaled to this
                // size. IconSize wins when set; otherwise the first icon's own size is used.
                if (mImageList.Images.Count == 0)
                    mImageList.ImageSize = IconSize.IsEmpty ? icon.Image.Size : IconSize;
                mImageList.Images.Add(icon.Image);
            }
            OnPropertyChanged(e);
        }

        /// <summary>
        /// One button skin per node image: a node with StateImageIndex i is drawn with skin i.
        /// </summary>
        private void mNodeImages_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Both lists are cleared and refilled together so that index i matches in each.
            mNodeSkins.Clear();
            mStateImageList.Images.Clear();
            foreach (PadSkinImage image in mNodeImages)
            {
                mNodeSkins.Add(new NdButtonSkin(image.Image, image.Padding));
                // A blank state image per node skin, so a node's StateImageIndex can name it.
                mStateImageList.Images.Add(new Bitmap(1, 1));
            }
            OnPropertyChanged(e);
        }

        protected override void OnWriteStream(Stream stream)
        {
            // The common part holds only the name; this skin's images follow separately.
            SkinStremHelper.WriteSkin(stream, Name);
            mNodeImages.WriteStream(stream);
            mIcons.WriteStream(stream);
            SkinStremHelper.WriteImageStream(stream, CheckBoxImage);
            // IconSize goes last as width then height; an empty size writes 0, 0.
            SkinStremHelper.WriteNumbers(stream, IconSize.Width, IconSize.Height);
        }

        protected override void OnReadStream(Stream stream)
        {
            Name = SkinStremHelper.ReadSkin(stream);
            mNodeImages.ReadStream(stream);
            mIcons.ReadStream(stream);
            CheckBoxImage = SkinStremHelper.ReadImageStream(stream);
            int[] size = SkinStremHelper.ReadNumbers(stream, 2);
            IconSize = new Size(size[0], size[1]);
        }
    }

    public partial class NdSearchBoxSkin
    {
        /// <summary>
        /// Border frames: normal, mouse-over, focused, disabled, read-only. Button frames:
        /// normal, hot, pressed, disabled.
        /// </summary>
        private void PadSkinImage_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The sender is cast to SkinImage, so only SkinImage instances may raise this handler.
            // The border needs 5 frames, each button 4.
            Image[] f = ((SkinImage)sender).Split();
            if (sender == mBorderImage)
            {
                mBorderImageNormal = f[0];
                mBorderImageMouseover = f[1];
                mBorderImageFocused = f[2];
                mBorderImageDisabled = f[3];
                mBorderImageReadOnly = f[4];
            }
            else if (sender == mSearchTypeImage)
            {
                mSearchTypeImageNormal = f[0];
                mSearchTypeImageHot = f[1];
                mSearchTypeImagePressed = f[2];
                mSearchTypeImageDisabled = f[3];
                mSearchTypeImageSize = mSearchTypeImage.Size;
            }
            else if (sender == mSearchMoreImage)
            {
                mSearchMoreImageNormal = f[0];
                mSearchMoreImageHot = f[1];
                mSearchMoreImagePressed = f[2];
                mSearchMoreImageDisabled = f[3];
                mSearchMoreImageSize = mSearchMoreImage.Size;
            }
            else if (sender == mClearButtonImage)
            {
                mClearButtonImageNormal = f[0];
                mClearButtonImageHot = f[1];
                mClearButtonImagePressed = f[2];
                mClearButtonImageDisabled = f[3];
                mClearButtonImageSize = mClearButtonImage.Size;
            }
            OnPropertyChanged(e);
        }

        protected override void OnWriteStream(Stream stream)
        {
            // Four images in this order; OnReadStream lists the same four.
            SkinStremHelper.WriteSkin(stream, Name, mBorderImage, mSearchTypeImage, mSearchMoreImage, mClearButtonImage);
        }

        protected override void OnReadStream(Stream stream)
        {
            Name = SkinStremHelper.ReadSkin(stream, mBorderImage, mSearchTypeImage, mSearchMoreImage, mClearButtonImage);
        }
    }
}

namespace DalneVik.Skins
{
    public partial class NdSideBar
    {
        /// <summary>
        /// Starts from the defaults the DefaultValue attributes name.
        /// </summary>
        public NdSideBar()
        {
            Width = mWidth;
            TextColor = mTextColor;
            EndGradient = mSideBarEndGradient;
            StartGradient = mSideBarStartGradient;
        }

        /// <summary>
        /// Only raises Disposed and releases nothing. Each call raises the event again.
        /// </summary>
        public void Dispose()
        {
            if (Disposed != null)
                Disposed(this, System.EventArgs.Empty);
        }
    }
}
