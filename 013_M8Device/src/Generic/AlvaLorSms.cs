using System;
using M8Device.SMS;

namespace M8Device.Generic
{
    /// <summary>
    /// A text message of the M8.
    /// </summary>
    public class AlvaLorSms : SmsItem
    {
        private bool isSendOrRecv = false;
        private DateTime? netTime = null;
        private string extraInfo = string.Empty;
        private string groupName = string.Empty;
        private int autoIndex = 0;

        public AlvaLorSms()
        {
        }

        public bool IsSendOrRecv
        {
            get { return isSendOrRecv; }
            set { isSendOrRecv = value; }
        }

        public DateTime? NetTime
        {
            get { return netTime; }
            set { netTime = value; }
        }

        public string ExtraInfo
        {
            get { return extraInfo; }
            set { extraInfo = value; }
        }

        public string GroupName
        {
            get { return groupName; }
            set { groupName = value; }
        }

        public int AutoIndex
        {
            get { return autoIndex; }
            set { autoIndex = value; }
        }

        public static bool IsNullOrEmpty(AlvaLorSms sms)
        {
            return sms == null || (string.IsNullOrEmpty(sms.MobileNumber) && string.IsNullOrEmpty(sms.Content));
        }

        /// <summary>
        /// Re-reads the message with the given id from the phone and reports it to the
        /// collection (added when new, else changed).
        /// </summary>
        public void Refresh(int id)
        {
            byte[] result;
            if (Device.Instance.Command.Invoke(Function.GetAllSms, null, out result) != 0)
                return;
            ByteReader reader = new ByteReader(ref result);
            while (!reader.IsEnd)
            {
                byte[] buffer = reader.ReadByteArray();
                AlvaLorSms sms = new AlvaLorSms();
                AlvaLorSmsCollection.TryParse(sms, buffer);
                if (sms.ItemId == id)
                {
                    AlvaLorSmsCollection.TryParse(this, buffer);
                    Update();
                    return;
                }
            }
        }

        /// <summary>
        /// Takes the message out of its collection (during an edit it is flagged deleted and
        /// deleted on the phone at EndEdit).
        /// </summary>
        public override bool Delete()
        {
            if (parent != null)
                Delete(parent.IndexOf(this));
            return true;
        }
    }
}
