/*
 * Mirrors a registry key on a connected device. It normalises a root and path, sends them to the
 * device agent's "FindAllRegs" call, and parses the reply into sorted lists of subkeys and values
 * keyed by lowercased name. The collection properties fill lazily when empty, while the
 * three-argument constructor fills eagerly and prints any exception to the console.
 */
using System;
using System.Collections.Generic;

namespace M8Device
{
    public class RegistryKey
    {
        System.Collections.Generic.SortedList<string, KeyItem> KeyList = new System.Collections.Generic.SortedList<string, KeyItem>();
        System.Collections.Generic.SortedList<string, ValueItem> ValueList = new System.Collections.Generic.SortedList<string, ValueItem>();
        Registry hKey = Registry.ClassesRoot;
        string sName = "\\";
        public RegistryKey(Registry key, string path)
        {
            hKey = key;
            // Normalises to exactly one leading and one trailing backslash, e.g.
            // "\\Software\\Foo\\" trims to "Software\\Foo" and becomes "\\Software\\Foo\\".
            this.sName = "\\" + path.TrimStart(new char[] { '\\' }).TrimEnd(new char[] { '\\' }) + "\\";
        }
        public RegistryKey(Registry key, string path, RegistryType ReadType)
        {
            hKey = key;
            this.sName = "\\" + path.TrimStart(new char[] { '\\' }).TrimEnd(new char[] { '\\' }) + "\\";
            try
            {
                EnumRegs(ReadType);
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e.ToString());
            }
        }

        public System.Collections.Generic.SortedList<string, KeyItem> KeyCollection
        {
            get
            {
                if (KeyList == null)
                {
                    KeyList = new System.Collections.Generic.SortedList<string, KeyItem>();
                }
                // An empty list triggers a device round trip on every access, so a key with no
                // subkeys is re-queried each time it is read.
                if (KeyList.Count == 0)
                {
                    EnumRegs(RegistryType.Key);
                }
                return KeyList;
            }
        }
        public System.Collections.Generic.SortedList<string, ValueItem> ValueCollection
        {
            get
            {
                if (ValueList == null)
                {
                    ValueList = new System.Collections.Generic.SortedList<string, ValueItem>();
                }
                if (ValueList.Count == 0)
                {
                    EnumRegs(RegistryType.Value);
                }
                return ValueList;
            }
        }
        public KeyItem GetSubKey(string keyname)
        {
            // Entries are stored under lowercased names, so lookups lowercase too, making matching
            // case-insensitive.
            if (KeyCollection.ContainsKey(keyname.ToLower()))
            {
                return KeyCollection[keyname.ToLower()];
            }
            return null;
        }
        public ValueItem GetSubValue(string valuename)
        {
            if (ValueCollection.ContainsKey(valuename.ToLower()))
            {
                return ValueCollection[valuename.ToLower()];
            }
            return null;
        }

        bool EnumRegs(RegistryType ReadType)
        {
            // Both lists are cleared whatever ReadType asks for, so items of the other kind loaded
            // earlier are dropped unless the reply includes them again.
            if (KeyList != null && KeyList.Count > 0) KeyList.Clear();
            if (ValueList != null && ValueList.Count > 0) ValueList.Clear();

            string path = sName.TrimEnd(new char[] { '\\' }) + "\\";
            path = "\\" + path.TrimStart(new char[] { '\\' });

            // Request layout: root as int, path string, then read type as int.
            ByteWriter writer = new ByteWriter();
            writer.Write((int)hKey);
            writer.Write(path);
            writer.Write((int)ReadType);
            byte[] ret;

            Device.Instance.RAPI.Invoke(Device.Instance.Agent.AgentDevicePath, "FindAllRegs", writer.Buffer, out ret);

            if (ret != null && ret.Length > 0)
            {
                ByteReader reader = new ByteReader(ref ret);
                while (!reader.IsEnd)
                {
                    // Each reply record starts with an int tag that selects which fields follow.
                    switch ((RegistryType)reader.ReadInt32())
                    {
                        case RegistryType.Key:
                            KeyItem item = new KeyItem();
                            item.Key = hKey;
                            item.KeyName = reader.ReadString();
                            // Any nonzero int is read as true.
                            item.IsSubKey = reader.ReadInt32() == 0 ? false : true;
                            // Key items get their own name appended to the parent path, whereas
                            // value items keep the parent path as FullPath.
                            item.FullPath = path + item.KeyName + "\\";
                            // SortedList.Add throws on a duplicate key, so two names differing
                            // only in case raise an exception; the constructor catches and prints
                            // it, but the collection getters let it propagate.
                            KeyList.Add(item.KeyName.ToLower(), item);

                            break;
                        case RegistryType.Value:
                            ValueItem itemValue = new ValueItem();
                            itemValue.Key = hKey;
                            itemValue.FullPath = path;
                            itemValue.ValueName = reader.ReadString();
                            itemValue.ValueType = (RegistryValueType)reader.ReadInt32();
                            itemValue.ValueData = reader.ReadByteArray();
                            itemValue.FullPath = path;
                            ValueList.Add(itemValue.ValueName.ToLower(), itemValue);

                            break;
                    }
                }
                // True means the reply was non-empty; a null or empty reply yields false and
                // leaves both lists empty.
                return true;
            }
            return false;
        }
    }
}
