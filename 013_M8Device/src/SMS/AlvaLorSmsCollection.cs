/*
 * Keeps one shared list of SMS records that mirrors the phone's store and syncs it in bulk over
 * the device command channel. The single instance subscribes to SocketMessage.SmsNotify, so
 * records the phone reports as created, deleted or changed are applied to the list as the notices
 * arrive. DoBulkRead rebuilds the list from one GetAllSms reply. DoBulkUpdate sends new or changed
 * items with AddSms and writes the returned IDs back. DoBulkDelete sends the IDs of items flagged
 * deleted with DeleteSms. WriteToXml and ReadFromXml move records to and from a DataTable XML
 * file, raising a per-record export or import event that can cancel the run.
 */
using System;
using System.Data;
using System.Collections.Generic;
using M8Device.PocketOutlook;
using M8Device.Generic;

namespace M8Device.SMS
{
    /// <summary>
    /// Every loop in this class casts its elements to AlvaLorSms, so the list is expected to hold
    /// only that type; any other SmsItem would throw InvalidCastException there.
    /// </summary>
    public class AlvaLorSmsCollection : SmsItemCollection
    {
        /// <summary>
        /// Backing field for Instance. It stays null until the first read of Instance.
        /// </summary>
        private static AlvaLorSmsCollection s_m_alvaLorSmsCollection = null;

        public static AlvaLorSmsCollection Instance
        {
            get
            {
                // Built on first read; every later read returns the same object.
                if (AlvaLorSmsCollection.s_m_alvaLorSmsCollection == null)
                {
                    AlvaLorSmsCollection.s_m_alvaLorSmsCollection = new AlvaLorSmsCollection();
                }
                return AlvaLorSmsCollection.s_m_alvaLorSmsCollection;
            }
        }

        /// <summary>
        /// Private, so Instance is the only way to obtain one. Construction also adds the SmsNotify
        /// handler that keeps the list in step with the phone.
        /// </summary>
        private AlvaLorSmsCollection()
            : base()
        {
            SocketMessage.Instance.SmsNotify += new SocketMessage.DBNotify(Instance_SmsNotify);
        }

        /// <summary>
        /// 创建并添加一个新记录
        ///</summary>
        public AlvaLorSms AddNew()
        {
            // When new items are allowed, it builds an AlvaLorSms itself so the caller gets the
            // concrete type. Otherwise it defers to the base, whose result is cast.
            if (this.AllowNew)
            {
                AlvaLorSms item = new AlvaLorSms();
                this.Add(item);
                return item;
            }
            else
                return (AlvaLorSms)base.AddNew();
        }

