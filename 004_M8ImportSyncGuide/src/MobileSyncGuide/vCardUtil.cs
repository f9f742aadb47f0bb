/*
 * Internal serializable class whose only member is an empty constructor.
 */
using System;

namespace MobileSyncGuide
{
    /// <summary>
    /// vCard 2.1
    /// </summary>
    [Serializable]
    internal class vCardUtil
    {
        #region Construct function
        public vCardUtil()
        {
        }
        #endregion
    }
}
