using System;
using M8Device;
using System.IO;

namespace M8ImportSyncGuide
{
    public class CalenderSync : SyncInterface
    {
        public event EventHandler<SyncProgressEventArgs> SyncProgress;
        public event EventHandler<SyncCompletedEventArgs> SyncCompleted;
        
        private Device mobile = null;
        private string tmpFolder = string.Empty;

        public CalenderSync(Device mobile, string tmpFolder)
        {
            this.mobile = mobile;
            this.tmpFolder = Path.Combine(tmpFolder, "calendar.dat");
        }
    }
}
