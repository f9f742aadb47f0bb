/*
 * Holds one phone calendar appointment as plain fields that AlvaLorAppointmentCollection fills
 * from the phone's records and XML rows and reads back when sending updates or exporting. Strings
 * start empty, flags false, dates null and numbers zero, and IsNullOrEmpty uses subject, location,
 * body and start date to tell a blank item from a real one. Cover copies one item into another,
 * which the collection uses to build dated copies of recurring appointments, and Delete passes
 * removal to the parent collection through the base class.
 */
using System;

namespace M8Device.PocketOutlook
{
    /// <summary>
    /// 魅族手机日程事件Item,由于诺基亚日程结构和魅族日程结构似乎不同,故为魅族专门定制一个类,目前两个类基本类似,但暂时不能合并
    /// </summary>
    public class AlvaLorAppointmentItem:PimItem
    {
        private string subject = string.Empty;
        private string location = string.Empty;
        private string categories = string.Empty;
        private string body = string.Empty;
        private string recipients = string.Empty;
        private bool isRecurring = false;
        private bool allDayEvent = false;
        private bool reminderSet = false;
        /// <summary>
        /// Starts as a new pattern, so TryParse can set recurrence fields on a fresh item straight
        /// away.
        /// </summary>
        private RecurrencePattern recurrencePattern = new RecurrencePattern();
        /// <summary>
        /// Null means no start date; GetAppointmentByDate needs it set for every item it checks.
        /// </summary>
        private DateTime? startDate = null;
        private DateTime? endDate = null;
        private int duration = 0;
        private int reminderMinutesBeforeStart = 0;
        private int reminderOptions = 0;
        private olBusyStatus busyStatus = olBusyStatus.Free;
        private olSensitivity sensitivity = olSensitivity.Normal;

        public AlvaLorAppointmentItem()
        {
        }

        public string Subject
        {
            get { return subject; }
            set { subject = value; }
        }

        public string Location
        {
            get { return location; }
            set { location = value; }
        }

        /// <summary>
        /// Comma-separated category names.
        /// </summary>
        public string Categories
        {
            get { return categories; }
            set { categories = value; }
        }

        public string Body
        {
            get { return body; }
            set { body = value; }
        }

        /// <summary>
        /// ';'-separated recipients.
        /// </summary>
        public string Recipients
        {
            get { return recipients; }
            set { recipients = value; }
        }

        public bool IsRecurring
        {
            get { return isRecurring; }
            set { isRecurring = value; }
        }

        public bool AllDayEvent
        {
            get { return allDayEvent; }
            set { allDayEvent = value; }
        }

        public bool ReminderSet
        {
            get { return reminderSet; }
            set { reminderSet = value; }
        }

        public RecurrencePattern RecurrencePattern
        {
            get { return recurrencePattern; }
            set { recurrencePattern = value; }
        }

        public DateTime? StartDate
        {
            get { return startDate; }
            set { startDate = value; }
        }

        public DateTime? EndDate
        {
            get { return endDate; }
            set { endDate = value; }
        }

        /// <summary>
        /// Length in minutes; 0 when the end date is given instead.
        /// </summary>
        public int Duration
        {
            get { return duration; }
            set { duration = value; }
        }

        public int ReminderMinutesBeforeStart
        {
            get { return reminderMinutesBeforeStart; }
            set { reminderMinutesBeforeStart = value; }
        }

        /// <summary>
        /// ReminderOptions flags as the phone sends them.
        /// </summary>
        public int ReminderOptions
        {
            get { return reminderOptions; }
            set { reminderOptions = value; }
        }

        public olBusyStatus BusyStatus
        {
            get { return busyStatus; }
            set { busyStatus = value; }
        }

        public olSensitivity Sensitivity
        {
            get { return sensitivity; }
            set { sensitivity = value; }
        }

        /// <summary>
        /// Categories, end date, recipients and recurrence are not looked at, so an item holding
        /// only those counts as empty; ReadFromXml drops such rows.
        /// </summary>
        public static bool IsNullOrEmpty(AlvaLorAppointmentItem item)
        {
            return item == null || (string.IsNullOrEmpty(item.subject) && string.IsNullOrEmpty(item.location)
                && string.IsNullOrEmpty(item.body) && !item.startDate.HasValue);
        }

        /// <summary>
        /// Takes every field of source, the id included; the recurrence pattern is copied.
        /// </summary>
        public bool Cover(AlvaLorAppointmentItem source)
        {
            // ItemId is copied too, so occurrence copies made by GetAppointmentByDate share their
            // source's ID.
            ItemId = source.ItemId;
            subject = source.subject;
            location = source.location;
            categories = source.categories;
            body = source.body;
            recipients = source.recipients;
            isRecurring = source.isRecurring;
            allDayEvent = source.allDayEvent;
            reminderSet = source.reminderSet;
            // Cloning keeps a copy's recurrence changes from reaching the source item's pattern.
            recurrencePattern = source.recurrencePattern.Clone();
            startDate = source.startDate;
            endDate = source.endDate;
            duration = source.duration;
            reminderMinutesBeforeStart = source.reminderMinutesBeforeStart;
            reminderOptions = source.reminderOptions;
            busyStatus = source.busyStatus;
            sensitivity = source.sensitivity;
            return true;
        }

        /// <summary>
        /// Takes the appointment out of its collection (during an edit it is flagged deleted and
        /// deleted on the phone at EndEdit).
        /// </summary>
        public override bool Delete()
        {
            // With no parent nothing happens; true is returned in both cases.
            if (parent != null)
                Delete(parent.IndexOf(this));
            return true;
        }
    }
}
