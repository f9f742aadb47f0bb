using System.Windows.Forms;

namespace DalneVik
{
    /// <summary>
    /// Holds no instance state and cannot be constructed from outside; only its static constructor
    /// runs.
    /// </summary>
    public class TextFormatConverter
    {
        private TextFormatConverter()
        {

        }

        /// <summary>
        /// Runs PriviZo.Startup once, before the first use of this type.
        /// </summary>
        static TextFormatConverter() { PriviZo.Startup(); }
    }
}
