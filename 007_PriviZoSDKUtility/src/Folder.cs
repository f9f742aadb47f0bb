/*
 * Computes fixed paths once in the static constructor: program files beside the executable, device
 * data under My Documents\PriviZo\M8, and temporary data under the application-data PriviZo
 * folder. It then creates seven folders, so any field read succeeds only after they exist.
 */
using Microsoft.VisualBasic;
using System;
using System.IO;

namespace PriviZo.SDK.Utility
{
    [Microsoft.VisualBasic.CompilerServices.StandardModule()]
    public sealed class Folder
    {
        /// <summary>
        /// These fields are readonly statics, assigned once in the static constructor below.
        /// </summary>
        public static readonly string AppFolder;
        public static readonly string MobileFolder;
        public static readonly string DownloadPkg;
        public static readonly string DataFolder;
        public static readonly string BackupFolder;
        public static readonly string ScreenSnapFolder;
        public static readonly string PcSuiteFolder;
        public static readonly string TempFolder;
        public static readonly string UpdaterApp;
        public static readonly string NewUpdaterApp;
        public static readonly string NetworkErrorHtml;

        /// <summary>
        /// 計算各常用文件夾和文件的路徑，並建立用戶目錄下的文件夾
        /// </summary>
        static Folder()
        {
            AppFolder = System.Windows.Forms.Application.StartupPath;
            // Paths are built top-down: later values extend PcSuiteFolder, MobileFolder or
            // DataFolder, so these assignments must run before their children.
            PcSuiteFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "PriviZo");
            MobileFolder = Path.Combine(PcSuiteFolder, "M8");
            DownloadPkg = Path.Combine(MobileFolder, "Download");
            BackupFolder = Path.Combine(MobileFolder, "Backup");
            ScreenSnapFolder = Path.Combine(MobileFolder, "ScreenSnap");
            DataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PriviZo");
            TempFolder = Path.Combine(DataFolder, "Temp");
            UpdaterApp = Path.Combine(AppFolder, "Updater.exe");
            // Only the path is formed; neither updater file is checked or created here.
            NewUpdaterApp = Path.Combine(DownloadPkg, "Updater.exe");
            NetworkErrorHtml = Path.Combine(AppFolder, "NetworkError.html");

            // Parents come before children, though CreateDirectory also builds missing parents and
            // ignores existing folders; a failure here surfaces as TypeInitializationException and
            // leaves the type unusable.
            foreach (string folder in new string[] { PcSuiteFolder, MobileFolder, DownloadPkg, BackupFolder, ScreenSnapFolder, DataFolder, TempFolder })
            {
                Directory.CreateDirectory(folder);
            }
        }
    }
}
