/*
 * Holds interop helpers; the static constructor calls PriviZo.Startup before the first use of any
 * static member, including the extern call.
 */
using Microsoft.VisualBasic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace PriviZo.SDK.Utility
{
    [Microsoft.VisualBasic.CompilerServices.StandardModule()]
    public sealed class CommonPlus
    {
        public enum enmCallType
        {
            Method = 0x1,
            Get = 0x2,
            Set = 0x8,
            Let = 0x4
        }

        /// <summary>
        /// VBByRefStr passes each string by reference as ANSI; SetLastError keeps the native error
        /// for Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("CoreFoundation.dll", ExactSpelling = true, SetLastError = true, CharSet = CharSet.Ansi)]
        internal static extern int CFPropertyListToXML([MarshalAs(UnmanagedType.VBByRefStr)] ref string srcFile, [MarshalAs(UnmanagedType.VBByRefStr)] ref string tarFile);

        /// <summary>
        /// 釋放後期綁定的COM對象並置空
        /// </summary>
        internal static void ReleaseComObject(ref object obj)
        {
            if (obj != null && Marshal.IsComObject(obj))
            {
                Marshal.ReleaseComObject(obj);
            }
            // Runs whether or not the object was COM, so the caller's variable is cleared in every
            // case.
            obj = null;
        }

        static CommonPlus()
        {
            PriviZo.Startup();
        }
    }
}
