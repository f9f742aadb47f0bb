/*
 * Holds the Outlook application, namespace and calendar-folder COM references, all null after
 * construction, and releases them through CommonPlus on Dispose.
 */
using System;


namespace PriviZo.SDK.Utility
{
    /// <summary>
    ///     建立OutlookAppointment
    /// </summary>
    public partial class OutlookAppointmentItem
        : IDisposable
    {
        private object mOutlookApp;
        private object mOutlookNamespace;
        private object mCalendarFolders;

        public OutlookAppointmentItem()
        {
            mOutlookApp = null;
            mOutlookNamespace = null;
            mCalendarFolders = null;
        }

        #region IDisposable Members

        public void Dispose()
        {
            FreeComObject();
            GC.SuppressFinalize(this);
        }

        #endregion

        /// <summary>
        ///     釋放Outlook的COM對象
        /// </summary>
        private void FreeComObject()
        {
            // The order runs from folder to namespace to application, the same release order
            // OutlookContact uses.
            CommonPlus.ReleaseComObject(ref mCalendarFolders);
            CommonPlus.ReleaseComObject(ref mOutlookNamespace);
            CommonPlus.ReleaseComObject(ref mOutlookApp);
        }
    }
}
