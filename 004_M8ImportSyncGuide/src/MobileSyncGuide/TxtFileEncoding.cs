using System.Windows.Forms;

namespace MobileSyncGuide
{
    /// <summary>
    /// 用来自动检测某文件文本编码类型，以.net 类型枚举为根据，暂时不支持 uniicode 2，big-endian encoding,windows 1252
    /// </summary>
    public class TxtFileEncoding
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public TxtFileEncoding()
        {

        }
    }
}
