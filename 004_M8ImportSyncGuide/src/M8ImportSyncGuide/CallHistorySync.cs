using System;
using System.IO;
using M8Device;

namespace M8ImportSyncGuide
{
    public class CallHistorySync : SyncInterface
    {
        public event EventHandler<SyncProgressEventArgs> SyncProgress;
        public event EventHandler<SyncCompletedEventArgs> SyncCompleted;

        private Device mobile = null;
        private string tmpFolder = string.Empty;

        public CallHistorySync(Device mobile,string tmpFolder)
        {
            this.mobile = mobile;
            this.tmpFolder = Path.Combine(tmpFolder, "callhistory.dat");
        }
    }
}
