using System;
using Microsoft.Win32;


namespace PriviZo.SDK.Utility
{
    /// <summary>
    ///     OutlookContact 聯繫人名片提取工具
    /// </summary>
    public partial class OutlookContact
        : IDisposable
    {
        /// <summary>
        /// Typed as object, so members are called late-bound; all start null.
        /// </summary>
        private object objOutlook;
        private object objOutlookNamespace;
        private object objContactFolders;
        protected bool disposed;

        public OutlookContact()
        {
            objOutlook = null;
            objOutlookNamespace = null;
            objContactFolders = null;
            disposed = false;
        }

        /// <summary>
        ///     文件夹总数
        /// </summary>
        public int Count
        {
            get { return 0; }
        }


        /// <summary>
        ///     子文件夹总数属性
        /// </summary>
        public int FoldersCountProperty
        {
            get { return 0; }
        }


        /// <summary>
        ///     指定联系人属性
        /// </summary>
        public M8Device.PocketOutlook.Contact this[int ItemIndex]
        {
            get { return null; }
        }

        #region IDisposable Members

        public void Dispose()
        {
            // Dispose(true) runs the cleanup path, then finalization is suppressed so the same
            // objects are not released twice.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // 先釋放聯繫人文件夾，再釋放MAPI命名空間和Outlook程序
                CommonPlus.ReleaseComObject(ref objContactFolders);
                CommonPlus.ReleaseComObject(ref objOutlookNamespace);
                CommonPlus.ReleaseComObject(ref objOutlook);
                disposed = true;
            }
        }

        /// <summary>
        ///     枚举文件夹内所有Item
        /// </summary>
        private enum OlDefaultFolders
        {
            /// <summary>
            /// Numbers are Outlook's default folder constants; members are out of numeric order and
            /// only the assigned value matters, so keep each number unchanged.
            /// </summary>
            olFolderDrafts = 16,
            olFolderInbox = 6,
            olFolderSentMail = 5,

            olFolderDeletedItems = 3,
            olFolderOutbox = 4,
            olFolderJunk = 23,
            olFolderTasks = 13,
            olFolderCalendar = 9,
            //约会，开会等都叫约会项
            olFolderContacts = 10,
            olFolderJournal = 11,

            olFolderNotes = 12,

            olFolderConflicts = 19,
            olFolderSyncIssues = 20,
            olFolderLocalFailures = 21,
            olFolderServerFailures = 22,

            olFolderRssFeeds = 25,
            olFolderToDo = 28,

            olFolderManagedEmail = 29,
            olPublicFoldersAllPublicFolders = 18
        }

        /// <summary>
        ///     枚举Item类型
        /// </summary>
        private enum OlItemType
        {
            /// <summary>
            /// Values are implicit, 0 to 7 in declaration order, matching Outlook's item type
            /// constants; inserting or reordering a member shifts every later value.
            /// </summary>
            olMailItem = 0,
            olAppointmentItem,
            olContactItem,
            olTaskItem,
            olJournalItem,
            olNoteItem,
            olPostItem,
            olDistributionListItem
        }
    }
}
