/*
 * Imports the messages stored in sms.xml onto the phone. The shared SMS collection reads the file
 * into a list, and Common.Import adds each message back into that collection inside a
 * BeginEdit/EndEdit pair, reporting its number as progress.
 */
using System;
using M8Device;
using System.IO;
using M8Device.SMS;
using M8Device.Generic;

namespace M8ImportSyncGuide
{
    public class M8SMSSync:SyncInterface
    {
        public event EventHandler<SyncProgressEventArgs> SyncProgress;
        public event EventHandler<SyncCompletedEventArgs> SyncCompleted;

        private Device mobile = null;
        private string tmpFile = string.Empty;

        public M8SMSSync(Device mobile,string tmpFolder)
        {
            this.mobile = mobile;
            this.tmpFile = Path.Combine(tmpFolder, "sms.xml");
        }

        /// <summary>
        /// 把 sms.xml 中的短信逐条写入手机。
        /// </summary>
        public void Sync()
        {
            // Reading and writing both go through the same singleton collection instance.
            Common.Import(this, mobile, AlvaLorSmsCollection.Instance.ReadFromXml(tmpFile), delegate(AlvaLorSms sms)
            {
                AlvaLorSmsCollection phone = AlvaLorSmsCollection.Instance;
                phone.BeginEdit();
                phone.Add(sms);
                phone.EndEdit();
                return sms.MobileNumber;
            }, SyncProgress, SyncCompleted);
        }
    }
}
