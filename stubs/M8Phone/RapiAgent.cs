// Stand-in (stubs/M8Phone): the agent DLL \Windows\M8Agent.dll that CeRapiInvoke calls (rapi.dll stand-in
// stubs/rapi): tasks and the registry, held in the phone's memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using M8Device;

namespace M8Phone
{
    /// <summary>
    /// The agent DLL functions of one phone. A task is kept as the tag/value fields of 013's task stream;
    /// tasks change only through AddTask, EditTask and DeleteTask, which push the change (tasks folder). The
    /// registry shows what the phone is and holds: HKLM\Ident its model, HKLM\Software\Apps a key per
    /// installed program, HKCU\ControlPanel\Owner its owner; nothing on the PC writes it.
    /// </summary>
    internal class RapiAgent
    {
        private const int S_OK = 0, E_FAIL = unchecked((int)0x80004005);
        private const int EndOfTask = 65537;
        /// <summary>Task tags whose value is a str; every other tag carries an i32.</summary>
        private static readonly int[] textTags = { 1, 2, 4, 5, 6, 10, 12, 15, 16, 17, 18, 28 };

        private readonly SortedDictionary<int, SortedDictionary<int, object>> tasks = new SortedDictionary<int, SortedDictionary<int, object>>();
        private int lastTask = 0;
        private readonly Phone phone;
        private Dictionary<uint, RegKey> roots;

        public RapiAgent(Phone phone)
        {
            this.phone = phone;
        }

        public byte[] Invoke(string function, byte[] input, out int status)
        {
            ByteReader reader = new ByteReader(ref input);
            ByteWriter reply = new ByteWriter();
            status = S_OK;
            switch (function)
            {
                case "GetAllTask":
                    WriteTasks(reply, null, null);
                    break;
                case "GetTaskByDay":
                    WriteTasks(reply, Date(reader.ReadString()), Date(reader.ReadString()));
                    break;
                case "AddTask":
                    tasks[++lastTask] = ReadFields(reader);
                    reply.Write(lastTask);
                    Changed(lastTask, Phone.Created);
                    break;
                case "EditTask":
                    int id = reader.ReadInt32();
                    reply.Write(tasks.ContainsKey(id));
                    if (tasks.ContainsKey(id))
                    {
                        tasks[id] = ReadFields(reader);
                        Changed(id, Phone.Changed);
                    }
                    break;
                case "DeleteTask":
                    int deleted = 0;
                    while (!reader.IsEnd)
                    {
                        int gone = reader.ReadInt32();
                        if (tasks.Remove(gone))
                        {
                            deleted++;
                            Changed(gone, Phone.Deleted);
                        }
                    }
                    reply.Write(deleted);
                    break;
                case "FindAllRegs":
                    status = FindAllRegs(reader, reply);
                    break;
                default:
                    status = E_FAIL;
                    break;
            }
            return reply.Buffer;
        }

        #region Tasks
        private static SortedDictionary<int, object> ReadFields(ByteReader reader)
        {
            SortedDictionary<int, object> fields = new SortedDictionary<int, object>();
            while (!reader.IsEnd)
            {
                int tag = reader.ReadInt32();
                object value = Array.IndexOf(textTags, tag) >= 0 ? (object)reader.ReadString() : reader.ReadInt32();
                // The PC sends the recurrence type (14) and the pattern end time (17) but cannot read them back;
                // it reads whether the task recurs (27).
                if (tag == 14)
                    fields[27] = (int)value != -1 ? 1 : 0;
                else if (tag != 0 && tag != 17)
                    fields[tag] = value;
            }
            return fields;
        }

        /// <summary>
        /// All tasks, or those whose days (start date to due date, either alone when only one is set) meet the
        /// days first..last.
        /// </summary>
        private void WriteTasks(ByteWriter reply, DateTime? first, DateTime? last)
        {
            foreach (KeyValuePair<int, SortedDictionary<int, object>> task in tasks)
            {
                if (first.HasValue)
                {
                    DateTime? start = Date(task.Value, 4) ?? Date(task.Value, 5), due = Date(task.Value, 5) ?? start;
                    if (!start.HasValue || start.Value >= last.Value.AddDays(1) || due.Value < first.Value)
                        continue;
                }
                WriteTask(reply, task.Key);
            }
        }

