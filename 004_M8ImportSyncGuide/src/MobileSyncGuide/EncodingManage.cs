namespace MobileSyncGuide
{
    /// <summary>
    /// canget the encoding type by code page
    /// </summary>
    public class EncodingManage
    {

        public EncodingManage()
        {
        }
    }
}
