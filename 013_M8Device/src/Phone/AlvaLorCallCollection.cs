/*
 * Keeps the handset's call log as a single lazily created collection and moves it between the
 * device, local change flags and XML files. DoBulkRead replaces the list with records fetched
 * through Device.Instance.Command. DoBulkUpdate sends new or changed items and copies the returned
 * IDs back. DoBulkDelete sends the IDs of items marked deleted and then drops them locally. On the
 * device side each record is a run of integer field IDs from AlvalorCallFieldID, each followed by
 * its value. ReadXml and WriteXml go through a DataTable whose columns are AlvaLorCallItem's
 * public properties, and they raise a per-row import or export event that can cancel the run.
 */
#region Using Directives

using System;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using M8Device.Generic;

#endregion

namespace M8Device.Phone
{
    public class AlvaLorCallCollection : CallCollection
    {
        #region private properties

        /// <summary>
        /// Backing field for Instance; it is set on the first read of Instance and never reset
        /// here.
        /// </summary>
        private static AlvaLorCallCollection s_m_instance = null;

        /// <summary>
        /// Field tags used in device records. The numbers go over the wire, so changing one changes
        /// which item property the handset's data is read into or sent from.
        /// </summary>
        private enum AlvalorCallFieldID
        {
            CallMobileNumber = 0,
            CallTimeStamp = 1,
            CallType = 2,
            CallDurationTime = 3,
            CallRingCount = 4,
            CallAutoIndex = 5,
            CallOID = 6
        }
        #endregion
        #region public static properties

        /// <summary>
        /// The constructor is private, so this getter is the only way to obtain the collection.
        /// Creating it also subscribes to contact change events.
        /// </summary>
        public static AlvaLorCallCollection Instance
        {
            get
            {
                if (s_m_instance == null)
                {
                    s_m_instance = new AlvaLorCallCollection();
                }
                return s_m_instance;
            }
        }

        #endregion

        #region constructor

        private AlvaLorCallCollection()
        {
            SocketMessage.Instance.ContactChangeEvent += new SocketMessage.PIMChangeDelegate(Instance_ContactChangeEvent);
        }

        #endregion

        #region private methods

