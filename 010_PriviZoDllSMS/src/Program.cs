/*
 * Calls PriviZo.Startup once, when the Program type is first used.
 */
using System.Windows.Forms;
using DalneVik;

namespace PriviZo.Dll.SMS
{
    static class Program
    {
        /// <summary>
        /// If Startup throws, later uses of Program raise TypeInitializationException.
        /// </summary>
        static Program()
        {
            PriviZo.Startup();
        }
    }
}
