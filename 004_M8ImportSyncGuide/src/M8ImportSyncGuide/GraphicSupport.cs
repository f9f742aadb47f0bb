using System.Drawing.Imaging;
using System.Drawing.Text;

namespace M8ImportSyncGuide
{
    /// <summary>
    /// 为绘图的扩展类
    /// </summary>
    public class GraphicSupport
    {
        
    }
}
