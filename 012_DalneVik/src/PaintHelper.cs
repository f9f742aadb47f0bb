using System.Drawing;
using System.Windows.Forms;
using DalneVik.Renders;
using System.Drawing.Drawing2D;

namespace DalneVik
{
    public partial class PaintHelper
    {
        /// <summary>
        /// Shared ContentAlignment values that the static constructor fills in.
        /// </summary>
        public static ContentAlignment anyRight;

        public static ContentAlignment anyTop;

        public static ContentAlignment anyBottom;

        public static ContentAlignment anyCenter;

        public static ContentAlignment anyMiddle;




        public PaintHelper()
        {
        }

        static PaintHelper() 
        {
            PriviZo.Startup();
            // This runs after PriviZo.Startup, so the static alignment fields are set before any
            // member is used.
            old_acctor_mc();
        }
    }
}
