using System;
using M8Device.Phone;

namespace M8Device.Generic
{
    /// <summary>
    /// A call record of the M8.
    /// </summary>
    public class AlvaLorCallItem : CallItem
    {
        /// <summary>
        /// These defaults are exactly what IsNullOrEmpty treats as empty: no number and
        /// DateTime.MinValue.
        /// </summary>
        private string callMobileNumber = string.Empty;
        private DateTime callTimeStamp = DateTime.MinValue;
        private CallType callType = CallType.Unknown;
        private int ringCount = 0;
        private TimeSpan durationTime = TimeSpan.Zero;
        private int autoIndex = 0;

        public AlvaLorCallItem()
        {
        }

        public string CallMobileNumber
        {
            get { return callMobileNumber; }
            set { callMobileNumber = value; }
        }

        public DateTime CallTimeStamp
        {
            get { return callTimeStamp; }
            set { callTimeStamp = value; }
        }

        public CallType CallType
        {
            get { return callType; }
            set { callType = value; }
        }

        public int RingCount
        {
            get { return ringCount; }
            set { ringCount = value; }
        }

        public TimeSpan DurationTime
        {
            get { return durationTime; }
            set { durationTime = value; }
        }

        public int AutoIndex
        {
            get { return autoIndex; }
            set { autoIndex = value; }
        }

        /// <summary>
        /// Empty means no number and no time stamp. Type, ring count, duration and index are
        /// ignored, so an item holding only those still counts as empty.
        /// </summary>
        public static bool IsNullOrEmpty(AlvaLorCallItem item)
        {
            return item == null || (string.IsNullOrEmpty(item.callMobileNumber) && item.callTimeStamp == DateTime.MinValue);
        }
    }
}
