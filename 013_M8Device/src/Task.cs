/*
 * Keeps a task's fields in memory and pushes them to the device agent. Save writes a tagged byte
 * buffer, with each field as an int code from TaskFiled followed by its value. It sends the buffer
 * through RAPI.Instance.Invoke as AddTask when OID is 0, or as EditTask otherwise. Delete sends
 * only the OID as DeleteTask. In all three calls the first Int32 of the reply decides success.
 */
using System;
using M8Device.PocketOutlook;

namespace M8Device
{
	public class Task : TaskItem
	{
        /// <summary>
        /// A year cap on outgoing dates: a StartDate, DueDate, DateCompleted or ReminderTime whose
        /// Year is above 3000 is left out of the buffer. For example, a due date in year 9999 is
        /// skipped, while one in 2030 is written.
        /// </summary>
        private const int MaxDATE = 3000;
		private string body;
		private string categories;
		private bool complete;
		private DateTime? dateCompleted;
		private DateTime? dueDate;
		private OlImportance importance;
		/// <summary>
		/// 0 means the task has no device ID yet. Save then calls AddTask and stores the ID the
		/// agent returns. Delete refuses to run while it is 0.
		/// </summary>
		private int oID;
		private ReminderOptions reminderOptions;
		private string reminderSoundFile;
		private bool reminderSet;
		private DateTime? reminderTime;
		private olSensitivity sensitivity;
		private DateTime? startDate;
		private string subject;
		private bool teamTask;
		public override string Body
		{
			get
			{
				return body;
			}
			set
			{
				body = value;
			}
		}
		public override string Categories
		{
			get
			{
				return categories;
			}
			set
			{
				categories = value;
			}
		}
		public override bool Complete
		{
			get
			{
				return complete;
			}
			set
			{
				complete = value;
			}
		}
		public override DateTime? DateCompleted
		{
			get
			{
				return dateCompleted;
			}
			set
			{
				dateCompleted = value;
			}
		}
		public override DateTime? DueDate
		{
			get
			{
				return dueDate;
			}
			set
			{
				dueDate = value;
			}
		}
		public override OlImportance Importance
		{
			get
			{
				return importance;
			}
			set
			{
				importance = value;
			}
		}
		/// <summary>
		/// Chooses between writing the full recurrence pattern in Save and writing a recurrence
		/// type of -1.
		/// </summary>
		private bool isRecurring = false;
		public override bool IsRecurring
		{
			get { return isRecurring; }
			set { isRecurring = value; }
		}
		public override int OID
		{
			get
			{
				return oID;
			}
			set
			{
				oID = value;
			}
		}
		public override bool ReminderSet
		{
			get
			{
				return reminderSet;
			}
			set
			{
				reminderSet = value;
			}
		}
		public override ReminderOptions ReminderOptions
		{
			get
			{
				return reminderOptions;
			}
			set
			{
				reminderOptions = value;
			}
		}
		public override string ReminderSoundFile
		{
			get
			{
				return reminderSoundFile;
			}
			set
			{
				reminderSoundFile = value;
			}
		}
		public override DateTime? ReminderTime
		{
			get
			{
				return reminderTime;
			}
			set
			{
				reminderTime = value;
			}
		}
		public override olSensitivity Sensitivity
		{
			get
			{
				return sensitivity;
			}
			set
			{
				sensitivity = value;
			}
		}
		public override DateTime? StartDate
		{
			get
			{
				return startDate;
			}
			set
			{
				startDate = value;
			}
		}
		public override string Subject
		{
			get
			{
				return subject;
			}
			set
			{
				subject = value;
			}
		}
		public override bool TeamTask
		{
			get
			{
				return teamTask;
			}
			set
			{
				teamTask = value;
			}
		}
        /// <summary>
        /// Created up front so Save can read it without a null check. If it is set to null while
        /// IsRecurring is true, Save dereferences it before its try block, so the exception reaches
        /// the caller.
        /// </summary>
        private RecurrencePattern recurrencePattern = new RecurrencePattern();
        public override RecurrencePattern RecurrencePattern
        {
            get { return recurrencePattern; }
            set { recurrencePattern = value; }
        }
        public Task()
		{
		}
        public override bool Save()
        {
            ByteWriter writer = new ByteWriter();

            // The ID is written first and without a field code, and only for an existing task. A
            // new task's buffer starts directly with the first field code.
            if (oID != 0)
            {
                writer.Write(oID); //  ID
            }
            // Null or empty strings are not sent at all, so an emptied Subject, Body or Categories
            // adds nothing to the buffer.
            if (!string.IsNullOrEmpty(subject))
            {
                writer.Write((int)TaskFiled.Subject); // Subject
                writer.Write(subject);
            }
            if (!string.IsNullOrEmpty(body))
            {
                writer.Write((int)TaskFiled.Body); // Body
                writer.Write(body);
            }
            if (!string.IsNullOrEmpty(categories))
            {
                writer.Write((int)TaskFiled.Categories); // Categories
                writer.Write(categories);
            }
            // Complete is always written, even when false.
            writer.Write((int)TaskFiled.Complete); // Complete
            writer.Write(complete);

            if (isRecurring)
            {
                writer.Write((int)TaskFiled.TaskRecurrenceType); // Recurrence Type
                writer.Write((int)recurrencePattern.RecurrenceType);
                // The day-of-week mask is sent only for daily, weekly, MonthNth and YearNth
                // patterns. For example, olRecursYearly instead sends DayOfMonth and MonthOfYear
                // and no mask.
                if (recurrencePattern.RecurrenceType == RecurrenceType.olRecursDaily || recurrencePattern.RecurrenceType == RecurrenceType.olRecursWeekly || recurrencePattern.RecurrenceType == RecurrenceType.olRecursMonthNth || recurrencePattern.RecurrenceType == RecurrenceType.olRecursYearNth)
                {
                    writer.Write((int)TaskFiled.TaskRecurrenceDayOfWeekMask); // Recur Day of the week Mask ==> Sun, Mon.....  
                    writer.Write((int)recurrencePattern.DayOfWeekmask);
                }
                if (recurrencePattern.RecurrenceType == RecurrenceType.olRecursMonthly || recurrencePattern.RecurrenceType == RecurrenceType.olRecursYearly)
                {
                    writer.Write((int)TaskFiled.TaskRecurrenceDayOfMonth); // Day of the month(1-31)
                    writer.Write((int)recurrencePattern.DayOfMonth);
                }
                if (recurrencePattern.RecurrenceType == RecurrenceType.olRecursYearly )
                {
                    writer.Write((int)TaskFiled.TaskRecurrenceMonthOfYear); // Month of the year
                    writer.Write((int)recurrencePattern.MonthOfYear);
                }

                if (recurrencePattern.EndTime.HasValue)
                {
                    writer.Write((int)TaskFiled.TaskRecurrenceEndTime); // End Time
                    writer.Write(recurrencePattern.EndTime.Value);
                }
                // Interval and NoEndDate are always sent for a recurring task. Interval, like the
                // other long pattern values, is cast to int, so a value above int range is
                // truncated.
                writer.Write((int)TaskFiled.TaskRecurrenceInterval); // Recurrence interval
                writer.Write((int)recurrencePattern.Interval);
                writer.Write((int)TaskFiled.TaskRecurrenceNoEndDate); // No End Date
                writer.Write(recurrencePattern.NoEndDate);
                // An occurrence count wins over an end date. With NoEndDate false, Occurrences 5
                // and a PatternEndDate set, only the count is written. The end date is written
                // only when Occurrences is 0.
                if (!recurrencePattern.NoEndDate && recurrencePattern.Occurrences > 0)
                {
                    writer.Write((int)TaskFiled.TaskRecurrenceOccurrences); // No of Occurences
                    writer.Write((int)recurrencePattern.Occurrences);
                }
                if (!recurrencePattern.NoEndDate && recurrencePattern.Occurrences == 0)
                {
                    if (recurrencePattern.PatternEndDate.HasValue == true)
                    {
                        writer.Write((int)TaskFiled.TaskRecurrenceEndDate); // Pattern End Date
                        writer.Write(recurrencePattern.PatternEndDate.Value);
                    }
                }
                if (recurrencePattern.PatternStartDate.HasValue)
                {
                    writer.Write((int)TaskFiled.TaskRecurrenceStartDate); // Pattern Start Date
                    writer.Write(recurrencePattern.PatternStartDate.Value);
                }
                if (recurrencePattern.StartTime.HasValue)
                {
                    writer.Write((int)TaskFiled.TaskRecurrenceStartTime); // Start Time
                    writer.Write(recurrencePattern.StartTime.Value);
                }
            }
            else
            {
                // -1 in place of a real recurrence type marks the task as non-recurring.
                writer.Write((int)TaskFiled.TaskRecurrenceType); // Recurrence Type
                writer.Write(-1);
            }

            // The date fields are optional, and each one is skipped when it is null or beyond the
            // MaxDATE year.
            if (startDate.HasValue && startDate.Value.Year <= MaxDATE)
            {
                writer.Write((int)TaskFiled.StartDate); // StartDate
                writer.Write(startDate.Value);
            }
            if (dueDate.HasValue && dueDate.Value.Year <= MaxDATE)
            {
                writer.Write((int)TaskFiled.DueDate); // dueDate
                writer.Write(dueDate.Value);
            }
            if (dateCompleted.HasValue && dateCompleted.Value.Year <= MaxDATE)
            {
                writer.Write((int)TaskFiled.DateCompleted); // Date Completed
                writer.Write(dateCompleted.Value);
            }
            // Importance, ReminderOptions, ReminderSet, Sensitivity and TeamTask are written every
            // time, whatever their values.
            writer.Write((int)TaskFiled.Importance); // Importance
            writer.Write((int)importance);
            writer.Write((int)TaskFiled.ReminderOptions); // Reminder Options
            writer.Write((int)reminderOptions);
            writer.Write((int)TaskFiled.ReminderSet); // Reminder Set
            writer.Write(reminderSet);
            if (reminderTime.HasValue && reminderTime.Value.Year <= MaxDATE)
            {
                writer.Write((int)TaskFiled.ReminderTime); // ReminderTime
                writer.Write(reminderTime.Value);
            }
            writer.Write((int)TaskFiled.Sensitivity); // Sensitivity
            writer.Write((int)sensitivity);
            writer.Write((int)TaskFiled.TeamTask); // TeamTask
            writer.Write(teamTask);
            try
            {
                string strMethod = "";
                // The agent method follows from oID, so a task that failed to add keeps 0 and is
                // added again on the next Save.
                if (oID == 0)//Add new task
                {
                    strMethod = "AddTask";
                }
                else
                {
                    strMethod = "EditTask";
                }
                Byte[] reply = new byte[0];
                byte[] buffer = writer.Buffer;
                // The call counts as successful only if Invoke returns 0 and the reply holds at
                // least one byte.
                int result = RAPI.Instance.Invoke(Device.Instance.Agent.AgentDevicePath, strMethod, buffer, out reply);
                if (result == 0 && reply != null && reply.GetLength(0) > 0)
                {
                    ByteReader reader = new ByteReader(ref reply);
                    // For AddTask a nonzero reply value becomes the task's oID and 0 means
                    // failure. For EditTask any nonzero value means success.
                    int intResult = reader.ReadInt32();
                    if (oID == 0)//Add new task
                    {
                        if (intResult != 0)
                            oID = intResult;
                        else
                            return false;
                    }
                    else//Edit task
                    {
                        if (intResult == 0)
                            return false;
                    }
                }
                else
                    return false;
            }
            catch
            {
                // Any exception from the invoke or from reading the reply is turned into false,
                // leaving oID unchanged.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Unlike Save, Delete has no try block, so an exception from Invoke or ByteReader
        /// propagates to the caller. Delete returns true only when the reply's first Int32 is
        /// nonzero.
        /// </summary>
        public override bool Delete()
        {
            if (oID == 0)
                return false;

            Byte[] reply = new byte[0];
            ByteWriter writer = new ByteWriter();
            writer.Write(oID);
            byte[] buffer = writer.Buffer;
            int result = RAPI.Instance.Invoke(Device.Instance.Agent.AgentDevicePath, "DeleteTask", buffer, out reply);
            if (result == 0 && reply != null && reply.GetLength(0) > 0)
            {
                ByteReader reader = new ByteReader(ref reply);
                int intResult = reader.ReadInt32();
                if (intResult != 0)
                {
                    return true;
                }
            }
            return false;
        }
	}
}
