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
        public Padding Padding
        {
            get { return padding; }
            set
            {
                padding = value;
                OnPropertyChanged("Padding");
            }
        }

        /// <summary>
        /// The padding goes first, so it is in place when the image notifies its owner.
        /// </summary>
        internal override void WriteStream(System.IO.Stream stream)
        {
            SkinStremHelper.WriteNumbers(stream, padding.Left, padding.Top, padding.Right, padding.Bottom);
            base.WriteStream(stream);
        }

        internal override void ReadStream(System.IO.Stream stream)
        {
            int[] p = SkinStremHelper.ReadNumbers(stream, 4);
            padding = new Padding(p[0], p[1], p[2], p[3]);
            base.ReadStream(stream);
        }

        /// <summary>
        /// Runs PriviZo.Startup once, before the first use of this type.
        /// </summary>
        static PadSkinImage() { PriviZo.Startup(); }
    }
}
