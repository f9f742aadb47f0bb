/*
 * Downloads a URL to a local file in 8192-byte chunks and raises a progress event after every
 * chunk, which a handler can use to cancel. DownloadFile builds a new DownLoadEventArgs for each
 * chunk, carrying the URL, the path, the file name, the response's ContentLength and the running
 * byte count. After raising ProgressChanged it reads Cancel back from that same object. A
 * cancelled download stops reading, the streams close and the partial file is deleted. IsConnected
 * only reports whether a network interface is available.
 */
using System.IO;
using System.Net;

namespace PriviZo.SDK.Utility
{
    /// <summary>
    ///     自定義的Http文件下載事件參數類
    /// </summary>
    /// <remarks>
    /// </remarks>
    public class DownLoadEventArgs
    {
        // 文件下載地址
        // 文件全路徑
        // 文件名
        // 需下載的文件大小
        // 已下載的文件大小
        // 指示是否取消下載

        private string m_RequestUrl = "";
        private string m_FullFilePath = "";
        private string m_FileName = "";
        /// <summary>
        /// Filled from the response's ContentLength, which is -1 when the server sends no length,
        /// so a handler that computes a percentage must check it first.
        /// </summary>
        private long m_Length = 0;
        private long m_ReceiveLength = 0;
        private bool m_Cancel = false;

        /// <summary>
        ///     文件下載地址（只讀）
        /// </summary>
        public string RequestUrl
        {
            get { return m_RequestUrl; }
        }

        /// <summary>
        ///     文件全路徑（只讀）
        /// </summary>
        public string FullFilePath
        {
            get { return m_FullFilePath; }
        }

        /// <summary>
        ///     文件名（只讀）
        /// </summary>
        public string FileName
        {
            get { return m_FileName; }
        }

        /// <summary>
        ///     需下載的文件大小（只讀）
        /// </summary>
        public long Length
        {
            get { return m_Length; }
        }

        /// <summary>
        ///     已下載的文件大小（只讀）
        /// </summary>
        public long ReceiveLength
        {
            get { return m_ReceiveLength; }
        }

        /// <summary>
        ///     指示是否取消下載（托管事件外部可用）
        /// </summary>
        public bool Cancel
        {
            // A handler sets it to ask for the download to stop; Http reads it back after each report.
            get { return m_Cancel; }
            set { m_Cancel = value; }
        }

        /// <summary>
        ///     類構造函數
        /// </summary>
        /// <param name="requestUrl">文件下載地址</param>
        /// <param name="fullFilePath">文件全路徑</param>
        /// <param name="fileName">文件名</param>
        /// <param name="length">需下載的文件大小</param>
        /// <param name="receiveLength">已下載的文件大小</param>
        public DownLoadEventArgs(string requestUrl, string fullFilePath, string fileName, long length,
            long receiveLength)
        {
            m_RequestUrl = requestUrl;
            m_FullFilePath = fullFilePath;
            m_FileName = fileName;
            m_Length = length;
            m_ReceiveLength = receiveLength;
        }
    }


    /// <summary>
    ///     Http類，包括下載等Web操作方法
    /// </summary>
    /// <remarks>
    /// </remarks>
    public class Http
    {
        // 進度顯示事件，目前使用了顯示下載進度信息

        #region 委托聲明

        /// <summary>
        ///     進度顯示委托，用於下載進度信息
        /// </summary>
        public delegate void ProgressChangedEventHandler(object sender, DownLoadEventArgs e);

        #endregion

        /// <summary>
        /// Backing delegate for ProgressChanged; it stays null until a handler is added, and
        /// DownloadFile tests for that before each report.
        /// </summary>
        private ProgressChangedEventHandler ProgressChangedEvent;

        #region 狀態屬性

        /// <summary>
        ///     測試是否建立網絡連接
        /// </summary>
        public static bool IsConnected
        {
            // True when any network interface is up; it says nothing about whether a particular
            // URL can be reached.
            get { return System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable(); }
        }

        #endregion

        #region 外部顯示事件

        /// <summary>
        ///     下載進度事件
        /// </summary>
        public event ProgressChangedEventHandler ProgressChanged
        {
            add { ProgressChangedEvent += value; }
            remove { ProgressChangedEvent -= value; }
        }

        #endregion

        #region 下載方法

        /// <summary>
        ///     下載文件到指定路徑，每收到一段數據觸發一次ProgressChanged
        /// </summary>
        /// <param name="requestUrl">文件下載地址</param>
        /// <param name="fullFilePath">文件全路徑</param>
        /// <returns>下載完成返回true；被取消返回false，並刪除未完成的文件</returns>
        public bool DownloadFile(string requestUrl, string fullFilePath)
        {
            bool finished = true;
            string fileName = Path.GetFileName(fullFilePath);
            // The using blocks close the file, the stream and the response when the block exits,
            // also on an exception. FileMode.Create truncates any existing file at that path.
            using (WebResponse response = WebRequest.Create(requestUrl).GetResponse())
            using (Stream input = response.GetResponseStream())
            using (FileStream output = new FileStream(fullFilePath, FileMode.Create))
            {
                byte[] buffer = new byte[8192];
                long receiveLength = 0;
                int count;
                // The finished test runs first, so once a handler cancels, no further Read is
                // made; Read returning 0 marks the end of the stream.
                while (finished && (count = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    output.Write(buffer, 0, count);
                    receiveLength += count;
                    // Sizes are cumulative: reads of 8192, 8192 and 1000 bytes report
                    // ReceiveLength values of 8192, 16384 and 17384.
                    DownLoadEventArgs e = new DownLoadEventArgs(requestUrl, fullFilePath, fileName, response.ContentLength, receiveLength);
                    if (ProgressChangedEvent != null)
                    {
                        ProgressChangedEvent(this, e);
                    }
                    // Each chunk gets new args, so Cancel starts false every time and only the
                    // latest report decides whether the download goes on.
                    finished = !e.Cancel;
                }
            }
            if (!finished)
            {
                // The FileStream is already closed at this point, so its own handle does not block
                // the delete.
                File.Delete(fullFilePath);
            }
            return finished;
        }

        #endregion
    }
}
