/*
 * Keeps the phone's calendar as one shared in-memory list of AlvaLorAppointmentItem and moves it
 * between the device, XML files and date queries. DoBulkRead fetches all calendar data through
 * Device.Instance.Command and hands the buffer to TryParse, which decodes tagged field records
 * into items and refills the list. DoBulkUpdate and DoBulkDelete encode the items flagged new,
 * changed or deleted into the same kind of tagged records and send them to the phone; local
 * bookkeeping runs only after the phone accepts. ReadFromXml and WriteToXml map public properties
 * to DataTable columns by reflection and raise a per-row import or export event that can cancel
 * the run. GetAppointmentByDate expands recurring items into dated copies for a window, and
 * Catoriages gathers each category name seen while parsing.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Reflection;

using System.Data;
using System.IO;

namespace M8Device.PocketOutlook
{
    /// <summary>
    /// 魅族日程管理collection
    /// </summary>
    public class AlvaLorAppointmentCollection : PimItemCollection
    {

        /// <summary>
        /// 魅族公私有的分类集合
        /// </summary>
        public Hashtable Catoriages
        {
            get { return htCatoriages; }
            set { htCatoriages = value; }
        }

        #region *** Private Stuff ***

        private bool mIsCache = false;
        /// <summary>
        /// Keyed and valued by the trimmed category name, so each name is stored once. TryParse
        /// adds to it and nothing in this class removes entries, so names from earlier reads stay
        /// until the whole table is replaced through Catoriages.
        /// </summary>
        private Hashtable htCatoriages = new Hashtable();      
        /// <summary>
        /// The private constructor leaves Instance as the only way to get the collection. The first
        /// read of Instance creates it and later reads return the same object, so every caller
        /// shares one list and one category table.
        /// </summary>
        private AlvaLorAppointmentCollection() { }
        private static AlvaLorAppointmentCollection instance = null;

        #endregion
        #region --- Public Static Methods -----------------------------
        public static AlvaLorAppointmentCollection Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new AlvaLorAppointmentCollection();
                }
                return instance;
            }
        }
        #endregion
        #region --- Public methods ------------------------------------
        /// <summary>
        /// Returns DoBulkRead's result: true only when the phone answered with a non-negative
        /// result and a non-empty buffer.
        /// </summary>
        public override bool Refresh()
        {
            return DoBulkRead();
        }
        /// <summary>
        /// Appends the file's appointments to whatever the collection already holds; nothing is
        /// cleared first, so items read twice appear twice. When ReadFromXml gives null (missing
        /// file, bad value, read error or a cancelled import) nothing is added and false is
        /// returned.
        /// </summary>
        public override bool ReadXml(string fileName)
        {
            List<AlvaLorAppointmentItem> lstAppointment = ReadFromXml(fileName);
            if (lstAppointment == null)
            {
                return false;
            }
            foreach (AlvaLorAppointmentItem item in lstAppointment)
            {
                this.Add(item);
            }
            return true;
        }

        /// <summary>
        /// 从xml提取List数据
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public List<AlvaLorAppointmentItem> ReadFromXml(string fileName)
        {
            // A missing file gives null rather than an empty list, which ReadXml reports as
            // failure.
            if (!File.Exists(fileName))
            {
                return null;
            }
            List<AlvaLorAppointmentItem> list = new List<AlvaLorAppointmentItem>();
             using(DataTable dtAppointment = new DataTable())
            {
                try
                {
                    // One args object is reused for every row. Count is the table's total row
                    // count and Index is 1-based and counts dropped rows too: with 5 rows where
                    // row 2 is blank, the handler sees Index 1, 3, 4 and 5, each with Count 5.
                    ImOrExportEventArgs importArgs = new ImOrExportEventArgs();
                    int index = 0;
                    try
                    {
                        // Candidates are the public instance properties of AlvaLorAppointmentItem,
                        // inherited ones included; a property is filled only when the file has a
                        // column of exactly that name.
                        PropertyInfo[] PIs = typeof(AlvaLorAppointmentItem).GetProperties(BindingFlags.Instance | BindingFlags.Public);
                        // Files written by WriteToXml embed their schema, so the columns read here
                        // come back with the types the properties had when written.
                        dtAppointment.ReadXml(fileName);
                        importArgs.Count = dtAppointment.Rows.Count;
                        foreach (DataRow row in dtAppointment.Rows)
                        {
                            importArgs.Index = ++index;
                            AlvaLorAppointmentItem item = new AlvaLorAppointmentItem();
                            foreach (PropertyInfo pi in PIs)
                            {
                                if (dtAppointment.Columns.Contains(pi.Name))
                                {
                                    try
                                    {
                                        // ItemID is matched case-insensitively and never copied,
                                        // so imported items keep whatever ID a new
                                        // AlvaLorAppointmentItem starts with.
                                        if (!pi.Name.ToLower().Equals("ItemID".ToLower()))
                                        {
                                            // Null cells, DBNull cells and empty strings for
                                            // string properties leave the property at the item's
                                            // default; an empty Subject cell keeps Subject as
                                            // string.Empty.
                                            if (row[pi.Name] != DBNull.Value && row[pi.Name] != null)
                                            {
                                                if (!(pi.PropertyType.Equals(typeof(string)) && string.IsNullOrEmpty(row[pi.Name].ToString())))
                                                    pi.SetValue(item, row[pi.Name],null);                                                                             
                                            }
                                        }
                                    }
                                    catch
                                    {
                                        // Any property that cannot be set, such as a cell whose
                                        // type does not fit the property, aborts the whole import
                                        // with null, and rows already read are discarded with it.
                                        return null;
                                    }
                                }
                            }
                            // Rows with no subject, location, body or start date are dropped
                            // without raising an import event.
                            if (!AlvaLorAppointmentItem.IsNullOrEmpty(item))
                            {
                                importArgs.Tag = item;
                                // The handler gets the list built so far and the current item in
                                // Tag. Setting Cancel stops the import and returns null, so
                                // ReadXml adds nothing even from rows accepted before.
                                RaiseImportEvent(list, importArgs);
                                if (importArgs.Cancel)
                                {
                                    return null;
                                }
                                list.Add(item);
                            }
                        }
                    }
                    catch
                    {
                        // Failures reading the file itself, or anything else thrown inside the
                        // loop, also end in null.
                        return null;
                    }
                }
                finally
                {
                    if(dtAppointment!=null)dtAppointment.Dispose();
                }          
            }
            return list;
        }

        /// <summary>
        /// 写数据到XML文件
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public override bool WriteXml(string fileName)
        {
            // WriteToXml works on a list, so the collection's items are copied into one first; the
            // result is WriteToXml's.
            List<AlvaLorAppointmentItem> list = new List<AlvaLorAppointmentItem>();
            foreach (AlvaLorAppointmentItem item in this)
            {
                list.Add(item);
            }
            return WriteToXml(fileName, list);
        }

        /// <summary>
        /// Returns false for a null list, a cancelled export or any exception. The file is written
        /// only after every row has been built and passed through the export event, so a cancel
        /// writes nothing.
        /// </summary>
        public bool WriteToXml(string fileName, List<AlvaLorAppointmentItem> lstAppointment)
        {
            if (lstAppointment == null)
            {
                return false;
            }          
            try
            {              
                using(DataTable dtAppointment = new DataTable("ND_Appointment_M8"))
                {
                    PropertyInfo[] PIs = typeof(AlvaLorAppointmentItem).GetProperties(BindingFlags.Instance | BindingFlags.Public);
                    foreach (PropertyInfo PI in PIs)
                    {    //日历属性集合没有导入导出的必要
                        if (PI.PropertyType.Equals(typeof(PimPropertySet))) { continue; }
                        // DataColumn does not accept Nullable<T> types, so DateTime? properties
                        // get plain DateTime columns, and an unset date stays DBNull in the row.
                        if (PI.PropertyType.Equals(typeof(DateTime?)))
                        {
                            dtAppointment.Columns.Add(PI.Name, typeof(DateTime));
                            continue;
                        }
                        dtAppointment.Columns.Add(PI.Name, PI.PropertyType);
                    }
                    int index = 0;
                    ImOrExportEventArgs exportArgs = new ImOrExportEventArgs();
                    exportArgs.Count = lstAppointment.Count;
                    foreach (AlvaLorAppointmentItem item in lstAppointment)
                    {
                        index++;
                        exportArgs.Index = index;
                        DataRow drB = dtAppointment.NewRow();
                        foreach (PropertyInfo PI in PIs)
                        {
                            if (dtAppointment.Columns.Contains(PI.Name))
                            {
                                // A getter that throws is treated like a null value, so one
                                // failing property does not stop the export.
                                object theProperty = null;
                                try
                                {
                                    theProperty = PI.GetValue(item, null);
                                }
                                catch
                                {
                                    theProperty = null;
                                }
                                // Null leaves the new row's DBNull default in the cell, and a
                                // value whose ToString() is empty is written as DBNull;
                                // ReadFromXml skips both, so those properties come back as the
                                // item's defaults.
                                if (theProperty != null)
                                    if (!string.IsNullOrEmpty(theProperty.ToString()))
                                        drB[PI.Name] = theProperty;
                                    else
                                        drB[PI.Name] = DBNull.Value;
                            }
                        }
                        exportArgs.Tag = item;
                        // The event fires before the row is added, with the whole list as the
                        // first argument and the item in Tag; Cancel aborts with false.
                        RaiseExportEvent(lstAppointment, exportArgs);
                        if (exportArgs.Cancel)
                        {
                            return false;
                        }
                        dtAppointment.Rows.Add(drB);
                    }
                    try
                    {
                        // WriteSchema stores the table name and column types in the file, which
                        // lets ReadFromXml load it back into typed columns.
                        dtAppointment.WriteXml(fileName, XmlWriteMode.WriteSchema);
                        return true;
                    }
                    catch
                    {
                        return false;
                    }
                }
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region --- Internal methods ----------------------------------
        /// <summary>
        /// Asks the phone for all calendar data in one call with no input. A negative result, or a
        /// null or empty buffer, returns false; otherwise TryParse decodes the buffer with isCache
        /// set, which refills the collection.
        /// </summary>
        internal override bool DoBulkRead()
        {
            int nResult = 0;
            //没有参数 只要输出 是魅族存储的手机日历所有缓存数据的Buffer数组
            byte[] response = new byte[0];
            nResult = Device.Instance.Command.Invoke(Function.GetAllCalendar, null, out response);
            // Local items are cleared only once the phone has answered the read, so an empty
            // calendar leaves the collection empty while a failed read keeps its old contents.
            if (nResult == (int)Error.NoError)
                this.Clear();
            // When the result is non-negative but not NoError the collection is not cleared above,
            // yet TryParse still replaces its contents whenever it decodes at least one item.
            if (nResult >= 0 && response != null && response.GetLength(0) > 0)
            {             
                this.TryParse(ref response, true);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sends the IDs of all items flagged isDeleted in one DeleteAppointments call. With
        /// nothing flagged it returns true without contacting the phone.
        /// </summary>
        internal override bool DoBulkDelete()
        {
            List<int> idList = new List<int>();
            foreach (PimItem item in this)
            {
                if (item.isDeleted)
                    idList.Add(item.ItemId);
            }
            if (idList.Count > 0)
            {
                ByteWriter writer = new ByteWriter();
                // Each ID is written as one int, in collection order.
                foreach (int id in idList)
                    writer.Write(id);

                byte[] response;
                int result = Device.Instance.Command.Invoke(Function.DeleteAppointments, writer.Buffer, out response);
                // Local removal runs only when the device reports success (Error.NoError); any
                // other result keeps the items and returns false.
                if (result == (int)Error.NoError)
                {
                    // base.DoBulkDelete runs before the local removal. Removal walks from the last
                    // index down so that RemoveAt does not shift the items still to be checked;
                    // walking upward would skip the item right after each removed one.
                    base.DoBulkDelete();
                    lock (this)
                    {
                        for (int i = Count - 1; i >= 0; i--)
                        {
                            if (this[i].isDeleted)
                                this.RemoveAt(i);
                        }
                    }
                }
                else
                    return false;
            }
            return true;
        }

        internal override bool DoBulkUpdate()
        {
            // Holds collection indexes, not IDs, of items flagged isChanged or isNew. The phone's
            // reply is matched to these by position, so this order is the order in which results
            // are expected back.
            List<int> lsatIndex = new List<int>();
            for (int i = 0; i < Count; i++)
            {
                if (this[i].isChanged || this[i].isNew)
                    lsatIndex.Add(i);
            }
            if (lsatIndex.Count > 0)
            {
                // Each item becomes one record of alternating field tag (an EWMCalendarField value
                // written as int) and value, the layout TryParse decodes; the finished record goes
                // into the outer request as one byte array.
                ByteWriter writer = new ByteWriter();
                foreach (int index in lsatIndex)
                {
                    ByteWriter subWriter = new ByteWriter();
                    AlvaLorAppointmentItem item = this[index] as AlvaLorAppointmentItem;
                    if (null != item)
                    {     

                        // The OID comes first in every record. For a new item it is whatever
                        // ItemId holds, and the ID the phone returns replaces it below.
                        subWriter.Write((int)EWMCalendarField.CalendarOID);
                        subWriter.Write(item.ItemId);
                        // Empty subject and location are left out of the record rather than sent
                        // as empty strings.
                        if (!string.IsNullOrEmpty(item.Subject))
                        {
                            subWriter.Write((int)EWMCalendarField.CalendarSubject); 
                            subWriter.Write(item.Subject);
                        }

                        if (!string.IsNullOrEmpty(item.Location))
                        {
                            subWriter.Write((int)EWMCalendarField.CalendarLocation); 
                            subWriter.Write(item.Location);
                        }

                        // Recurring items send their pattern type, then only the fields that type
                        // uses: the day-of-week mask for daily, weekly, month-Nth and year-Nth,
                        // the day of month for monthly and yearly, and the month of year for
                        // yearly only.
                        if (item.IsRecurring)
                        {
                            subWriter.Write((int)EWMCalendarField.CalendarRecurrenceType);
                            subWriter.Write((int)item.RecurrencePattern.RecurrenceType);
                            if (item.RecurrencePattern.RecurrenceType == RecurrenceType.olRecursDaily || item.RecurrencePattern.RecurrenceType == RecurrenceType.olRecursWeekly || item.RecurrencePattern.RecurrenceType == RecurrenceType.olRecursMonthNth || item.RecurrencePattern.RecurrenceType == RecurrenceType.olRecursYearNth)
                            {
                                subWriter.Write((int)EWMCalendarField.CalendarRecurrenceDayOfWeekMask);
                                subWriter.Write((int)item.RecurrencePattern.DayOfWeekmask);
                            }
                            if (item.RecurrencePattern.RecurrenceType == RecurrenceType.olRecursMonthly || item.RecurrencePattern.RecurrenceType == RecurrenceType.olRecursYearly)
                            {
                                subWriter.Write((int)EWMCalendarField.CalendarRecurrenceDayOfMonth);
                                subWriter.Write((int)item.RecurrencePattern.DayOfMonth);
                            }
                            if (item.RecurrencePattern.RecurrenceType == RecurrenceType.olRecursYearly)
                            {
                                subWriter.Write((int)EWMCalendarField.CalendarRecurrenceMonthOfYear);
                                subWriter.Write((int)item.RecurrencePattern.MonthOfYear);
                            }
                            if (item.RecurrencePattern.PatternStartDate != null)
                            {
                                subWriter.Write((int)EWMCalendarField.CalendarRecurrenceStartDate);
                                subWriter.Write(item.RecurrencePattern.PatternStartDate.Value);
                            }
                            if (item.StartDate != null)
                            {
                                subWriter.Write((int)EWMCalendarField.CalendarStart); 
                                subWriter.Write(item.StartDate.Value);
                            }
                            // End and duration exclude each other here: the end is sent only when
                            // Duration is 0, and a non-zero Duration is sent in its place.
                            if (item.EndDate != null && item.Duration == 0)
                            {
                                subWriter.Write((int)EWMCalendarField.CalendarEnd); 
                                subWriter.Write(item.EndDate.Value);
                            }
                            if (item.Duration != 0)
                            {
                                subWriter.Write((int)EWMCalendarField.CalendarDuration); 
                                subWriter.Write(item.Duration);
                            }
                        }
                        else
                        {
                            // A recurrence type of -1 marks a one-off appointment.
                            subWriter.Write((int)EWMCalendarField.CalendarRecurrenceType);
                            subWriter.Write(-1);
                            if (item.StartDate != null)
                            {
                                subWriter.Write((int)EWMCalendarField.CalendarStart); 
                                subWriter.Write(item.StartDate.Value);
                            }
                            if (item.Duration != 0)
                            {
                                subWriter.Write((int)EWMCalendarField.CalendarDuration); 
                                subWriter.Write(item.Duration);
                            }
                            // An all-day item with no duration gets an end of midnight after its
                            // start day, whatever EndDate holds: a start at 14:30 gives an end at
                            // 00:00 of the next day. This branch reads StartDate.Value, so such
                            // items need a start date.
                            if ((item.EndDate != null && item.AllDayEvent == true) && item.Duration == 0)
                            {         
                                DateTime time = new DateTime(item.StartDate.Value.Year, item.StartDate.Value.Month, item.StartDate.Value.Day);
                                time = time.AddDays(1);
                                subWriter.Write((int)EWMCalendarField.CalendarEnd);
                                subWriter.Write(time);
                            }
                            else if ((item.AllDayEvent == false && item.EndDate != null) && item.Duration == 0)
                            {
                                subWriter.Write((int)EWMCalendarField.CalendarEnd); 
                                subWriter.Write(item.EndDate.Value);
                            }
                        }
                        // The body is sent as RTF: RTFWriter writes the text into a memory stream
                        // using code page 936, and the resulting bytes go in as one byte array,
                        // matching the RtfTree decoding in TryParse.
                        if (!string.IsNullOrEmpty(item.Body))
                        {
                            Encoding myCodePageEncoding = Encoding.GetEncoding(936);
                            subWriter.Write((int)EWMCalendarField.CalendarBody); 
                            using (MemoryStream memoryStream = new MemoryStream())
                            {
                                Net.Sgoliver.NRtfTree.Core.RTFWriter rtfWriter = new Net.Sgoliver.NRtfTree.Core.RTFWriter(memoryStream, myCodePageEncoding);
                                rtfWriter.Writer(item.Body);
                                subWriter.Write(memoryStream.ToArray()); 
                            }
                        }

                        // Reminder fields are sent for every item; true goes out as -1 and false
                        // as 0, the flag encoding TryParse reads back.
                        subWriter.Write((int)EWMCalendarField.CalendarReminderSet); 
                        subWriter.Write(item.ReminderSet ? -1 : 0);
                        subWriter.Write((int)EWMCalendarField.CalendarReminderMinutesBeforeStart); 
                        subWriter.Write(item.ReminderMinutesBeforeStart); 
                        subWriter.Write((int)EWMCalendarField.CalendarReminderOptions); 
                        subWriter.Write(item.ReminderOptions);
                        
                    }
                    // An item that is not a AlvaLorAppointmentItem still adds an empty record here,
                    // so positions stay in line with lsatIndex.
                    writer.Write(subWriter.Buffer);
                }
                byte[] response;
                // All new and changed items go in one AddAppointment call; the reply is expected
                // to hold one result-and-ID pair per record, in the order they were sent.
                int result = Device.Instance.Command.Invoke(Function.AddAppointment, writer.Buffer, out response);
                if (result >= 0 && response != null && response.Length > 0)
                {
                    List<DataResult> lst=this.TryParseResult(ref response);
                    if (lst != null&&lst.Count>0)
                    {
                        // IDs the phone assigned are copied back by position only when the counts
                        // match; if they differ, none are copied and the items stay unsaved.
                        if (lsatIndex.Count == lst.Count)
                        {
                            int j = 0;
                            foreach (int index in lsatIndex)
                            {
                                if (this[index].ItemId != lst[j].ID)
                                    this[index].ItemId = lst[j].ID;
                                j++;
                            }
                        }
                    }
                    // A null reply list or a count mismatch returns false with no flags cleared.
                    // Otherwise base.DoBulkUpdate runs and then isNew is cleared on every item in
                    // the collection, not only on the ones sent.
                    if (lst == null || lsatIndex.Count != lst.Count)
                        return false;
                        base.DoBulkUpdate();
                        foreach (PimItem item in this)
                        {
                            if (item.isNew)
                                item.isNew = false;
                        }
                        return true;
                }
            }
            // Also reached when nothing was flagged, or when the phone gives a negative result or
            // an empty reply.
            return false;
        }

        #endregion

        #region 手机特别功能
        /// <summary>
        /// 创建新约会Class
        /// </summary>
        /// <returns></returns>
        /// 
        public AlvaLorAppointmentItem AddNew()
        {
            // When AllowNew is false the base class decides what is returned, and the cast fails
            // if it does not give a AlvaLorAppointmentItem.
            if (AllowNew)
            {
                // The item is added while still empty and then returned, so the caller fills in
                // its fields on the object the collection already holds.
                AlvaLorAppointmentItem item = new AlvaLorAppointmentItem();
                Add(item);
                return item;
            }
            else
            {
                return (AlvaLorAppointmentItem)base.AddNew();
            }
        }

        /// <summary>
        /// 根据ID查找约会
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public AlvaLorAppointmentItem FindAppointmentByID(long ID)
        {
            // Starts from a fresh, empty item, so a missing ID returns that detached object
            // instead of null. The first match wins when IDs repeat, as they can when TryParse
            // keeps a repeat on a different day.
            AlvaLorAppointmentItem item = new AlvaLorAppointmentItem();
            foreach (AlvaLorAppointmentItem ap in this)
            {
                if (ap.ItemId == ID)
                {
                    item = ap;
                    break;
                }
            }
            return item;
        }
        /// <summary>
        /// 根据日期查找约会，传入开始日期和结束日期，返回区间内的约会列表
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public List<AlvaLorAppointmentItem> FindAppointmentByDate(DateTime startDate, DateTime endDate)
        {
            // Passes true, so recurring appointments are expanded into one copy per occurrence.
            return FindAppointmentByDate(startDate, endDate, true);
        }

        public List<AlvaLorAppointmentItem> GetAppointmentByDate(AlvaLorAppointmentItem item, DateTime startTime, DateTime endTime, bool isRecurrences)
        {
            // Both bounds are cut to midnight, so the window runs from the start of startTime's
            // day to the start of endTime's day, and the loop below stops at occurrences starting
            // on or after that second midnight.
            startTime = new DateTime(startTime.Year, startTime.Month, startTime.Day, 0, 0, 0);
            endTime = new DateTime(endTime.Year, endTime.Month, endTime.Day, 0, 0, 0);
            List<AlvaLorAppointmentItem> lstResult = new List<AlvaLorAppointmentItem>();
            AlvaLorAppointmentItem temp;
            if (item.IsRecurring)
            {
                // A recurring item must have both StartDate and EndDate. The first occurrence is
                // the item's own span, and each later one keeps the same length.
                DateTime tempStartTime = item.StartDate.Value;
                DateTime tempEndTime = item.EndDate.Value;
                // The pattern repeats every Interval days, weeks, months or years (0, unset, as 1)
                // and ends after its PatternEndDate's day unless NoEndDate is set.
                int interval = (int)Math.Max(1, item.RecurrencePattern.Interval);
                while (tempStartTime < endTime && (item.RecurrencePattern.NoEndDate || item.RecurrencePattern.PatternEndDate == null || tempStartTime.Date <= item.RecurrencePattern.PatternEndDate.Value.Date))
                {
                    // An occurrence is taken when it overlaps the window at all, touching edges
                    // included: it is skipped only when it ends before the window starts or starts
                    // after the window ends.
                    if (!(tempEndTime < startTime || endTime < tempStartTime))
                    {
                        // Without expansion the item itself, not a copy, is returned once on its
                        // first overlap and the search ends.
                        if (!isRecurrences)
                        {
                            if (!lstResult.Contains(item))
                            {
                                lstResult.Add(item);
                            }
                            break;
                        }
                        // Each occurrence is a detached copy with its own pattern clone, marked
                        // non-recurring and moved to the occurrence's dates; it still carries the
                        // source's ItemId.
                        temp = new AlvaLorAppointmentItem();
                        temp.Cover(item);
                        temp.IsRecurring = false;
                        temp.StartDate = tempStartTime;
                        temp.EndDate = tempEndTime;
                        lstResult.Add(temp);
                    }
                    // Worked example: weekly with Interval 2 and a first start at 09:00 steps 14
                    // days each time, still at 09:00. Monthly uses AddMonths, so a start on the
                    // 31st lands on the 28th in a 28-day February and stays on the 28th from then
                    // on.
                    switch (item.RecurrencePattern.RecurrenceType)
                    {
                        case RecurrenceType.olRecursDaily:
                            tempStartTime = tempStartTime.AddDays(interval);
                            break;
                        case RecurrenceType.olRecursWeekly:
                            tempStartTime = tempStartTime.AddDays(7 * interval);
                            break;
                        case RecurrenceType.olRecursMonthly:
                            tempStartTime = tempStartTime.AddMonths(interval);
                            break;
                        case RecurrenceType.olRecursYearly:
                            tempStartTime = tempStartTime.AddYears(interval);
                            break;
                        // Other recurrence types, such as month-Nth or year-Nth, are not stepped:
                        // the start jumps to endTime, which ends the loop after the item's own
                        // first span has been checked.
                        default:
                            tempStartTime = endTime;
                            break;
                    }
                    // The end is recomputed from the first occurrence's start-to-end tick
                    // difference, so with one hour between StartDate and EndDate every occurrence
                    // also lasts one hour.
                    tempEndTime = tempStartTime.AddTicks(item.EndDate.Value.Ticks - item.StartDate.Value.Ticks);
                }
            }
            else
            {
                // A single event is picked when it overlaps the window, as an occurrence above.
                if (!((item.EndDate ?? item.StartDate).Value < startTime || endTime < item.StartDate.Value))
                {
                    // A one-off item is returned as a copy as well. An item without EndDate is
                    // treated as ending at its start, and StartDate must be set.
                    temp = new AlvaLorAppointmentItem();
                    temp.Cover(item);
                    lstResult.Add(temp);
                }
            }

            return lstResult;
        }
        /// <summary>
        /// 根据日期查找约会，传入开始日期和结束日期，返回区间内的约会列表
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public List<AlvaLorAppointmentItem> FindAppointmentByDate(DateTime startTime, DateTime endTime, bool isRecurrences)
        {
            // Concatenates GetAppointmentByDate's results for each item in collection order;
            // occurrences are not sorted by date across items. Every item is cast to
            // AlvaLorAppointmentItem by the foreach.
            List<AlvaLorAppointmentItem> lstResult = new List<AlvaLorAppointmentItem>();
            foreach (AlvaLorAppointmentItem item in this)
            {
                List<AlvaLorAppointmentItem> lstTemp = GetAppointmentByDate(item, startTime, endTime, isRecurrences);
                lstResult.AddRange(lstTemp);
            }

            return lstResult;
        }

        /// <summary>
        /// Decodes a buffer of appointment records, each a byte array of field-tag and value pairs
        /// in the layout DoBulkUpdate writes; empty input returns null. With isCache true and at
        /// least one item decoded, the collection is cleared and refilled with the decoded items.
        /// </summary>
        public List<AlvaLorAppointmentItem> TryParse(ref byte[] inputStream, bool isCache)
        {
            if (inputStream.Length == 0)
                return null;
            List<AlvaLorAppointmentItem> lstResult = new List<AlvaLorAppointmentItem>();

            // Maps each ID seen to the start day of its first record, for the repeat check after
            // each record.
            Dictionary<long, DateTime> htAppointment = new Dictionary<long, DateTime>() { };
            ByteReader reader = new ByteReader(ref inputStream);
            while (!reader.IsEnd)
            {
                byte[] subInput = reader.ReadByteArray();
                ByteReader subReader = new ByteReader(ref subInput);
                AlvaLorAppointmentItem item = new AlvaLorAppointmentItem();
                while (!subReader.IsEnd)
                {
                    // Each pair starts with an int tag, and the value's type depends on that tag,
                    // so reading a value with the wrong type would misalign the rest of the
                    // record.
                    switch (subReader.ReadInt32())
                    {
                        case (int)EWMCalendarField.CalendarOID:
                            item.ItemId = subReader.ReadInt32();
                            break;
                        case (int)EWMCalendarField.CalendarSubject:
                            item.Subject = subReader.ReadString();
                            break;
                        case (int)EWMCalendarField.CalendarLocation:
                            item.Location = subReader.ReadString();
                            break;
                        case (int)EWMCalendarField.CalendarCategories:
                            // Categories arrive comma-separated; the whole string is kept on the
                            // item, and each trimmed name is also added once to htCatoriages.
                            string categories = subReader.ReadString();
                            if (!string.IsNullOrEmpty(categories))
                            {
                                item.Categories = categories;
                                string[] CatoriageArr = categories.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                                foreach (string temp in CatoriageArr)
                                {
                                    string sTemp = temp.Trim();
                                    if (!htCatoriages.Contains(sTemp))
                                    {
                                        htCatoriages.Add(sTemp, sTemp);
                                    }
                                }
                            }
                            break;
                        case (int)EWMCalendarField.CalendarStart:
                            // Dates arrive as strings parsed by DateTime.TryParse with the current
                            // culture. A start in a year above 3000 is skipped and leaves
                            // StartDate as it was, while text that does not parse sets StartDate
                            // to null.
                            string start = subReader.ReadString();
                            DateTime dtStart;
                            if (DateTime.TryParse(start, out dtStart))
                            {
                                if (dtStart.Year > 3000)
                                {
                                    continue;
                                }
                                else
                                    item.StartDate = dtStart;
                            }
                            else
                                item.StartDate = null;
                            break;
                        case (int)EWMCalendarField.CalendarBody:
                            byte[] bodyBuffer = subReader.ReadByteArray();
                            if (bodyBuffer.Length > 0)
                            {
                                // The body arrives as RTF in code page 936; RtfTree extracts its
                                // plain text, so formatting is not kept on the item.
                                Encoding pushEncoding = Encoding.GetEncoding(936);
                                string rtfString = pushEncoding.GetString(bodyBuffer);
                                Net.Sgoliver.NRtfTree.Core.RtfTree RtfTree = new Net.Sgoliver.NRtfTree.Core.RtfTree();
                                RtfTree.LoadRtfText(rtfString);
                                item.Body = RtfTree.Text;
                            }
                            break;
                        case (int)EWMCalendarField.CalendarEnd:
                            string end = subReader.ReadString();
                            DateTime dtEnd;
                            if (DateTime.TryParse(end, out dtEnd))
                            {
                                // The end date uses a year limit of 4000; beyond it EndDate keeps
                                // its previous value.
                                if (dtEnd.Year > 4000)
                                {
                                    continue;
                                }
                                else
                                    item.EndDate = dtEnd;
                            }
                            else
                                item.EndDate = null;
                            break;
                        case (int)EWMCalendarField.CalendarReminderSet:
                            int reminderSet = subReader.ReadInt32();
                            // Flags use -1 for true; any other value, 0 included, reads as false.
                            item.ReminderSet = reminderSet == -1 ? true : false;
                            break;
                        case (int)EWMCalendarField.CalendarReminderOptions:
                            item.ReminderOptions = subReader.ReadInt32();
                            break;
                        case (int)EWMCalendarField.CalendarReminderMinutesBeforeStart:
                            item.ReminderMinutesBeforeStart = subReader.ReadInt32();
                            break;
                        case (int)EWMCalendarField.CalendarRecurrenceType:
                            // Enum.ToObject accepts values outside the enum's named members, so
                            // unknown codes are stored as their numbers rather than rejected.
                            item.RecurrencePattern.RecurrenceType = (RecurrenceType)Enum.ToObject(typeof(RecurrenceType), subReader.ReadInt32());
                            break;
                        case (int)EWMCalendarField.CalendarDuration:
                            item.Duration = subReader.ReadInt32();
                            break;
                        case (int)EWMCalendarField.CalendarAllDayEvent:
                            item.AllDayEvent = subReader.ReadInt32() == -1 ? true : false;
                            break;
                        case (int)EWMCalendarField.CalendarBusyStatus:
                            item.BusyStatus = (olBusyStatus)Enum.ToObject(typeof(olBusyStatus), subReader.ReadInt32());
                            break;
                        case (int)EWMCalendarField.CalendarSensitivity:
                            item.Sensitivity = (olSensitivity)Enum.ToObject(typeof(olSensitivity), subReader.ReadInt32());
                            break;
                        case (int)EWMCalendarField.CalendarRecipients:
                            string recipient = subReader.ReadString();
                            // Trailing ';' separators are stripped, and an empty string leaves
                            // Recipients at its default.
                            if (recipient.Length > 0)
                                item.Recipients = recipient.TrimEnd(';');
                            break;
                        // This tag's value is read as a string and dropped, which keeps the reader
                        // aligned on the next tag.
                        case 14:
                            string whichMonth = subReader.ReadString();
                            break;
                        case (int)EWMCalendarField.CalendarRecurrenceStartDate:
                            string patternStartTime = subReader.ReadString();
                            DateTime dtPatternStartTime;
                            if (DateTime.TryParse(patternStartTime, out dtPatternStartTime))
                            {
                                // Recurrence dates past the year limit are set to null, where
                                // StartDate and EndDate are skipped instead.
                                if (dtPatternStartTime.Year < 3000)
                                    item.RecurrencePattern.PatternStartDate = dtPatternStartTime;
                                else
                                    item.RecurrencePattern.PatternStartDate = null;
                            }
                            else
                                item.RecurrencePattern.PatternStartDate = null;
                            break;
                        case (int)EWMCalendarField.CalendarRecurrenceStartTime:
                            string patternStartDate = subReader.ReadString();
                            DateTime dtPatternStartDate;
                            if (DateTime.TryParse(patternStartDate, out dtPatternStartDate))
                            {
                                if (dtPatternStartDate.Year > 3000)
                                    item.RecurrencePattern.StartTime = null;
                                else
                                    item.RecurrencePattern.StartTime = dtPatternStartDate;
                            }
                            else
                                item.RecurrencePattern.StartTime = null;
                            break;
                        case (int)EWMCalendarField.CalendarRecurrenceNoEndDate:
                            item.RecurrencePattern.NoEndDate = subReader.ReadInt32() == -1 ? true : false;
                            break;
                        case (int)EWMCalendarField.CalendarRecurrenceEndDate:
                            string patrternEndDate = subReader.ReadString();
                            DateTime dtPatternEndDate;
                            
                             if (DateTime.TryParse(patrternEndDate, out dtPatternEndDate))
                             {
                                if (dtPatternEndDate.Year < 3000)
                                    item.RecurrencePattern.PatternEndDate = dtPatternEndDate;
                                else
                                    item.RecurrencePattern.PatternEndDate = null;
                             }
                             else
                                 item.RecurrencePattern.PatternEndDate = null;
                            break;
                        case (int)EWMCalendarField.CalendarRecurrenceOccurrences:
                            item.RecurrencePattern.Occurrences = subReader.ReadInt32();
                            break;
                        case (int)EWMCalendarField.CalendarRecurrenceInterval:
                            item.RecurrencePattern.Interval = subReader.ReadInt32();
                            break;
                        case (int)EWMCalendarField.CalendarRecurrenceDayOfWeekMask:
                            item.RecurrencePattern.DayOfWeekmask = (OlDaysOfWeek)Enum.ToObject(typeof(OlDaysOfWeek), subReader.ReadInt32());
                            break;
                        case (int)EWMCalendarField.CalendarRecurrenceMonthOfYear:
                            item.RecurrencePattern.MonthOfYear = subReader.ReadInt32();
                            break;
                        case (int)EWMCalendarField.CalendarRecurrenceDayOfMonth:
                            item.RecurrencePattern.DayOfMonth = subReader.ReadInt32();
                            break;
                        case (int)EWMCalendarField.CalendarRecurrenceInstance:
                            item.RecurrencePattern.Instance = subReader.ReadInt32();
                            break;
                        case (int)EWMCalendarField.CalendarRecurrenceDuration:
                            item.RecurrencePattern.Duration = subReader.ReadInt32();
                            break;
                        case (int)EWMCalendarField.CalendarRecurrenceIsRecurring:
                            item.IsRecurring = subReader.ReadInt32() == -1 ? true : false;
                            break;
                        case (int)EWMCalendarField.CalendarRecurrenceEndTime:
                            string endTime = subReader.ReadString();
                            DateTime dtEndTime;
                            if (DateTime.TryParse(endTime, out dtEndTime))
                            {
                                if (dtEndTime.Year > 3000)
                                    item.RecurrencePattern.EndTime = null;
                                else
                                    item.RecurrencePattern.EndTime = dtEndTime;
                            }
                            else
                                item.RecurrencePattern.EndTime = null;
                            break;
                        // Unknown tags are taken to carry a string, which is read and discarded.
                        default:
                            subReader.ReadString();
                            break;
                    }
                }
                // The phone can send one appointment more than once; a repeat with the same ID and
                // same start day is dropped, while one on a different day is kept. One without a
                // start date counts as on day DateTime.MinValue.
                if (htAppointment.ContainsKey(item.ItemId))
                {
                    if(item.StartDate.GetValueOrDefault().Date != htAppointment[item.ItemId])
                        lstResult.Add(item);
                    else
                        continue;
                }
                else
                {
                    //通过魅族手机播发的日历索引数据添加数据,把重复数据过滤
                    htAppointment.Add(item.ItemId, item.StartDate.GetValueOrDefault().Date);
                    lstResult.Add(item);
                }
            }
            // Items are added in reverse of the order they were read, each with isNew cleared
            // first; the returned list keeps read order.
            if (isCache)
            {
                if (lstResult.Count > 0)
                {
                    this.Clear();
                    for (int i = lstResult.Count-1; i >= 0; i--)
                    {
                        lstResult[i].isNew = false;
                        this.Add(lstResult[i]);
                    }
                }
            }
            return lstResult;
        }

        /// <summary>
        /// 输出结果建会返回状态码和ID，这里返回string长度一样 那么返回解析的object集合
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        private List<DataResult> TryParseResult(ref byte[] result)
        {
            // Reads (Result, ID) int pairs until the buffer ends. If any read throws, null is
            // returned, and DoBulkUpdate then reports failure; DoBulkUpdate uses only the IDs.
            List<DataResult> lstDataReault = new List<DataResult>();
            ByteReader reader = new ByteReader(ref result);
            try
            {
                while (!reader.IsEnd)
                {
                    DataResult temp = new DataResult();
                    temp.Result = reader.ReadInt32();
                    temp.ID = reader.ReadInt32();
                    lstDataReault.Add(temp);
                }
                return lstDataReault;
            }
            catch { }
            return null;
        }
        #endregion
    }

}
