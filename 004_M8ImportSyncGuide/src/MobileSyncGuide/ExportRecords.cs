using System;

namespace MobileSyncGuide
{
    /// <summary>
    /// 要导出的数据种类。
    /// </summary>
    [Flags]
    public enum ExportOption
    {
        AddressBook = 1,
        CallLog = 2,
        SMS = 4,
        Calendar = 8
    }

    /// <summary>
    /// 一条短信，按 WM 信息存储（CEMAPI）的字段保存于 sms.dat；Flags 为 MSGFLAG_* 之和。
    /// </summary>
    [Serializable]
    public class SMSRecord
    {
        public string Address { get; set; }
        public string Body { get; set; }
        public DateTime Time { get; set; }
        public int Flags { get; set; }
    }

    /// <summary>
    /// 通话方向，取值同 phone.dll 的 IOM。
    /// </summary>
    public enum CallDirection
    {
        Missed = 0,
        Incoming = 1,
        Outgoing = 2
    }

    /// <summary>
    /// 一条通话记录，按 phone.dll 的 CALLLOGENTRY 保存于 callhistory.dat。
    /// </summary>
    [Serializable]
    public class CallRecord
    {
        public string Number { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public CallDirection Direction { get; set; }
        public bool Connected { get; set; }
    }

    /// <summary>
    /// 一条约会，按 POOM 的 IAppointment 保存于 calendar.dat。
    /// </summary>
    [Serializable]
    public class AppointmentRecord
    {
        public string Subject { get; set; }
        public string Location { get; set; }
        public string Body { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public bool AllDayEvent { get; set; }
        public bool ReminderSet { get; set; }
        public int ReminderMinutesBeforeStart { get; set; }
    }
}
