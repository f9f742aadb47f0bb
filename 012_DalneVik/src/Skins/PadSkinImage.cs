using System.ComponentModel;
using System.Windows.Forms;

namespace DalneVik.Skins
{
    /// <summary>
    /// A skin image that adds nine-grid cut values, so the frame edges keep their size when the
    /// middle stretches.
    /// </summary>
    public class PadSkinImage:SkinImage
    {
        private Padding padding;

        public PadSkinImage()
            : base()
        {
        }

        /// <summary>
        /// Padding gives the nine-grid cut widths from each edge of one frame.
        /// </summary>
        [Category("皮肤图片")]
        [Description("皮肤图片九宫切割值")]
        public Padding Padding { get; set; }

        /// <summary>
        /// Runs PriviZo.Startup once, before the first use of this type.
        /// </summary>
        static PadSkinImage() { PriviZo.Startup(); }
    }
}
