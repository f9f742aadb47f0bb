/*
 * Imports the contacts stored in contact.xml in the temp folder onto the phone. The contact
 * collection reads the file into a list, and Common.Import adds each contact, calls Update on it
 * and reports its display name as progress.
 */
using System;
using MobileSyncGuide;
using System.IO;
using M8Device;
using System.Xml.Serialization;
using M8Device.PocketOutlook;
namespace M8ImportSyncGuide
{
    public class M8ContactSync : SyncInterface
    {
        public event EventHandler<SyncProgressEventArgs> SyncProgress;
        public event EventHandler<SyncCompletedEventArgs> SyncCompleted;
        
        private Device mobile = null;
        private string tmpFile = string.Empty;

        public M8ContactSync(Device mobile, string tmpFolder)
        {
            this.mobile = mobile;
            this.tmpFile = Path.Combine(tmpFolder, "contact.xml");
        }

        /// <summary>
        /// 把 contact.xml 中的联系人逐个写入手机。
        /// </summary>
        public void Sync()
        {
            // The same ContactCollection instance both reads the file and receives each added
            // contact.
            Common.Import(this, mobile, ContactCollection.Instance.ReadFromXml(tmpFile), delegate(Contact contact)
            {
                ContactCollection.Instance.Add(contact);
                contact.Update();
                return contact.DisplayAs;
            }, SyncProgress, SyncCompleted);
        }
    }
}
