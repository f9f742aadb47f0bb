using System;
using MobileSyncGuide;
using System.IO;
using M8Device;
using System.Xml.Serialization;
namespace M8ImportSyncGuide
{
    public class M8ContactSync : SyncInterface
    {
        public event EventHandler<SyncProgressEventArgs> SyncProgress;
        public event EventHandler<SyncCompletedEventArgs> SyncCompleted;
        
        private Device mobile = null;
        private string tmpFolder = string.Empty;

        public M8ContactSync(Device mobile, string tmpFolder)
        {
            this.mobile = mobile;
            this.tmpFolder = Path.Combine(tmpFolder, "contact.xml");
        }
    }
}
