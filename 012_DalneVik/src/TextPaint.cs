using System.Windows.Forms;

namespace DalneVik
{
    class TextPaint
    {
        public TextPaint()
        {
        }

        /// <summary>
        /// Runs PriviZo.Startup once, before the first use of this type.
        /// </summary>
        static TextPaint() { PriviZo.Startup(); }
    }
}
