using System;
using System.Collections.Generic;
using System.IO;
using MobileSyncGuide;
using M8Device;
using M8Device.SMS;
using M8Device.Generic;

namespace M8ImportSyncGuide
{
    /// <summary>
    /// Imports saved messages from sms.dat in the given folder to the device and reports progress
    /// through the two events.
    /// </summary>
    public class SMSSync : SyncInterface
    {
        public event EventHandler<SyncProgressEventArgs> SyncProgress;
        public event EventHandler<SyncCompletedEventArgs> SyncCompleted;

        private Device mobile = null;
        private string tmpFile = string.Empty;

        /// <summary>
        /// 构造函数，初始化信息
        /// </summary>
        public SMSSync(Device mobile, string tmpFolder)
        {
            this.mobile = mobile;
            this.tmpFile = Path.Combine(tmpFolder, "sms.dat");
        }

        /// <summary>
        /// 把 sms.dat 中的短信逐条写入手机。
        /// </summary>
        public void Sync()
        {
            Common.Import(this, mobile, Common.Deserialize<List<SMSRecord>>(tmpFile), delegate(SMSRecord record)
            {
                AlvaLorSmsCollection phone = AlvaLorSmsCollection.Instance;
                phone.BeginEdit();
                ToSms(record, phone.AddNew());
                phone.EndEdit();
                return record.Address;
            }, SyncProgress, SyncCompleted);
        }

        /// <summary>
        /// MSGFLAG_FROMME 为已发送（带 MSGFLAG_UNSENT 为未发出），否则为收到的短信，按 MSGFLAG_READ 分已读、未读。
        /// </summary>
        internal static void ToSms(SMSRecord record, AlvaLorSms sms)
        {
            bool sent = (record.Flags & SMSType.MSGFLAG_FROMME) != 0;
            sms.MobileNumber = record.Address;
            sms.Content = record.Body;
            sms.Time = record.Time;
            sms.NetTime = record.Time;
            sms.SmsType = SmsType.SMS;
            sms.IsSendOrRecv = sent;
            if (sent)
                sms.SendState = (record.Flags & SMSType.MSGFLAG_UNSENT) != 0 ? SmsSendState.NotSent : SmsSendState.Success;
            else
                sms.SendState = (record.Flags & SMSType.MSGFLAG_READ) != 0 ? SmsSendState.Read : SmsSendState.UnRead;
        }

        /// <summary>
        ///SMS Type 
        /// </summary>
        public class SMSType
        {
            /// <summary>
            /// Bit flags that can be combined with bitwise OR; for example, 1 | 32 = 33 marks a
            /// message as both read and from this device.
            /// </summary>
            public const int MSGFLAG_READ = 1;                //Message is read.
            public const int MSGFLAG_UNMODIFIED = 2;          //    Message has not been modified.
            public const int MSGFLAG_SUBMIT = 4;              //   Message is sent from a cell device.
            public const int MSGFLAG_UNSENT = 8;
            public const int MSGFLAG_HASATTACH = 16;          //   Message has attachments.
            public const int MSGFLAG_FROMME = 32;             //Message was received from one of the phone numbers of the device.
            public const int MSGFLAG_ASSOCIATED = 64;         //  Message is an e-mail Global Address List directory service e-mail.
            public const int MSGFLAG_RESEND = 128;            //   Message has been resent by the user to show that the email address has
            //      changed.
            public const int MSGFLAG_RN_PENDING = 256;        //   Message read notification pending.
            public const int MSGFLAG_NRN_PENDING = 512;       //    Message has been changed and read notification has to be sent.

        }

    }
}
