using System.ComponentModel;
using System.Drawing;

namespace DalneVik.Skins
{
    /// <summary>
    /// The designer edits this through SkinImageConverter, and it shows as an expandable property
    /// on the skins that own it.
    /// </summary>
    [Browsable(true)]
    [TypeConverter(typeof(SkinImageConverter))]
    public class SkinImage
    {
        private int imageCount = 0;
        private Image image = null;
        private PropertyChangedEventHandler propertyChangedHandler;

        public SkinImage()
        {
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        [Category("皮肤图片")]
        [Description("皮肤图片")]
        public Image Image { get; set; }

        /// <summary>
        /// ImageCount is the number of equal frames the image is cut into. For example, a
        /// 400-pixel-wide image with a count of 5 gives 80-pixel frames.
        /// </summary>
        [Category("皮肤图片")]
        [Description("皮肤图片等分个数")]
        public int ImageCount 
        { 
            get
            {
                return imageCount;
            }
            // Only this assembly sets the count, because each owning skin fixes it to the number
            // of states it draws.
            internal set
            {
                imageCount = value ;
                
            }
        }

        [Category("皮肤图片")]
        [Description("皮肤图片大小")]
        public Size Size { get; }

        protected virtual void OnClear()
        {
        }

        /// <summary>
        /// Runs PriviZo.Startup once, before the first use of this type.
        /// </summary>
        static SkinImage() { PriviZo.Startup(); }
    }
}
