/*
 * Image strip to be cut into ImageCount equal frames laid side by side. Size gives one frame's
 * size, and Split cuts the strip into separate bitmaps. Setting Image or ImageCount raises
 * PropertyChanged so owning skins can react. WriteStream and ReadStream save and load the frame
 * count followed by the image, and ImageCount can only be set inside the assembly.
 */
using System.ComponentModel;
using System.Drawing;

namespace DalneVik.Skins
{
    [Browsable(true)]
    [TypeConverter(typeof(SkinImageConverter))]
    public class SkinImage : INotifyPropertyChanged
    {
        /// <summary>
        /// Zero until an owner sets the count; Canused stays false until it is positive.
        /// </summary>
        private int imageCount = 0;
        private Image image = null;
        private PropertyChangedEventHandler propertyChangedHandler;

        public SkinImage()
        {
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        [Category("皮肤图片")]
        [Description("皮肤图片")]
        public Image Image
        {
            get { return image; }
            set
            {
                image = value;
                OnPropertyChanged("Image");
            }
        }

        [Category("皮肤图片")]
        [Description("皮肤图片等分个数")]
        public int ImageCount 
        { 
            get
            {
                return imageCount;
            }
            internal set
            {
                imageCount = value ;
                OnPropertyChanged("ImageCount");
            }
        }

        [Category("皮肤图片")]
        [Description("皮肤图片大小")]
        public Size Size
        {
            // Integer division drops leftover columns: a 102-pixel strip with 4 frames gives
            // 25-pixel frames, leaving 2 columns unused, and each frame keeps the full strip
            // height.
            get { return Canused ? new Size(image.Width / imageCount, image.Height) : Size.Empty; }
        }

        /// <summary>
        /// True when an image is set that is wide enough to be cut into ImageCount frames.
        /// </summary>
        [Browsable(false)]
        public bool Canused
        {
            // Requiring the width to be at least the count makes every frame at least one pixel
            // wide; a 3-pixel strip with 4 frames gives false and Size.Empty.
            get { return image != null && imageCount > 0 && image.Width >= imageCount; }
        }

        /// <summary>
        /// Cuts the strip into ImageCount frames, left to right. Without a usable image every
        /// frame is null.
        /// </summary>
        public Image[] Split()
        {
            // Max guards a negative count. Otherwise the array always has ImageCount slots, so
            // callers can index by frame even when there is no image.
            Image[] frames = new Image[System.Math.Max(imageCount, 0)];
            if (Canused)
            {
                // Copying into a Bitmap lets Clone cut any Image type. Frame i starts at x = i
                // times the frame width: with 4 frames of 25 pixels, at 0, 25, 50 and 75.
                Bitmap strip = new Bitmap(image);
                Size size = Size;
                for (int i = 0; i < frames.Length; i++)
                    frames[i] = strip.Clone(new Rectangle(i * size.Width, 0, size.Width, size.Height),
                        System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            }
            return frames;
        }

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        internal virtual void WriteStream(System.IO.Stream stream)
        {
            SkinStremHelper.WriteNumberStream(stream, imageCount);
            SkinStremHelper.WriteImageStream(stream, image);
        }

        internal virtual void ReadStream(System.IO.Stream stream)
        {
            // The field is set directly, so no ImageCount event is raised, and the count is
            // already in place when the Image setter raises its event.
            imageCount = SkinStremHelper.ReadNumberStream(stream);
            Image = SkinStremHelper.ReadImageStream(stream);
        }

        /// <summary>
        /// Empty hook that subclasses may override.
        /// </summary>
        protected virtual void OnClear()
        {
        }

        /// <summary>
        /// Runs PriviZo.Startup once, before the first use of this type.
        /// </summary>
        static SkinImage() { PriviZo.Startup(); }
    }
}
