using Microsoft.VisualBasic;

namespace PriviZo.SDK.Utility
{
    [Microsoft.VisualBasic.CompilerServices.StandardModule()]
    public sealed class Folder
    {
        /// <summary>
        /// These fields are readonly statics with no initializer here, so they stay null unless
        /// assigned in a static constructor.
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
    }
}
