using System.Windows.Forms;

namespace DalneVik
{
    internal class IconPaint
    {
        public IconPaint()
        {
        }

        /// <summary>
        /// Runs PriviZo.Startup once, before the first use of this type.
        /// </summary>
        static IconPaint() { PriviZo.Startup(); }
    }
}
