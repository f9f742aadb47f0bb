using System;
using System.Threading;

namespace M8ImportSyncGuide
{
    public partial class SyncManager
    {
        /// <summary>
        /// 在工作线程上依次执行 SyncList 中的每一项；主进度的处理者置 Cancel 或子项被取消时停止。
        /// </summary>
        private void DoSync()
        {
            Thread worker = new Thread(new ThreadStart(Run));
            // A background thread does not keep the process alive if the window closes mid-import.
            worker.IsBackground = true;
            worker.Start();
        }

        private void Run()
        {
            bool cancel = false;
            Exception lastErr = null;
            // The loop stops after the first cancel or error, and the remaining items are skipped.
            for (int i = 0; i < m_SyncList.Count && !cancel && lastErr == null; i++)
            {
                SyncInterface sync = m_SyncList[i];
                SyncProgressEventArgs main = new SyncProgressEventArgs(i + 1, m_SyncList.Count, sync.GetType().Name);
                if (SyncMainProgress != null)
                    SyncMainProgress(this, main);
                // A stop requested in the main progress handler skips the item before its Sync
                // runs.
                if (main.Cancel || main.Interrupt)
                {
                    cancel = true;
                    break;
                }
                // The handlers are attached per item and removed after Sync, so later runs never
                // forward an item's events twice.
                EventHandler<SyncProgressEventArgs> progress = delegate(object sender, SyncProgressEventArgs e)
                {
                    if (SyncSubProgress != null)
                        SyncSubProgress(sender, e);
                };
                EventHandler<SyncCompletedEventArgs> completed = delegate(object sender, SyncCompletedEventArgs e)
                {
                    cancel = e.IsCancel;
                    lastErr = e.LastErr;
                    if (SyncSubCompleted != null)
                        SyncSubCompleted(sender, e);
                };
                sync.SyncProgress += progress;
                sync.SyncCompleted += completed;
                try
                {
                    sync.Sync();
                }
                catch (Exception ex)
                {
                    // An exception thrown by Sync is reported like an error passed through
                    // SyncCompleted.
                    lastErr = ex;
                }
                sync.SyncProgress -= progress;
                sync.SyncCompleted -= completed;
            }
            // Raised exactly once on the worker thread, also for an empty list (no cancel, no
            // error).
            if (SyncMainCompleted != null)
                SyncMainCompleted(this, new SyncCompletedEventArgs(string.Empty, cancel, lastErr));
        }
    }
}
