/*
 * An empty internal class with only a parameterless constructor; it holds no state and draws
 * nothing.
 */
using System.Windows.Forms;
using DalneVik.Skins;

namespace DalneVik.Renders
{
    class NdButtonRender
    {
        public NdButtonRender()
        {
        }
    }
}
