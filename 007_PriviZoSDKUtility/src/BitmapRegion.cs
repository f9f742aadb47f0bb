/// <summary>
/// Summary description for BitmapRegion.
/// </summary>

namespace PriviZo.SDK.Utility
{
    /// <summary>
    /// Declares no members, so only the default constructor is available.
    /// </summary>
    public class BitmapRegion
    {
    }
}
