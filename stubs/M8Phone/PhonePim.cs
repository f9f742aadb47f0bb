// Stand-in for the M8 phone (stubs/M8Phone): its contacts, contact groups, calendar, SMS and call history, kept in
// memory as the tag/value records of the wire. Changes push ContactChange (contacts, calendar, tasks) and SmsNotify.
using System;
using System.Collections.Generic;
using System.Globalization;
using M8Device;

namespace M8Phone
{
    public partial class Phone
    {
        internal const int FolderCalendar = 9, FolderContacts = 10, FolderTasks = 13, FolderSms = -1;
        internal const int Created = 0x8105, Deleted = 0x8106, Changed = 0x8107;

        /// <summary>
        /// A record: tag to value (int, string, byte[] block, or {int count, byte[] block} for a contact list).
        /// </summary>
        private class Record : SortedDictionary<int, object>
        {
            public byte[] ToBytes()
            {
                ByteWriter writer = new ByteWriter();
                foreach (KeyValuePair<int, object> field in this)
                {
                    writer.Write(field.Key);
                    if (field.Value is int)
                        writer.Write((int)field.Value);
                    else if (field.Value is string)
                        writer.Write((string)field.Value);
                    else if (field.Value is byte[])
                        writer.Write((byte[])field.Value);
                    else
                    {
                        writer.Write((int)((object[])field.Value)[0]);
                        writer.Write((byte[])((object[])field.Value)[1]);
                    }
                }
                return writer.Buffer;
            }
        }

        private class Group
        {
            public int Id, SortId;
            public string Name;
        }

        /// <summary>
        /// Records by id; one id space for all of them, as the phone's object ids.
        /// </summary>
        private readonly SortedDictionary<int, Record> contacts = new SortedDictionary<int, Record>(),
            appointments = new SortedDictionary<int, Record>(), messages = new SortedDictionary<int, Record>(),
            calls = new SortedDictionary<int, Record>();
        private readonly List<Group> groups = new List<Group>();
        private int lastId = 0;

        #region Records
        /// <summary>
        /// Reads tag/value pairs to the end; kind gives a tag's value type: 'i' int, 's' string, 'b' block,
        /// 'l' count and block.
        /// </summary>
        private static Record Read(ByteReader reader, Func<int, char> kind)
        {
            Record record = new Record();
            while (!reader.IsEnd)
            {
                int tag = reader.ReadInt32();
                switch (kind(tag))
                {
                    case 'i': record[tag] = reader.ReadInt32(); break;
                    case 's': record[tag] = reader.ReadString(); break;
                    case 'b': record[tag] = reader.ReadByteArray(); break;
                    default: record[tag] = new object[] { reader.ReadInt32(), reader.ReadByteArray() }; break;
                }
            }
            return record;
        }

        private static char ContactKind(int tag)
        {
            return tag == 0x1000 ? 'i' : tag == 0x1009 ? 'b' : tag >= 0x100A ? 'l' : 's';
        }

        private static char CalendarKind(int tag)
        {
            return tag == 10 ? 'b' : Array.IndexOf(new int[] { 0, 5, 7, 8, 9, 13, 15, 16, 17, 22, 23, 24, 25, 26, 27, 28, 29, 30 }, tag) >= 0 ? 'i' : 's';
        }

        private static char SmsKind(int tag)
        {
            return Array.IndexOf(new int[] { 0, 4, 5, 6, 7, 8 }, tag) >= 0 ? 's' : 'i';
        }

        private static char CallKind(int tag)
        {
            return tag <= 1 ? 's' : 'i';
        }

        /// <summary>
        /// Stores the record under id (a new id when id is 0 or unknown) and tells of the change.
        /// </summary>
        private int Store(SortedDictionary<int, Record> store, int idTag, int id, Record record, int folder)
        {
            bool known = id != 0 && store.ContainsKey(id);
            if (!known)
                id = ++lastId;
            record[idTag] = id;
            store[id] = record;
            Notify(folder, id, known ? Changed : Created, record.ToBytes());
            return id;
        }

        /// <summary>
        /// Pushes a change: SmsNotify for messages, ContactChange (with the record unless deleted) for the
        /// contacts, calendar and tasks folders; call history tells nothing.
        /// </summary>
        internal void Notify(int folder, int id, int change, byte[] record)
        {
            ByteWriter push = new ByteWriter();
            if (folder == FolderSms)
            {
                push.Write((int)SocketMessage.MsgID.SmsNotify);
                push.Write(change == Created ? 0x401 : change == Deleted ? 0x403 : 0x406);
                push.Write(id);
            }
            else if (folder != 0)
            {
                push.Write((int)SocketMessage.MsgID.ContactChange);
                push.Write(id);
                push.Write(folder);
                push.Write(change);
                if (change != Deleted)
                    push.Write(record);
            }
            else
                return;
            Queue(push);
        }

        private static int GetAll(SortedDictionary<int, Record> store, ByteWriter reply)
        {
            foreach (Record record in store.Values)
                reply.Write(record.ToBytes());
            return 0;
        }

        /// <summary>
        /// Deletes the ids ×N; status 1 when one of them was not there.
        /// </summary>
        private int Delete(SortedDictionary<int, Record> store, int folder, ByteReader request)
        {
            int status = 0;
            while (!request.IsEnd)
            {
                int id = request.ReadInt32();
                if (store.Remove(id))
                    Notify(folder, id, Deleted, null);
                else
                    status = (int)Error.Failed;
            }
            return status;
        }

