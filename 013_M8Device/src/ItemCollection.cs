using System;
using System.Collections.Generic;

namespace M8Device
{
    /// <summary>
    /// Base of the phone's record collections. Between BeginEdit and EndEdit changes are only
    /// flagged on the items; EndEdit sends the deletes, then the adds and changes.
    /// </summary>
    public class ItemCollection<T> : List<T>
    {
        private bool allowNew = true;
        /// <summary>
        /// volatile so IsBeingEdited sees the latest value without taking the lock.
        /// </summary>
        private volatile bool isBeingEdited = false;

        public event EventHandler<ImOrExportEventArgs> ImportEvent;
        public event EventHandler<ImOrExportEventArgs> ExportEvent;

        public bool AllowNew
        {
            get { return allowNew; }
            set { allowNew = value; }
        }

        public bool IsBeingEdited
        {
            get { return isBeingEdited; }
        }

        internal void RaiseImportEvent(object sender, ImOrExportEventArgs e)
        {
            if (ImportEvent != null)
                ImportEvent(sender, e);
        }

        internal void RaiseExportEvent(object sender, ImOrExportEventArgs e)
        {
            if (ExportEvent != null)
                ExportEvent(sender, e);
        }

        public void BeginEdit()
        {
            // Locks on the collection itself, so other code locking on it waits for edits to
            // finish.
            lock (this)
            {
                isBeingEdited = true;
            }
        }

        public void EndEdit()
        {
            lock (this)
            {
                // Deletes go before updates. Their results are ignored; if either throws, the edit
                // flag stays set.
                DoBulkDelete();
                DoBulkUpdate();
                isBeingEdited = false;
            }
        }

        /// <summary>
        /// Never creates an item: it returns null when allowed and throws when AllowNew is false.
        /// </summary>
        public object AddNew()
        {
            if (!AllowNew)
                throw new NotSupportedException("AllowNew is False");
            return null;
        }

        /// <summary>
        /// The base read does nothing and reports true.
        /// </summary>
        public virtual bool Refresh()
        {
            return DoBulkRead();
        }

        /// <summary>
        /// The base class reads no file and returns false.
        /// </summary>
        public virtual bool ReadXml(string fileName)
        {
            return false;
        }

        public virtual bool WriteXml(string fileName)
        {
            return false;
        }

        internal virtual bool DoBulkRead()
        {
            return true;
        }

        internal virtual bool DoBulkUpdate()
        {
            return true;
        }

        internal virtual bool DoBulkDelete()
        {
            return true;
        }
    }
}