        /// <summary>
        /// One task of the stream: its id, its fields, the end mark.
        /// </summary>
        private void WriteTask(ByteWriter reply, int id)
        {
            reply.Write(0);
            reply.Write(id);
            foreach (KeyValuePair<int, object> field in tasks[id])
            {
                reply.Write(field.Key);
                if (field.Value is string)
                    reply.Write((string)field.Value);
                else
                    reply.Write((int)field.Value);
            }
            reply.Write(EndOfTask);
        }

        /// <summary>
        /// Pushes the change of a task, with the task (as its stream) unless it was deleted.
        /// </summary>
        private void Changed(int id, int change)
        {
            ByteWriter task = new ByteWriter();
            if (change != Phone.Deleted)
                WriteTask(task, id);
            phone.Notify(Phone.FolderTasks, id, change, task.Buffer);
        }

        private static DateTime? Date(SortedDictionary<int, object> fields, int tag)
        {
            object value;
            return fields.TryGetValue(tag, out value) ? Date((string)value) : null;
        }

        private static DateTime? Date(string text)
        {
            DateTime date;
            return DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out date) ? date : (DateTime?)null;
        }
        #endregion

        #region Registry
        private class RegKey
        {
            public readonly SortedDictionary<string, RegKey> Keys = new SortedDictionary<string, RegKey>(StringComparer.OrdinalIgnoreCase);
            public readonly SortedDictionary<string, KeyValuePair<int, byte[]>> Values =
                new SortedDictionary<string, KeyValuePair<int, byte[]>>(StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>Creates the key path under root and sets a REG_SZ (string) or REG_DWORD (int) value.</summary>
        private void Set(uint root, string path, string name, object value)
        {
            RegKey key = roots[root];
            foreach (string part in path.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (!key.Keys.ContainsKey(part))
                    key.Keys[part] = new RegKey();
                key = key.Keys[part];
            }
            if (value is string)
                key.Values[name] = new KeyValuePair<int, byte[]>((int)RegistryValueType.REG_SZ, Encoding.Unicode.GetBytes((string)value + "\0"));
            else if (value is int)
                key.Values[name] = new KeyValuePair<int, byte[]>((int)RegistryValueType.REG_DWORD, BitConverter.GetBytes((int)value));
        }

        /// <summary>FindAllRegs: i32 root, str "\path\", i32 what (1 subkeys, 2 values).</summary>
        private int FindAllRegs(ByteReader reader, ByteWriter reply)
        {
            roots = new Dictionary<uint, RegKey>();
            for (uint root = 0x80000000; root <= 0x80000003; root++)
                roots[root] = new RegKey();
            Set(0x80000002, @"\Ident", "Name", Phone.Model);
            Set(0x80000002, @"\Software\Apps", null, null);
            foreach (string[] program in phone.Programs)
                Set(0x80000002, @"\Software\Apps\" + program[0], "InstlDir", program[1]);
            Set(0x80000001, @"\ControlPanel\Owner", "Name", Environment.UserName);
            RegKey key;
            if (!roots.TryGetValue((uint)reader.ReadInt32(), out key))
                return E_FAIL;
            foreach (string part in reader.ReadString().Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries))
                if (!key.Keys.TryGetValue(part, out key))
                    return E_FAIL;
            int what = reader.ReadInt32();
            if (what == (int)RegistryType.Key)
                foreach (KeyValuePair<string, RegKey> sub in key.Keys)
                {
                    reply.Write(what);
                    reply.Write(sub.Key);
                    reply.Write(sub.Value.Keys.Count > 0);
                }
            if (what == (int)RegistryType.Value)
                foreach (KeyValuePair<string, KeyValuePair<int, byte[]>> value in key.Values)
                {
                    reply.Write(what);
                    reply.Write(value.Key);
                    reply.Write(value.Value.Key);
                    reply.Write(value.Value.Value);
                }
            return S_OK;
        }
        #endregion
    }
}
