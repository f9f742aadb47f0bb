using System;

namespace MobileSyncGuide
{
    /// <summary>
    /// vCard 2.1
    /// </summary>
    [Serializable]
    public class vCard21Tool
    {
        #region Private Property
        #endregion

        #region Public Method
        /// <summary>
        /// vCard 2.1
        /// </summary>
        public vCard21Tool()
        {
        }
        #endregion
    }
}
