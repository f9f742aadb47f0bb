namespace PriviZo.Dll.Banner
{
    public partial class DownloadHtml
    {
        private string mLocalPath = string.Empty;
        private string mUrl = string.Empty;
        private string mHtmlFile = string.Empty;
        private string mFolderName = string.Empty;

        /// <summary>
        /// Only stores the settings; no download or file access happens at construction.
        /// </summary>
        public DownloadHtml(string url, string localPath,
                string htmlFile, string folderName)
        {
            mUrl = url;
            mHtmlFile = htmlFile;
            mFolderName = folderName;
            mLocalPath = localPath;
        }

        public event DownloadHtmlFinshedHandle DownloadFinish;
    }
}
