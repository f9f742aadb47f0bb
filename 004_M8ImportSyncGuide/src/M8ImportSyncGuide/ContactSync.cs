using System;
using M8Device;
using System.Xml.Serialization;
namespace M8ImportSyncGuide
{
    public class ContactSync : SyncInterface
    {
        public event EventHandler<SyncProgressEventArgs> SyncProgress;
        public event EventHandler<SyncCompletedEventArgs> SyncCompleted;
        
        private Device mobile = null;
        private string tmpFolder = string.Empty;
        
        public ContactSync(Device mobile, string tmpFolder)
        {
            this.mobile = mobile;
            this.tmpFolder = tmpFolder;
        }
    }
}
