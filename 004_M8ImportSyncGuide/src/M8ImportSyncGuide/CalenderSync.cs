/*
 * Replays the appointment records saved in calendar.dat in the temp folder onto the connected
 * phone, one calendar entry per record. Sync deserializes the list and hands it to Common.Import,
 * which runs the loop and raises the progress and completion events. For each record, the delegate
 * creates a phone item and ToAppointment copies the record's fields onto it.
 */
using System;
using M8Device;
using System.IO;
using System.Collections.Generic;
using MobileSyncGuide;
using M8Device.PocketOutlook;

namespace M8ImportSyncGuide
{
    public class CalenderSync : SyncInterface
    {
        public event EventHandler<SyncProgressEventArgs> SyncProgress;
        public event EventHandler<SyncCompletedEventArgs> SyncCompleted;
        
        private Device mobile = null;
        private string tmpFile = string.Empty;

        public CalenderSync(Device mobile, string tmpFolder)
        {
            this.mobile = mobile;
            this.tmpFile = Path.Combine(tmpFolder, "calendar.dat");
        }

        /// <summary>
        /// 把 calendar.dat 中的约会逐条写入手机。
        /// </summary>
        public void Sync()
        {
            // A missing or unreadable file deserializes to null, which Import treats as an empty
            // list, so only the completed event fires.
            Common.Import(this, mobile, Common.Deserialize<List<AppointmentRecord>>(tmpFile), delegate(AppointmentRecord record)
            {
                AlvaLorAppointmentCollection phone = AlvaLorAppointmentCollection.Instance;
                // AddNew runs between BeginEdit and EndEdit, so the new item is filled before the
                // edit closes; the subject becomes the progress text.
                phone.BeginEdit();
                ToAppointment(record, phone.AddNew());
                phone.EndEdit();
                return record.Subject;
            }, SyncProgress, SyncCompleted);
        }

        /// <summary>
        /// 开始、结束时间照搬（Duration 为 0 时手机用结束时间）；全天约会由手机取到次日零点。
        /// </summary>
        internal static void ToAppointment(AppointmentRecord record, AlvaLorAppointmentItem item)
        {
            item.Subject = record.Subject;
            item.Location = record.Location;
            item.Body = record.Body;
            item.StartDate = record.Start;
            item.EndDate = record.End;
            item.Duration = 0;
            item.AllDayEvent = record.AllDayEvent;
            item.ReminderSet = record.ReminderSet;
            item.ReminderMinutesBeforeStart = record.ReminderMinutesBeforeStart;
        }
    }
}
