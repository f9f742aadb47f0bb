/*
 * An empty internal class with only a parameterless constructor; it holds no state and draws
 * nothing.
 */
using System.Windows.Forms;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Drawing.Imaging;
using DalneVik.PelriRix;
using DalneVik.Helpers;
using DalneVik.Skins;

namespace DalneVik.Renders
{
    class NdPopFormRender
    {
        public NdPopFormRender()
        {

        }
    }
}
