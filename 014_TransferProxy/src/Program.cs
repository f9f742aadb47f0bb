/*
 * Command-line entry point that picks a phone platform from the first argument and, for "wm", runs
 * an export into a temp folder. On a confirmed export the chosen folder is posted to the clipboard
 * with a "|success" suffix.
 */
using System;




using System.Windows.Forms;

using MobileSyncGuide;



namespace TransferProxy

{
    class Program

    {

        [STAThread]

        static void Main(string[] args)

        {

            if (args.Length > 0)

            {

                // Lower-casing makes the match case-insensitive, so "WM" also reaches the export
                // branch.
                string platform = args[0].ToLower();

                string param = "";

                for (int index = 1; index < args.Length; index++)

                {

                    param += args[index] + " ";

                }

                switch (platform)

                {

                    case "iphone":



                        break;

                    case "symbian":



                        break;

                    case "android":



                        break;

                    case "wm":

                        ExportWM();

                        break;

                }

            }



            Application.Exit();

        }



        #region 导出

        public static bool ExportWM()

        {

            string exportFolder = GetTemp();

            // The folder is passed by ref, so the clipboard gets whatever path the dialog leaves
            // in it.
            if (MobileExportForm.ShowDialog(ref exportFolder, string.Empty, MobileExportForm.PlatForm.WinMobie, ExportOption.AddressBook | ExportOption.CallLog | ExportOption.SMS) == DialogResult.OK)

            {

                // Passing true keeps the clipboard data available after this process exits.
                Clipboard.SetDataObject(exportFolder + "|success", true);

                return true;

            }

            return false;

        }

        #endregion



        /// <summary>

        /// 获取手机导出路径

        /// </summary>

        /// <returns>导出路径</returns>

        public static string GetTemp()

        {

            // Trimming first avoids a doubled separator: "C:\Temp\" becomes "C:\Temp\WM PCSuite\".
            string exportFolder = System.IO.Path.GetTempPath().TrimEnd('\\') + "\\WM PCSuite\\";

            if (!System.IO.Directory.Exists(exportFolder))

            { System.IO.Directory.CreateDirectory(exportFolder); }

            return exportFolder;

        }

    }

}
