/*
 * Window states start at 1; the file-or-folder kind starts at 0.
 */
using Microsoft.VisualBasic;
using System.Windows.Forms;

namespace PriviZo.SDK.Utility
{
    public enum WindowStyle:int
    {
        Normal = 1,
        Minimized = 2,
        Maximized = 3
    }

    public enum enmFileType
    {
        File = 0,
        Folder = 1
    }
}
