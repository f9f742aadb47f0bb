/*
 * Result passed with a sync completed event: an optional text, whether the run was cancelled, and
 * the exception that stopped it, if any. Common.Import builds it with empty text, its cancel flag
 * and the caught error.
 */
using System;

namespace M8ImportSyncGuide
{
    public class SyncCompletedEventArgs : EventArgs
    {
        private string text;
        private bool isCancel;
        private Exception lastErr;

        /// <summary>
        /// Chains to the bool constructor, so the defaults are empty text, not cancelled and no
        /// error.
        /// </summary>
        public SyncCompletedEventArgs()
            : this(false)
        {
        }

        /// <summary>
        /// A result built from text alone is never cancelled and carries no error.
        /// </summary>
        public SyncCompletedEventArgs(string text)
            : this(text,false,null)
        {
           
        }

        public SyncCompletedEventArgs(bool cancel)
            : this(string.Empty, cancel, null)
        {
        }

        public SyncCompletedEventArgs(string text, bool cancel,Exception ex)
        {
            this.text = text;
            this.isCancel = cancel;
            this.lastErr = ex;
        }

        public string Text
        {
            get
            {
                return this.text;
            }
            set
            {
                this.text = value;
            }
        }

        public bool IsCancel
        {
            get
            {
                return this.isCancel;
            }
            set
            {
                this.isCancel = value;
            }
        }

        public Exception LastErr
        {
            get
            {
                return this.lastErr;
            }
            set
            {
                this.lastErr = value;
            }
        }
       
    }
}
