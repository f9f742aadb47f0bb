using DalneVik.PelriRix;
using DalneVik.Skins;
using System.Windows.Forms;

namespace DalneVik.Renders
{
    class NdMultiTextButtonRender
    {
        public NdMultiTextButtonRender()
        {
        }

        /// <summary>
        /// Runs PriviZo.Startup once, before the first use of this type.
        /// </summary>
        static NdMultiTextButtonRender() { PriviZo.Startup(); }
    }
}