        /// <summary>
        /// Adds each block as a new record; answers {result, id} per block.
        /// </summary>
        private int AddAll(SortedDictionary<int, Record> store, int idTag, int folder, Func<int, char> kind, ByteReader request, ByteWriter reply)
        {
            while (!request.IsEnd)
            {
                byte[] block = request.ReadByteArray();
                Record record = Read(new ByteReader(ref block), kind);
                if (folder == FolderSms && record.ContainsKey(0))
                    record[0] = ((string)record[0]).Replace('\u2507', ' ');
                reply.Write(0);
                reply.Write(Store(store, idTag, 0, record, folder));
            }
            return 0;
        }
        #endregion

        #region Contacts
        private int GetAllContact(ByteReader request, ByteWriter reply)
        {
            GetAll(contacts, reply);
            return Math.Max(1, contacts.Count);
        }

        private int GetContactInfo(ByteReader request, ByteWriter reply)
        {
            Record record;
            if (!contacts.TryGetValue(request.ReadInt32(), out record))
                return (int)Error.Failed;
            reply.Write(record.ToBytes());
            return 0;
        }

        /// <summary>
        /// Blocks of {flag (0 new, 1 update), id, fields}; answers the id of each.
        /// </summary>
        private int UpdateContact(ByteReader request, ByteWriter reply)
        {
            while (!request.IsEnd)
            {
                byte[] block = request.ReadByteArray();
                ByteReader reader = new ByteReader(ref block);
                int flag = reader.ReadInt32(), id = reader.ReadInt32();
                reply.Write(Store(contacts, 0x1000, flag == 0 ? 0 : id, Read(reader, ContactKind), FolderContacts));
            }
            return 0;
        }

        private int GetGroup(ByteReader request, ByteWriter reply)
        {
            ByteWriter all = new ByteWriter();
            foreach (Group group in groups)
            {
                all.Write(0);
                all.Write(group.Id);
                all.Write(group.Name);
                all.Write(group.SortId);
            }
            reply.Write(groups.Count);
            reply.Write(all.Buffer);
            return 1;
        }

        /// <summary>
        /// Records {0, id (-1 new), name, sortId} add or rename a group; {1, oldName, 0, newName, 0} renames
        /// oldName. Answers the id of the first.
        /// </summary>
        private int UpdateGroup(ByteReader request, ByteWriter reply)
        {
            int first = 0;
            while (!request.IsEnd)
            {
                bool rename = request.ReadInt32() == 1;
                string old = rename ? request.ReadString() : null;
                int id = request.ReadInt32();
                string name = request.ReadString();
                int sortId = request.ReadInt32();
                Group group = groups.Find(g => rename ? g.Name == old : g.Id == id) ?? groups.Find(g => g.Name == name);
                if (group == null)
                {
                    group = new Group { Id = ++lastId };
                    groups.Add(group);
                }
                group.Name = name;
                group.SortId = sortId;
                if (first == 0)
                    first = group.Id;
            }
            reply.Write(first);
            return 1;
        }

        private int DeleteGroup(ByteReader request, ByteWriter reply)
        {
            int count = 0;
            while (!request.IsEnd)
            {
                string name = request.ReadString();
                count += groups.RemoveAll(g => g.Name == name);
            }
            reply.Write(count);
            return 1;
        }

        /// <summary>
        /// Pairs {contact id, groups}: sets the groups of each contact; answers how many were there.
        /// </summary>
        private int UpdateContactGroup(ByteReader request, ByteWriter reply)
        {
            int count = 0;
            while (!request.IsEnd)
            {
                int id = request.ReadInt32();
                string names = request.ReadString();
                Record record;
                if (contacts.TryGetValue(id, out record))
                {
                    record[0x1001] = names;
                    Notify(FolderContacts, id, Changed, record.ToBytes());
                    count++;
                }
            }
            reply.Write(count);
            return 0;
        }
        #endregion

        #region Calendar, SMS, calls
        /// <summary>
        /// Blocks of appointment fields (id 0 new, else changed). The phone completes the end or duration from
        /// the other, marks recurring ones and starts their pattern on the start day. A block without a start
        /// is refused (result 1, id 0).
        /// </summary>
        private int AddAppointment(ByteReader request, ByteWriter reply)
        {
            while (!request.IsEnd)
            {
                byte[] block = request.ReadByteArray();
                Record record = Read(new ByteReader(ref block), CalendarKind);
                if (!record.ContainsKey(3))
                {
                    reply.Write(1);
                    reply.Write(0);
                    continue;
                }
                DateTime start = Date(record[3]);
                if (!record.ContainsKey(6))
                    record[6] = Text(start.AddMinutes(record.ContainsKey(5) ? (int)record[5] : 0));
                if (!record.ContainsKey(5))
                    record[5] = (int)(Date(record[6]) - start).TotalMinutes;
                bool recurring = record.ContainsKey(17) && (int)record[17] != -1;
                record[30] = recurring ? -1 : 0;
                if (recurring && !record.ContainsKey(18))
                    record[18] = Text(start.Date);
                reply.Write(0);
                reply.Write(Store(appointments, 0, record.ContainsKey(0) ? (int)record[0] : 0, record, FolderCalendar));
            }
            return 0;
        }

        private static DateTime Date(object text)
        {
            return DateTime.Parse((string)text, CultureInfo.InvariantCulture);
        }

        private static string Text(DateTime date)
        {
            return date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        private int AddSms(ByteReader request, ByteWriter reply)
        {
            return AddAll(messages, 9, FolderSms, SmsKind, request, reply);
        }

        private int AddCalls(ByteReader request, ByteWriter reply)
        {
            return AddAll(calls, 6, 0, CallKind, request, reply);
        }
        #endregion
    }
}
