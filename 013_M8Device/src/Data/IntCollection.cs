using System.Collections.Generic;

namespace M8Device.Data
{
    /// <summary>
    /// A list of ids (for example task OIDs to delete).
    /// </summary>
    public class IntCollection : List<int>
    {
    }
}