        /// <summary>
        /// 判断是否有相同的项(通过ID)
        ///</summary>
        public bool Contains(int id)
        {
            // Locks on the collection itself, the same object DoBulkDelete locks for its removal
            // loop, so this scan and that loop do not run at once.
            lock (this)
            {
                foreach (AlvaLorSms item in this)
                {
                    // Instance_SmsNotify calls this with 0 to detect items that have no phone ID
                    // yet.
                    if (item.ItemId == id)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 通过ID查询SMS记录
        ///</summary>
        public AlvaLorSms GetSmsByID(int itemId)
        {
            lock (this)
            {
                foreach (AlvaLorSms item in this)
                {
                    if (item.ItemId == itemId)
                    {
                        // Returns the first item with that ID, or null when none has it.
                        return item;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 对比两条SMS记录是否一致
        ///</summary>
        public bool Compare(AlvaLorSms itemA, AlvaLorSms ItemB)
        {
            // Two nulls count as equal and a single null as different. Otherwise the items match
            // if Equals says so or if both share a non-zero ItemId. Two unsaved items, both with
            // ItemId 0, match only through Equals.
            if (itemA == null && ItemB == null)
            {
                return true;
            }
            if (itemA == null || ItemB == null)
            {
                return false;
            }
            if (itemA.Equals(ItemB) || (
                itemA.ItemId != 0 && itemA.ItemId.Equals(ItemB.ItemId)))
            {
                return true;
            }
            return false;
        }
        



        public override bool Refresh()
        {
            // The result is DoBulkRead's success flag, so a failed device call leaves the current
            // list in place.
            return DoBulkRead();
        }

        public override bool WriteXml(string fileName)
        {
            // Copies the current items into a plain List so WriteToXml can take them as its list
            // argument.
            List<AlvaLorSms> smsCollection = new List<AlvaLorSms>();
            foreach (AlvaLorSms sms in this)
            {
                smsCollection.Add(sms);
            }
            return WriteToXml(fileName, smsCollection);
        }

        public bool WriteToXml(string fileName, List<AlvaLorSms> lstSms)
        {
            if (lstSms == null)
            {
                return false;
            }
            try
            {
                // Column names match the first name of each case in ReadFromXml, so a file written
                // here reads back there. The rowid column is skipped on reading, so IDs are not
                // restored.
                using (DataTable dtble = new DataTable("ND_sms_M8"))
                {
                    //设置表的结构
                    dtble.Columns.Add("rowid", typeof(string));
                    dtble.Columns.Add("phonenumber", typeof(string));
                    dtble.Columns.Add("date", typeof(DateTime));
                    dtble.Columns.Add("text", typeof(string));
                    dtble.Columns.Add("sendstate", typeof(int));
                    dtble.Columns.Add("issendorrecv", typeof(bool));
                    dtble.Columns.Add("netdate", typeof(DateTime));
                    dtble.Columns.Add("smstype", typeof(int));
                    dtble.Columns.Add("extrainfo", typeof(string));
                    dtble.Columns.Add("groupName", typeof(string));
                    dtble.Columns.Add("autoindex", typeof(int));
                    //增加记录
                    int nItemIndex = 0;
                    ImOrExportEventArgs args = new ImOrExportEventArgs();
                    args.Count = lstSms.Count;
                    foreach (AlvaLorSms item in lstSms)
                    {
                        nItemIndex++;
                        args.Index = nItemIndex;
                        DataRow row = dtble.NewRow();
                        row["rowid"] = item.ItemId;
                        row["phonenumber"] = item.MobileNumber;
                        // A missing Time is stored as DBNull. On import, DBNull becomes
                        // DateTime.Now.
                        if (!item.Time.HasValue)
                        {
                            row["date"] = DBNull.Value;//把未填项置空
                        }
                        else
                        {
                            row["date"] = item.Time;
                        }
                        row["text"] = item.Content;
                        row["sendstate"] = item.SendState;
                        row["issendorrecv"] = item.IsSendOrRecv;
                        if (!item.NetTime.HasValue)
                        {
                            row["netdate"] = DBNull.Value;//把未填项置空
                        }
                        else
                        {
                            row["netdate"] = item.NetTime;
                        }
                        row["smstype"] = item.SmsType;
                        row["extrainfo"] = item.ExtraInfo;
                        row["groupName"] = item.GroupName;
                        row["autoindex"] = item.AutoIndex;

                        // The event fires before the row is added. A handler that sets Cancel ends
                        // the export without that row, and no file is written.
                        args.Tag = item;
                        this.RaiseExportEvent(lstSms, args);
                        if (args.Cancel)
                        {
                            return false;
                        }
                        dtble.Rows.Add(row);
                    }
                    //写入到XML文件
                    try
                    {
                        // WriteSchema stores the column types with the data, which lets ReadXml on
                        // an untyped DataTable rebuild the DateTime, int and bool columns.
                        dtble.WriteXml(fileName, XmlWriteMode.WriteSchema);
                        return true;
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }

        }

        public List<AlvaLorSms> ReadFromXml(string fileName)
        {
            // A missing file gives null, as do a read error and a cancelled import, so callers
            // cannot tell these cases apart.
            if (!System.IO.File.Exists(fileName))
            {
                return null;
            }
            List<AlvaLorSms> lstSms = new List<AlvaLorSms>();
            using (DataTable dtble = new DataTable())
            {
                try
                {
                    ImOrExportEventArgs args = new ImOrExportEventArgs();
                    int itemIndex = 0;
                    
                    // Columns come from the file itself. The switch below accepts either name for
                    // most fields and ignores any column it does not know.
                    dtble.ReadXml(fileName);
                    args.Count = dtble.Rows.Count;
                    foreach (DataRow row in dtble.Rows)
                    {
                        args.Index = ++itemIndex;

                        AlvaLorSms sms = new AlvaLorSms();
                        foreach (DataColumn column in dtble.Columns)
                        {
                            // The record ID is ignored, so imported items carry no ID from the
                            // file.
                            switch (column.ColumnName.ToLower())
                            {
                                case "rowid":
                                case "smsid":
                                    break;
                                case "phonenumber":
                                case "mobilenumber":
                                    // Each GetValue default applies when a cell is null, DBNull or
                                    // fails to convert.
                                    sms.MobileNumber = GetValue<string>(row[column], string.Empty);
                                    break;
                                case "date":
                                case "time":
                                    sms.Time = GetValue<DateTime>(row[column], DateTime.Now);
                                    break;
                                case "text":
                                case "content":
                                    sms.Content = GetValue<string>(row[column], string.Empty);
                                    break;
                                case "sendstate":
                                    sms.SendState = GetValue<SmsSendState>(row[column], SmsSendState.Read);
                                    break;
                                case "issendorrecv":
                                    sms.IsSendOrRecv = GetValue<bool>(row[column], true);
                                    break;
                                case "netdate":
                                case "nettime":
                                    sms.NetTime = GetValue<DateTime>(row[column], DateTime.Now);
                                    break;
                                case "smstype":
                                    sms.SmsType = GetValue<SmsType>(row[column], SmsType.SMS);
                                    break;
                                case "extrainfo":
                                    sms.ExtraInfo = GetValue<string>(row[column], string.Empty);
                                    break;
                                case "groupname":
                                    sms.GroupName = GetValue<string>(row[column], string.Empty);
                                    break;
                                case "autoindex":
                                    sms.AutoIndex = GetValue<int>(row[column], -1);
                                    break;
                            }
                        }
                        // Rows rejected by IsNullOrEmpty are skipped without an event. Count still
                        // includes them, so the last Index can fall short of Count.
                        if (AlvaLorSms.IsNullOrEmpty(sms))
                        {
                            continue;
                        }
                        args.Tag = sms;
                        // Handlers get lstSms as the sender. Setting Cancel drops the whole
                        // import, and null is returned.
                        this.RaiseImportEvent(lstSms, args);
                        if (args.Cancel)
                        {
                            return null;
                        }
                        lstSms.Add(sms);

                    }
                }
                catch (Exception)
                {
                    return null;
                }
            }
            return lstSms;
        }

        public override bool ReadXml(string fileName)
        {
            // Imported items are appended to the existing ones. Nothing is added if the read fails
            // or is cancelled.
            List<AlvaLorSms> lstSms = ReadFromXml(fileName);
            if (lstSms == null)
            {
                return false;
            }
            foreach (AlvaLorSms sms in lstSms)
            {
                this.Add(sms);
            }
            return true;
        }
        #region ===========接收短信处理句柄=============

        /// <summary>
        /// 处理短信触发事件
        ///</summary>
        private void Instance_SmsNotify(object sender, SocketMessage.DBEventArgs args)
        {
            //处理各种信息
            switch (args.Type)
            {
                case SocketMessage.DBChangeType.Created:
                    {
                        //判断记录是否加入中
                        int i = 0;
                        // An item with ID 0 means a local add may still be waiting for its phone ID,
                        // and this notice may be for that same record. It waits up to about 12 ×
                        // 200 ms for the ID and then goes on to the check below, since an item not
                        // yet sent (AddNew or ReadXml before EndEdit) keeps ID 0.
                        while (this.Contains(0))
                        {
                            System.Threading.Thread.Sleep(200);
                            if (i++ > 10)
                            {
                                break;
                            }
                        }

                        // A notice for an ID already in the list is ignored, so a record added
                        // here is not added a second time once its ID has come back.
                        if (this.Contains(args.CeOID))
                        {
                            return;
                        }

                        //获得新创建的表
                        AlvaLorSms item = new AlvaLorSms();
                        // The empty item is added first and then filled from the phone by Refresh
                        // with the notified ID.
                        Add(item);
                        item.Refresh(args.CeOID);
                    }
                    break;
                case SocketMessage.DBChangeType.Deleted:
                    {
                        //尝试查询ID并删除
                        AlvaLorSms item;
                        // For Deleted and Changed, a notice whose ID is not in the list is
                        // ignored.
                        if ((item = GetSmsByID(args.CeOID)) != null)
                        {
                            item.Delete();
                        }
                    }
                    break;
                case SocketMessage.DBChangeType.Changed:
                    {
                        //尝试查询ID并刷新
                        AlvaLorSms item;
                        if ((item = GetSmsByID(args.CeOID)) != null)
                        {
                            item.Refresh(args.CeOID);
                        }
                    }
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Clears the list and rebuilds it from one GetAllSms call. Each record is a byte array of
        /// (field id, value) pairs. A non-zero return code keeps the list and gives false.
        /// </summary>
        internal override bool DoBulkRead()
        {
            Console.WriteLine("GetSMS " + DateTime.Now.ToString());
            byte[] result;
            int rt = Device.Instance.Command.Invoke(Function.GetAllSms, null, out result);
            if (rt == 0)
                Clear();
            Console.WriteLine("GetSMS " + DateTime.Now.ToString());
            if (rt == 0 && result != null && result.Length > 0)
            {
                ByteReader reader = new ByteReader(ref result);
                while (!reader.IsEnd)
                {
                    // Each outer element is one record's byte array. Empty elements are skipped.
                    byte[] buffer = reader.ReadByteArray();
                    if (buffer != null && buffer.Length > 0)
                    {
                        AlvaLorSms item = new AlvaLorSms();
                        // Marked as not new so a later DoBulkUpdate does not send it back to the
                        // phone through AddSms.
                        item.isNew = false;
                        TryParse(item, buffer);
                        this.Add(item);
                    }
                }
            }
            return rt == 0;
        }

        /// <summary>
        /// Reads the (field id, value) pairs of one record into item.
        /// </summary>
        internal static void TryParse(AlvaLorSms item, byte[] buffer)
        {
            ByteReader reader = new ByteReader(ref buffer);
            while (!reader.IsEnd)
            {
                // Each pair starts with an Int32 field id. Text and date values are read as
                // strings; flags, state, type, ID and index are read as Int32.
                AlvalorSmsField field = (AlvalorSmsField)reader.ReadInt32();
                switch (field)
                {
                    case AlvalorSmsField.Content:
                        item.Content = reader.ReadString();
                        break;
                    case AlvalorSmsField.ExtraInfo:
                        item.ExtraInfo = reader.ReadString();
                        break;
                    case AlvalorSmsField.GroupName:
                        item.GroupName = reader.ReadString();
                        break;
                    case AlvalorSmsField.MobileNumber:
                        item.MobileNumber = reader.ReadString();
                        break;
                    case AlvalorSmsField.NetTime:
                        string s_NetTime = reader.ReadString();
                        DateTime netTime;
                        // Dates arrive as strings. One that DateTime.TryParse rejects leaves the
                        // item's value as it was.
                        if (DateTime.TryParse(s_NetTime, out netTime))
                        {
                            item.NetTime = netTime;
                        }
                        break;
                    case AlvalorSmsField.SendRecvFlag:
                        item.IsSendOrRecv = reader.ReadInt32() == 0 ? false : true;
                        break;
                    case AlvalorSmsField.SendState:
                        item.SendState = (SmsSendState)reader.ReadInt32();
                        break;
                    case AlvalorSmsField.Time:
                        string s_time = reader.ReadString();
                        DateTime time;
                        if (DateTime.TryParse(s_time, out time))
                            item.Time = time;
                        break;
                    case AlvalorSmsField.Type:
                        item.SmsType = (SmsType)reader.ReadInt32();
                        break;
                    case AlvalorSmsField.ItemID:
                        item.ItemId = reader.ReadInt32();
                        break;
                    case AlvalorSmsField.AutoIndex:
                        item.AutoIndex = reader.ReadInt32();
                        break;
                    default:
                        // Unknown field ids are written to the console.
                        System.Console.WriteLine((int)field);
                        break;
                }
            }
        }

        internal override bool DoBulkDelete()
        {
            // Collects the ID of every item flagged deleted, in list order. They go out as
            // consecutive Int32s in one DeleteSms call.
            List<int> itemId = new List<int>();
            foreach (AlvaLorSms item in this)
            {
                if (item.isDeleted)
                {
                    itemId.Add(item.ItemId);
                }
            }
            // With nothing flagged, the phone is not called and the result is true.
            if (itemId.Count > 0)
            {
                ByteWriter writer = new ByteWriter();
                foreach (int id in itemId)
                {
                    writer.Write(id);
                }
                byte[] result;
                int rt = Device.Instance.Command.Invoke(Function.DeleteSms, writer.Buffer, out result);
                // Only Error.NoError removes them from the list; any other code leaves the local
                // items in place and gives false. The loop runs backwards so RemoveAt does not
                // shift indexes still to be visited.
                if (rt == (int)Error.NoError)
                {
                    // The base step runs first. The flagged items are then removed from this list
                    // under the collection lock.
                    base.DoBulkDelete();
                    lock (this)
                    {
                        for (int i = this.Count - 1; i >= 0 ; --i )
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

        internal override bool DoBulkUpdate()
        {
            // Holds list positions, not IDs, so the returned IDs can be matched back by order. The
            // list must keep its order until the IDs are assigned below.
            List<int> itemIndex = new List<int>();
            for (int i = 0; i < this.Count; i++)
            {
                // New and changed items both go out through AddSms.
                if (this[i].isChanged || this[i].isNew)
                {
                    itemIndex.Add(i);
                }
            }
            if (itemIndex.Count > 0)
            {
                ByteWriter writer = new ByteWriter();
                foreach (int index in itemIndex)
                {
                    AlvaLorSms item = this[index] as AlvaLorSms;
                    if (item != null)
                    {
                        // Each item becomes its own byte array of (field id, value) pairs, written
                        // into the outer buffer as one element. ItemID and AutoIndex are not sent.
                        ByteWriter buffer = new ByteWriter();
                        // Spaces in the number are swapped for '┇' in what is sent; the item keeps
                        // its own value.
                        buffer.Write((int)AlvalorSmsField.MobileNumber);
                        buffer.Write(item.MobileNumber.Replace(" ", "┇"));
                        buffer.Write((int)AlvalorSmsField.SendState);
                        buffer.Write((int)item.SendState);
                        buffer.Write((int)AlvalorSmsField.SendRecvFlag);
                        buffer.Write(item.IsSendOrRecv);
                        buffer.Write((int)AlvalorSmsField.Type);
                        buffer.Write((int)item.SmsType);
                        buffer.Write((int)AlvalorSmsField.Time);
                        // A missing Time or NetTime is sent as the current time.
                        buffer.Write(item.Time ?? DateTime.Now);
                        buffer.Write((int)AlvalorSmsField.NetTime);
                        buffer.Write(item.NetTime ?? DateTime.Now);
                        buffer.Write((int)AlvalorSmsField.Content);
                        buffer.Write(item.Content);
                        buffer.Write((int)AlvalorSmsField.ExtraInfo);
                        buffer.Write(item.ExtraInfo);
                        buffer.Write((int)AlvalorSmsField.GroupName);
                        buffer.Write(item.GroupName);
                        writer.Write(buffer.Buffer);
                    }
                }
                byte[] result;
                int rt = Device.Instance.Command.Invoke(Function.AddSms, writer.Buffer, out result);
                // With a non-zero code or an empty reply, ID assignment and the base update are
                // skipped, and the method still returns true.
                if (rt == 0 && result != null && result.Length > 0)
                {
                    // The reply is a run of (result, ID) Int32 pairs in send order. For example,
                    // items at positions 2 and 5 with reply pairs (0,41) and (0,42) get IDs 41 and
                    // 42.
                    List<DataResult> ids = this.TryParseResult(ref result);
                    if (ids != null && ids.Count > 0)
                    {
                        
                        // IDs are applied only when the counts match. Otherwise the items keep
                        // their old IDs, and new ones stay at 0 and new, to be sent again.
                        if (itemIndex.Count == ids.Count)
                        {
                            int t = 0;
                            foreach (int index in itemIndex)
                            {
                                if (this[index].ItemId != ids[t].ID)
                                    this[index].ItemId = ids[t].ID;
                                t++;
                            }
                        }
                    }
                    base.DoBulkUpdate();
                    // Only new items that now hold a non-zero ID lose their new flag.
                    foreach (SmsItem item in this)
                    {
                        if (item.isNew && item.ItemId != 0)
                        {
                            item.isNew = false;
                        }
                    }

                }
                return true;
            }
            // False only when no item was new or changed.
            return false;
        }

        /// <summary>
        /// Reads (result, ID) Int32 pairs until the end of the buffer. A read failure partway
        /// through gives null instead of a partial list.
        /// </summary>
        private List<DataResult> TryParseResult(ref byte[] result)
        {
            List<DataResult> list = new List<DataResult>();
            ByteReader reader = new ByteReader(ref result);
            try
            {
                while (!reader.IsEnd)
                {
                    DataResult item = new DataResult();
                    item.Result = reader.ReadInt32();
                    item.ID = reader.ReadInt32();
                    list.Add(item);
                }
                return list;
            }
            catch
            {
            }
            return null;
        }



        /// <summary>
        /// Converts a table cell to T, falling back to defaultValue for null, DBNull or any
        /// conversion failure. When defaultValue is an enum, the cell is converted to int and then
        /// to T, so a stored 2 becomes the member valued 2. defaultValue must be a T, since every
        /// fallback casts it.
        /// </summary>
        private T GetValue<T>(object DBData, object defaultValue)
        {
            try
            {
                if (DBData == null || DBData is DBNull)
                {
                    return (T)defaultValue;
                }
                if (defaultValue is Enum)
                {
                    return (T)Enum.ToObject(typeof(T), Convert.ChangeType(DBData, typeof(int)));
                }
                else
                {
                    return (T)Convert.ChangeType(DBData, typeof(T));
                }
            }
            catch
            {
                return (T)defaultValue;
            }
        }




    }
}