        /// <summary>
        /// A remote create notification is ignored. A remote delete calls Delete on every item
        /// whose ItemID equals the notified OID, matching by ID alone.
        /// </summary>
        void Instance_ContactChangeEvent(object sender, PIMChangeInfo args)
        {
            switch (args.uType)
            {
                case PimItemChangeType.PIM_ITEM_CREATED_REMOTE:
                    break;
                case PimItemChangeType.PIM_ITEM_DELETED_REMOTE:
                    foreach (AlvaLorCallItem item in this)
                    {
                        if (item.ItemID == args.OID)
                        {
                            item.Delete();
                        }
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Creates and appends an AlvaLorCallItem when AllowNew is set; otherwise it returns
        /// base.AddNew's result cast to AlvaLorCallItem.
        /// </summary>
        AlvaLorCallItem AddNew()
        {
            if (AllowNew)
            {
                AlvaLorCallItem item = new AlvaLorCallItem();
                Add(item);
                return item;
            }
            else
                return (AlvaLorCallItem)base.AddNew();
        }

        /// <summary>
        /// Reads the AddCallRecords reply as consecutive Int32 pairs, result then ID, one pair per
        /// sent record; for example, a 16-byte reply gives two DataResults. If any read throws, the
        /// partial list is discarded and null is returned, which DoBulkUpdate treats as no IDs to
        /// copy back.
        /// </summary>
        private List<PocketOutlook.DataResult> TryParseResult(ref byte[] result)
        {
            List<PocketOutlook.DataResult> lstDataResult = new List<PocketOutlook.DataResult>();
            ByteReader reader = new ByteReader(ref result);
            try
            {
                while (!reader.IsEnd)
                {
                    PocketOutlook.DataResult v = new PocketOutlook.DataResult();
                    v.Result = reader.ReadInt32();
                    v.ID = reader.ReadInt32();
                    lstDataResult.Add(v);
                }
                return lstDataResult;
            }
            catch
            {
            }
            return null;
        }

        #endregion

        #region internal methods

        /// <summary>
        /// Replaces the whole list with the handset's records, so unsent local changes are lost.
        /// Returns false, keeping the list, when the command fails; no data gives an empty list.
        /// </summary>
        internal override bool DoBulkRead()
        {
            byte[] buffer;
            // GetCallRecords takes no payload, and a return value of 0 means success.
            int res = Device.Instance.Command.Invoke(Function.GetCallRecords, null, out buffer);
            if (res == 0)
                this.Clear();
            if (res == 0 && buffer != null && buffer.Length > 0)
            {
                ByteReader reader = new ByteReader(ref buffer);
                while (!reader.IsEnd)
                {
                    // Each call record arrives as its own byte array; empty ones produce no item.
                    byte[] cell = reader.ReadByteArray();
                    if (cell != null && cell.Length > 0)
                    {
                        AlvaLorCallItem item = new AlvaLorCallItem();
                        // Marking the item as not new keeps DoBulkUpdate from sending it back to
                        // the handset as a new record.
                        item.isNew = false;
                        ByteReader cellReader = new ByteReader(ref cell);
                        while (!cellReader.IsEnd)
                        {
                            // Each field is an ID followed by its value, in any order, and fields
                            // missing from a record leave the item's defaults.
                            switch ((AlvalorCallFieldID)cellReader.ReadInt32())
                            {
                                case AlvaLorCallCollection.AlvalorCallFieldID.CallMobileNumber:
                                    item.CallMobileNumber = cellReader.ReadString();
                                    break;
                                case AlvaLorCallCollection.AlvalorCallFieldID.CallTimeStamp:
                                    string dateValue = cellReader.ReadString();
                                    DateTime callTimeStamp;
                                    // An unparseable timestamp leaves CallTimeStamp at its
                                    // default, but the record is still added.
                                    if (DateTime.TryParse(dateValue, out callTimeStamp))
                                    {
                                        item.CallTimeStamp = callTimeStamp;
                                    }
                                    break;
                                case AlvaLorCallCollection.AlvalorCallFieldID.CallType:
                                    int callType = cellReader.ReadInt32();
                                    item.CallType = (CallType)callType;
                                    break;
                                case AlvaLorCallCollection.AlvalorCallFieldID.CallRingCount:
                                    item.RingCount = cellReader.ReadInt32();
                                    break;
                                case AlvaLorCallCollection.AlvalorCallFieldID.CallDurationTime:
                                    // Example: 3725 seconds gives h = 1, m = 62 % 60 = 2, s = 3725
                                    // - 3600 - 120 = 5, so the duration is 01:02:05. Hours above
                                    // 23 are kept as hours.
                                    int seconds = cellReader.ReadInt32();
                                    int h = seconds / 60 / 60;
                                    int m = (seconds / 60) % 60;
                                    int s = seconds - h * 60 * 60 - m * 60;
                                    item.DurationTime = new TimeSpan(h, m, s);
                                    break;
                                case AlvaLorCallCollection.AlvalorCallFieldID.CallOID:
                                    item.ItemID = cellReader.ReadInt32();
                                    break;
                                case AlvaLorCallCollection.AlvalorCallFieldID.CallAutoIndex:
                                    item.AutoIndex = cellReader.ReadInt32();
                                    break;
                                default:
                                    break;
                            }
                        }
                        this.Add(item);
                    }
                }
            }
            return res == 0;
        }

        internal override bool DoBulkUpdate()
        {
            // Positions of the items to send. The reply is matched to these positions by order, so
            // the list must not change between sending and writing IDs back.
            List<int> lstIndexes = new List<int>();
            for (int i = 0; i < Count; i++)
            {
                if (this[i].isChanged || this[i].isNew)
                {
                    lstIndexes.Add(i);
                }
            }
            if (lstIndexes.Count > 0)
            {
                ByteWriter buffer = new ByteWriter();
                foreach (int index in lstIndexes)
                {
                    // Items that are not AlvaLorCallItem are skipped here but stay in lstIndexes,
                    // so the reply count no longer matches and IDs are not written back.
                    AlvaLorCallItem item = this[index] as AlvaLorCallItem;
                    if (item != null)
                    {
                        // Only five fields are sent; ItemID and AutoIndex are left out, and IDs
                        // come back in the reply.
                        ByteWriter cell = new ByteWriter();
                        cell.Write((int)AlvalorCallFieldID.CallMobileNumber);
                        cell.Write(item.CallMobileNumber);
                        cell.Write((int)AlvalorCallFieldID.CallTimeStamp);
                        cell.Write(item.CallTimeStamp);
                        cell.Write((int)AlvalorCallFieldID.CallType);
                        cell.Write((int)item.CallType);
                        cell.Write((int)AlvalorCallFieldID.CallDurationTime);
                        // TotalSeconds is truncated to an int, so 90.7 seconds is sent as 90;
                        // DoBulkRead splits the value back into hours, minutes and seconds.
                        cell.Write((int)item.DurationTime.TotalSeconds);
                        cell.Write((int)AlvalorCallFieldID.CallRingCount);
                        cell.Write(item.RingCount);
                        buffer.Write(cell.Buffer);
                    }
                }
                byte[] recvBuffer;
                // Changed items go through AddCallRecords as well; no separate update command is
                // used here.
                int result = Device.Instance.Command.Invoke(Function.AddCallRecords, buffer.Buffer, out recvBuffer);
                if (result == 0 && recvBuffer != null && recvBuffer.Length > 0)
                {
                    List<PocketOutlook.DataResult> lstDataResult = TryParseResult(ref recvBuffer);
                    if (lstDataResult != null && lstDataResult.Count > 0)
                    {
                        // IDs are copied back by position only when the reply has one pair per
                        // sent index. Otherwise items keep their current IDs, but the update still
                        // returns true.
                        if (lstIndexes.Count == lstDataResult.Count)
                        {
                            int dataResultIndex = 0;
                            foreach (int i in lstIndexes)
                            {
                                if (this[i].ItemID != lstDataResult[dataResultIndex].ID)
                                    this[i].ItemID = lstDataResult[dataResultIndex].ID;
                                dataResultIndex++;
                            }
                        }
                    }
                    // This runs only after a successful reply with data. Clearing isNew afterwards
                    // stops these items from being sent again as new.
                    base.DoBulkUpdate();
                    foreach (CallItem item in this)
                    {
                        if (item.isNew)
                        {
                            item.isNew = false;
                        }
                    }
                    return true;
                }
            }
            // False is also returned when nothing was new or changed, and when the command fails
            // or replies with no data; item flags are left as they were.
            return false;
        }

        /// <summary>
        /// Sends the IDs of all items marked deleted and drops them locally only when the handset
        /// replies 0 (Error.NoError); otherwise they stay and false is returned.
        /// </summary>
        internal override bool DoBulkDelete()
        {
            List<int> lstOIDs = new List<int>();
            foreach (CallItem item in this)
            {
                if (item.isDeleted)
                {
                    lstOIDs.Add(item.ItemID);
                }
            }
            // When nothing is marked deleted, the handset is not contacted and true is returned.
            if (lstOIDs.Count > 0)
            {
                ByteWriter buffer = new ByteWriter();
                foreach (int i in lstOIDs)
                {
                    // The payload is just the IDs as consecutive Int32 values.
                    buffer.Write(i);
                }
                byte[] recvBuffer;
                int result = Device.Instance.Command.Invoke(Function.DeleteCallRecords, buffer.Buffer, out recvBuffer);
                if (result == (int)Error.NoError)
                {
                    base.DoBulkDelete();
                    lock (this)
                    {
                        // Walking from the end keeps the indexes of unvisited items valid while
                        // RemoveAt shifts later items down.
                        for (int i = Count - 1; i >= 0; i--)
                        {
                            if (this[i].isDeleted)
                            {
                                this.RemoveAt(i);
                            }
                        }
                    }
                }
                else
                    return false;
            }
            return true;
        }
        #endregion
        #region public methods

        /// <summary>
        /// Appends the imported items to the current list without clearing it. Returns false when
        /// ReadFromXml yields null: a missing file, a read error or a cancelled import.
        /// </summary>
        public override bool ReadXml(string fileName)
        {
            List<AlvaLorCallItem> collection = ReadFromXml(fileName);
            if (collection == null)
            {
                return false;
            }
            foreach (AlvaLorCallItem item in collection)
            {
                this.Add(item);
            }
            return true;
        }

        /// <summary>
        /// Returns null for a missing file, any read or assignment error, or a cancelled import;
        /// otherwise it returns the items in file row order.
        /// </summary>
        public List<AlvaLorCallItem> ReadFromXml(string fileName)
        {
            if (!File.Exists(fileName))
            {
                return null;
            }
            List<AlvaLorCallItem> lstAlvaLorCallItems = new List<AlvaLorCallItem>();
            using (DataTable dt = new DataTable())
            {
                ImOrExportEventArgs args = new ImOrExportEventArgs();
                int index = 0;
                try
                {
                    // Columns are matched to public instance properties by exact name, and columns
                    // with no matching property are ignored.
                    PropertyInfo[] properties = typeof(AlvaLorCallItem).GetProperties(BindingFlags.Public | BindingFlags.Instance);
                    dt.ReadXml(fileName);
                    args.Count = dt.Rows.Count;
                    foreach (DataRow dr in dt.Rows)
                    {
                        // args.Index is 1-based and counts every row, including rows later dropped
                        // as empty, so it can reach Count even when fewer items are added.
                        args.Index = ++index;
                        AlvaLorCallItem mzci = new AlvaLorCallItem();
                        foreach (PropertyInfo pInfo in properties)
                        {
                            if (dt.Columns.Contains(pInfo.Name))
                            {
                                try
                                {
                                    // ItemID is never imported (compared case-insensitively), so
                                    // imported items keep their default ID. DBNull cells, and
                                    // empty strings for string properties, are skipped and leave
                                    // the property's default.
                                    if (
                                        !pInfo.Name.ToLower().Equals
                                                (
                                                    "ItemID".ToLower()
                                                )
                                        &&
                                        (dr[pInfo.Name] != DBNull.Value
                                            && dr[pInfo.Name] != null &&
                                            (!pInfo.PropertyType.Equals(typeof(string))
                                            || !string.IsNullOrEmpty(dr[pInfo.Name].ToString())))
                                       ) pInfo.SetValue(mzci, dr[pInfo.Name], null);
                                }
                                catch
                                {
                                    // One value that cannot be assigned to its property aborts the
                                    // whole import, discarding all rows already read.
                                    return null;
                                }
                            }
                        }
                        // Rows that AlvaLorCallItem.IsNullOrEmpty reports as empty are dropped
                        // without raising the import event.
                        if (!AlvaLorCallItem.IsNullOrEmpty(mzci))
                        {
                            args.Tag = mzci;
                            RaiseImportEvent(lstAlvaLorCallItems, args);
                            // A handler that sets Cancel stops the import and discards everything
                            // read so far.
                            if (args.Cancel) { return null; }
                            lstAlvaLorCallItems.Add(mzci);
                        }
                    }
                }
                catch
                {
                    return null;
                }
            }
            return lstAlvaLorCallItems;
        }

        public override bool WriteXml(string fileName)
        {
            List<AlvaLorCallItem> collection = new List<AlvaLorCallItem>();
            foreach (AlvaLorCallItem item in this)
            {
                collection.Add(item);
            }
            return WriteToXml(fileName, collection);
        }

        public bool WriteToXml(string fileName, List<AlvaLorCallItem> lstCallLog)
        {
            if (lstCallLog == null)
            {
                return false;
            }
            try
            {
                // The table name becomes the row element name in the written XML.
                using (DataTable dt = new DataTable("ND_callLog_M8"))
                {
                    PropertyInfo[] properties = typeof(AlvaLorCallItem).GetProperties(BindingFlags.Public | BindingFlags.Instance);
                    foreach (PropertyInfo p in properties)
                    {
                        // PimPropertySet properties get no column, so they are never written.
                        if (p.PropertyType.Equals(typeof(PocketOutlook.PimPropertySet)))
                        {
                            continue;
                        }
                        else if (p.PropertyType.Equals(typeof(DateTime?)))
                        {
                            // DataColumn does not accept Nullable types, so DateTime? properties
                            // are stored in a DateTime column and a null value stays DBNull.
                            dt.Columns.Add(p.Name, typeof(DateTime));
                        }
                        else dt.Columns.Add(p.Name, p.PropertyType);
                    }
                    int index = 0;
                    ImOrExportEventArgs args = new ImOrExportEventArgs();
                    args.Count = lstCallLog.Count;
                    foreach (AlvaLorCallItem c in lstCallLog)
                    {
                        index++;
                        args.Index = index;
                        DataRow dr = dt.NewRow();
                        foreach (PropertyInfo p in properties)
                        {
                            if (dt.Columns.Contains(p.Name))
                            {
                                object value = null;
                                try
                                {
                                    // A getter that throws is treated as a missing value instead
                                    // of stopping the export.
                                    value = p.GetValue(c, null);
                                }
                                catch
                                {
                                    value = null;
                                }

                                // Null values leave the cell at its default, and values whose text
                                // is empty are stored as DBNull, so ReadFromXml skips both on the
                                // way back.
                                if (value != null)
                                    if (!string.IsNullOrEmpty(value.ToString()))
                                        dr[p.Name] = value;
                                    else dr[p.Name] = DBNull.Value;
                            }
                        }
                        args.Tag = c;
                        RaiseExportEvent(lstCallLog, args);
                        // Cancelling from the export handler returns false before WriteXml runs,
                        // so no file is written for that run.
                        if (args.Cancel) { return false; }
                        dt.Rows.Add(dr);
                    }
                    try
                    {
                        // WriteSchema stores the column types with the data, so a later
                        // DataTable.ReadXml rebuilds typed columns and SetValue receives values of
                        // matching types.
                        dt.WriteXml(fileName, XmlWriteMode.WriteSchema);
                        return true;
                    }
                    catch { return false; }
                }
            }
            catch { }
            return false;
        }


        #endregion
    }
}
