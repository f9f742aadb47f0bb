/*
 * Reads status values from the connected device on demand and caches them in a static table keyed
 * by field id. Each public property maps its field id to a group through GetTypeByInfo, asks
 * GetInfoByType to fetch that group with one GetInformation command, and then reads the value from
 * the table. When the reply did not carry the field, a numeric property returns -4095 and a text
 * property returns an empty string. GetAllInfo fills the table from every group at once and sets a
 * flag that stops later misses from going back to the device. ClearAllInfo and RefreshByType empty
 * the table first, so values fetched earlier must be fetched again.
 */
namespace M8Device
{
    using System;
    using System.Collections;

    /// <summary>
    /// All state and members are static, so every caller shares one cache, and creating an instance
    /// gives no separate copy.
    /// </summary>
    public class DeviceInformation
    {
        /// <summary>
        /// Set only after a Type_ALL query. While it is true, GetInt and GetStr treat a field
        /// absent from the cache as not reported instead of querying its group, since the full
        /// reply already had the chance to carry it.
        /// </summary>
        private static bool bIsReadAll = false;
        /// <summary>
        /// Maps field id to value: a boxed int for the numeric ids, a string for the text ids, and
        /// a boxed int for any id GetInfoByType does not recognise. Filled only by GetInfoByType
        /// and emptied only by ClearAllInfo.
        /// </summary>
        private static Hashtable currentFileds = new Hashtable();
        /// <summary>
        /// Field ids as they appear in the phone's reply.
        /// </summary>
        private const int Info_ACLineStatus = 10;
        private const int Info_AvailPhys = 0x16;
        private const int Info_BackLight = 0x26;
        private const int Info_BackupBatteryFlag = 15;
        private const int Info_BackupBatteryFullLifeTime = 0x12;
        private const int Info_BackupBatteryLifePercent = 0x10;
        private const int Info_BackupBatteryLifeTime = 0x11;
        private const int Info_Bluetooth = 0x33;
        private const int Info_BatteryFlag = 11;
        private const int Info_BatteryFullLifeTime = 14;
        private const int Info_BatteryLifePercent = 12;
        private const int Info_BatteryLifeTime = 13;
        private const int Info_CardFreeSize = 0x1a;
        private const int Info_CardName = 0x1b;
        private const int Info_CardSize = 0x19;
        private const int Info_CXScreen = 0x1f;
        private const int Info_CYMenu = 0x24;
        private const int Info_CYScreen = 0x20;
        private const int Info_CYShell = 0x22;
        private const int Info_FreeSize = 0x18;
        private const int Info_Line = 0x34;
        private const int Info_MajorVersion = 1;
        private const int Info_Manufacturer = 0x47;
        private const int Info_MinorVersion = 2;
        private const int Info_Mode = 0x48;
        private const int Info_Model = 0x3d;
        private const int Info_OwnerEMail = 0x53;
        private const int Info_OwnerName = 0x51;
        private const int Info_OwnerTelephone = 0x52;
        private const int Info_Param = 3;
        private const int Info_PlatformId = 0;
        private const int Info_Revision = 0x49;
        private const int Info_Serial = 0x4a;
        private const int Info_StoreSize = 0x17;
        private const int Info_Subscriber = 0x4b;
        private const int Info_SYSTick = 0x2b;
        private const int Info_SYSTime = 0x29;
        private const int Info_SYSWeekday = 0x2a;
        private const int Info_TotalPhys = 0x15;
        /// <summary>
        /// Group codes sent as the single Int32 argument of the GetInformation command. Type_ALL is
        /// 0 and the rest are distinct powers of two from 1 to 0x200; GetTypeByInfo picks one of
        /// them for each field id.
        /// </summary>
        public const int Type_ALL = 0;
        public const int Type_BatteyInfo = 2;
        public const int Type_BluetoothInfo = 0x20;
        public const int Type_Hardware = 0x100;
        public const int Type_Line = 0x40;
        public const int Type_MemoryInfo = 4;
        public const int Type_ModelInfo = 0x80;
        public const int Type_OSInfo = 1;
        public const int Type_Owner = 0x200;
        public const int Type_ScreenInfo = 8;
        public const int Type_SystemInfo = 0x10;
        public const int Value_BackLightOff = -4;

        /// <summary>
        /// Tells whether an int from one of the numeric properties was found. It is false only for
        /// -4095, the value GetInt returns on a miss, so a field whose real value is -4095 also
        /// reads as not found.
        /// </summary>
        public static bool Contains(int iValue)
        {
            if (iValue != IntNone)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Text counterpart of the check above. It is false only for string.Empty, which GetStr
        /// returns on a miss, so a field the device reports as an empty string also reads as not
        /// found.
        /// </summary>
        public static bool Contains(string strValue)
        {
            if (strValue != StrNone)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Empties the cache and clears the read-all flag, so the next property read goes back to
        /// the device for its group.
        /// </summary>
        public static void ClearAllInfo()
        {
            if (currentFileds.Count > 0)
            {
                currentFileds.Clear();
            }
            bIsReadAll = false;
        }

        /// <summary>
        /// Rebuilds the cache from a single Type_ALL query. The flag is set after the query even
        /// when the reply is null or empty, so later misses return the not-found value without
        /// another round trip.
        /// </summary>
        public static void GetAllInfo()
        {
            ClearAllInfo();
            GetInfoByType(Type_ALL);
            bIsReadAll = true;
        }

        /// <summary>
        /// Drops every cached field, not just those in iType, then refetches only that group.
        /// Fields of other groups are fetched again on their next read, because the flag stays
        /// false unless iType is Type_ALL. For example, RefreshByType(Type_BatteyInfo) leaves only
        /// what the battery reply carried in the cache.
        /// </summary>
        public static void RefreshByType(int iType)
        {
            ClearAllInfo();
            GetInfoByType(iType);
            if (iType == Type_ALL)
            {
                bIsReadAll = true;
            }
        }

        /// <summary>
        /// Cached read used by every numeric property; it never forces a new query while the value
        /// is already cached.
        /// </summary>
        private static int GetInt(int iInfo)
        {
            return GetInt(iInfo, false);
        }

        /// <summary>
        /// With bComUpdate true, it always queries the field's group first, so the result reflects
        /// the device at that moment. Otherwise it answers from the cache, and on a miss it queries
        /// the group only while bIsReadAll is false. Example: CardSize on an empty cache maps 0x19
        /// to Type_MemoryInfo (4), sends 4, stores the reply's pairs, and returns the 0x19 entry,
        /// or -4095 if the reply lacked it.
        /// </summary>
        private static int GetInt(int iInfo, bool bComUpdate)
        {
            if (bComUpdate)
            {
                GetInfoByType(GetTypeByInfo(iInfo));
                if (currentFileds.Contains(iInfo))
                {
                    // The cast relies on the entry being a boxed int, which is how GetInfoByType
                    // stores every id it reads with ReadInt32.
                    return (int) currentFileds[iInfo];
                }
            }
            else
            {
                if (currentFileds.Contains(iInfo))
                {
                    return (int) currentFileds[iInfo];
                }
                if (!bIsReadAll)
                {
                    GetInfoByType(GetTypeByInfo(iInfo));
                    if (currentFileds.Contains(iInfo))
                    {
                        return (int) currentFileds[iInfo];
                    }
                }
            }
            // Reached when the field is still absent after any query made above; Contains(int)
            // recognises this value.
            return IntNone;
        }

        /// <summary>
        /// Sends one GetInformation command whose payload is the group code written as an Int32. It
        /// then parses the reply as back-to-back key/value pairs until the reader is exhausted.
        /// Each pair inserts or overwrites its cache entry, so entries from earlier queries survive
        /// unless the reply repeats their key. A null or empty reply leaves the cache unchanged.
        /// </summary>
        private static void GetInfoByType(int type)
        {
            ByteWriter writer = new ByteWriter();
            writer.Write(type);
            byte[] buffer = Device.Instance.Command.Invoke(Function.GetInformation, writer.Buffer);
            if ((buffer != null) && (buffer.Length > 0))
            {
                ByteReader reader = new ByteReader(ref buffer);
                while (!reader.IsEnd)
                {
                    // Each pair begins with the Int32 field id, and the id decides how the value
                    // after it is read, so reading a value the wrong way would shift every later
                    // pair.
                    int key = reader.ReadInt32();
                    switch (key)
                    {
                        case Info_PlatformId:
                        case Info_MajorVersion:
                        case Info_MinorVersion:
                        case Info_Param:
                        case Info_ACLineStatus:
                        case Info_BatteryFlag:
                        case Info_BatteryLifePercent:
                        case Info_BatteryLifeTime:
                        case Info_BatteryFullLifeTime:
                        case Info_BackupBatteryFlag:
                        case Info_BackupBatteryLifePercent:
                        case Info_BackupBatteryLifeTime:
                        case Info_BackupBatteryFullLifeTime:
                        case Info_TotalPhys:
                        case Info_AvailPhys:
                        case Info_StoreSize:
                        case Info_FreeSize:
                        case Info_CardSize:
                        case Info_CardFreeSize:
                        case Info_CXScreen:
                        case Info_CYScreen:
                        case Info_CYShell:
                        case Info_CYMenu:
                        case Info_BackLight:
                        case Info_SYSWeekday:
                        case Info_SYSTick:
                        case Info_Bluetooth:
                        case Info_Line:
                        {
                            // Numeric field: the value is one Int32. The continue skips the
                            // fallback read after the switch, which would otherwise consume the
                            // next pair's key as a value.
                            int intValue = reader.ReadInt32();
                            if (!currentFileds.Contains(key))
                            {
                                currentFileds.Add(key, intValue);
                                continue;
                            }
                            currentFileds[key] = intValue;
                            continue;
                        }
                        case Info_CardName:
                        case Info_SYSTime:
                        case Info_Model:
                        case Info_Manufacturer:
                        case Info_Mode:
                        case Info_Revision:
                        case Info_Serial:
                        case Info_Subscriber:
                        case Info_OwnerName:
                        case Info_OwnerTelephone:
                        case Info_OwnerEMail:
                        {
                            // Text field: the value is read with ReadString and stored as a
                            // string, so only GetStr may read these ids.
                            string strValue = reader.ReadString();
                            if (!currentFileds.Contains(key))
                            {
                                currentFileds.Add(key, strValue);
                                continue;
                            }
                            currentFileds[key] = strValue;
                            continue;
                        }
                    }
                    // Reached only for ids that match no case above. The value is read as one
                    // Int32 and cached under its id, so parsing stays aligned only while such
                    // fields carry a single Int32 value.
                    int value = reader.ReadInt32();
                    if (!currentFileds.Contains(key))
                    {
                        currentFileds.Add(key, value);
                    }
                    else
                    {
                        currentFileds[key] = value;
                    }
                }
            }
        }

        /// <summary>
        /// Cached read used by every text property; it never forces a new query while the value is
        /// already cached.
        /// </summary>
        private static string GetStr(int iInfo)
        {
            return GetStr(iInfo, false);
        }

        /// <summary>
        /// Follows the same lookup order as GetInt(int, bool), but casts the entry to string and
        /// returns string.Empty on a miss. Example: Serial (0x4a) on an empty cache maps to
        /// Type_Hardware (0x100). If that reply also carried Manufacturer (0x47), a later
        /// Manufacturer read is answered from the cache without a query.
        /// </summary>
        private static string GetStr(int iInfo, bool bComUpdate)
        {
            if (bComUpdate)
            {
                GetInfoByType(GetTypeByInfo(iInfo));
                if (currentFileds.Contains(iInfo))
                {
                    return (string) currentFileds[iInfo];
                }
            }
            else
            {
                if (currentFileds.Contains(iInfo))
                {
                    return (string) currentFileds[iInfo];
                }
                if (!bIsReadAll)
                {
                    GetInfoByType(GetTypeByInfo(iInfo));
                    if (currentFileds.Contains(iInfo))
                    {
                        return (string) currentFileds[iInfo];
                    }
                }
            }
            return StrNone;
        }

        /// <summary>
        /// Maps a field id to the group code whose query returns it, so GetInt and GetStr fetch
        /// only one group on a miss. Ids with no case fall back to Type_ALL, so reading one of them
        /// queries every group.
        /// </summary>
        private static int GetTypeByInfo(int iInfo)
        {
            switch (iInfo)
            {
                case Info_PlatformId:
                case Info_MajorVersion:
                case Info_MinorVersion:
                case Info_Param:
                    return Type_OSInfo;

                case Info_ACLineStatus:
                case Info_BatteryFlag:
                case Info_BatteryLifePercent:
                case Info_BatteryLifeTime:
                case Info_BatteryFullLifeTime:
                case Info_BackupBatteryFlag:
                case Info_BackupBatteryLifePercent:
                case Info_BackupBatteryLifeTime:
                case Info_BackupBatteryFullLifeTime:
                    return Type_BatteyInfo;

                case Info_TotalPhys:
                case Info_AvailPhys:
                case Info_StoreSize:
                case Info_FreeSize:
                case Info_CardSize:
                case Info_CardFreeSize:
                // CardName is text yet belongs to the memory group, and SYSTime below is text in
                // the system group. The number/text split in GetInfoByType does not follow these
                // groups.
                case Info_CardName:
                    return Type_MemoryInfo;

                case Info_CXScreen:
                case Info_CYScreen:
                case Info_CYShell:
                case Info_CYMenu:
                case Info_BackLight:
                    return Type_ScreenInfo;

                case Info_SYSTime:
                case Info_SYSWeekday:
                case Info_SYSTick:
                    return Type_SystemInfo;

                case Info_Bluetooth:
                    return Type_BluetoothInfo;

                case Info_Line:
                    return Type_Line;

                // Model has its own group, separate from the other hardware strings, so reading it
                // does not fill Manufacturer, Serial and the rest.
                case Info_Model:
                    return Type_ModelInfo;

                case Info_Manufacturer:
                case Info_Mode:
                case Info_Revision:
                case Info_Serial:
                case Info_Subscriber:
                    return Type_Hardware;

                case Info_OwnerName:
                case Info_OwnerTelephone:
                case Info_OwnerEMail:
                    return Type_Owner;
            }
            return Type_ALL;
        }

        /// <summary>
        /// Value returned for a numeric field the device did not report.
        /// </summary>
        private static int IntNone
        {
            get
            {
                return -4095;
            }
        }

        /// <summary>
        /// Each numeric property below is a cached read through GetInt. The first read of a group
        /// may cost a device round trip, and later reads cost none until the cache is cleared or
        /// refreshed.
        /// </summary>
        public static int BackupBatteryFlag
        {
            get
            {
                return GetInt(Info_BackupBatteryFlag);
            }
        }

        public static int BackupBatteryFullLifeTime
        {
            get
            {
                return GetInt(Info_BackupBatteryFullLifeTime);
            }
        }

        public static int BackupBatteryLifePercent
        {
            get
            {
                return GetInt(Info_BackupBatteryLifePercent);
            }
        }

        public static int BackupBatteryLifeTime
        {
            get
            {
                return GetInt(Info_BackupBatteryLifeTime);
            }
        }

        public static int Bluetooth
        {
            get
            {
                return GetInt(Info_Bluetooth);
            }
        }

        public static int ACLineStatus
        {
            get
            {
                return GetInt(Info_ACLineStatus);
            }
        }

        public static int AvailPhys
        {
            get
            {
                return GetInt(Info_AvailPhys);
            }
        }

        public static int BackLight
        {
            get
            {
                return GetInt(Info_BackLight);
            }
        }

        public static int BatteryFlag
        {
            get
            {
                return GetInt(Info_BatteryFlag);
            }
        }

        public static int BatteryFullLifeTime
        {
            get
            {
                return GetInt(Info_BatteryFullLifeTime);
            }
        }

        public static int BatteryLifePercent
        {
            get
            {
                return GetInt(Info_BatteryLifePercent);
            }
        }

        public static int BatteryLifeTime
        {
            get
            {
                return GetInt(Info_BatteryLifeTime);
            }
        }

        public static int CardFreeSize
        {
            get
            {
                return GetInt(Info_CardFreeSize);
            }
        }

        public static int CardSize
        {
            get
            {
                return GetInt(Info_CardSize);
            }
        }

        public static int CXScreen
        {
            get
            {
                return GetInt(Info_CXScreen);
            }
        }

        public static int CYMenu
        {
            get
            {
                return GetInt(Info_CYMenu);
            }
        }

        public static int CYScreen
        {
            get
            {
                return GetInt(Info_CYScreen);
            }
        }

        public static int CYShell
        {
            get
            {
                return GetInt(Info_CYShell);
            }
        }

        public static int FreeSize
        {
            get
            {
                return GetInt(Info_FreeSize);
            }
        }

        public static int Line
        {
            get
            {
                return GetInt(Info_Line);
            }
        }

        public static int MajorVersion
        {
            get
            {
                return GetInt(Info_MajorVersion);
            }
        }

        public static int MinorVersion
        {
            get
            {
                return GetInt(Info_MinorVersion);
            }
        }

        public static int Param
        {
            get
            {
                return GetInt(Info_Param);
            }
        }

        public static int PlatformId
        {
            get
            {
                return GetInt(Info_PlatformId);
            }
        }

        public static int StoreSize
        {
            get
            {
                return GetInt(Info_StoreSize);
            }
        }

        /// <summary>
        /// This value is cached like the others, so repeated reads return the same number until the
        /// cache is cleared or its group is refetched.
        /// </summary>
        public static int SYSTick
        {
            get
            {
                return GetInt(Info_SYSTick);
            }
        }

        public static int SYSWeekday
        {
            get
            {
                return GetInt(Info_SYSWeekday);
            }
        }

        public static int TotalPhys
        {
            get
            {
                return GetInt(Info_TotalPhys);
            }
        }

        /// <summary>
        /// The text properties go through GetStr and return string.Empty for a field the device did
        /// not report.
        /// </summary>
        public static string CardName
        {
            get
            {
                return GetStr(Info_CardName);
            }
        }

        public static string Manufacturer
        {
            get
            {
                return GetStr(Info_Manufacturer);
            }
        }

        public static string Model
        {
            get
            {
                return GetStr(Info_Model);
            }
        }

        public static string Mode
        {
            get
            {
                return GetStr(Info_Mode);
            }
        }

        public static string OwnerEMail
        {
            get
            {
                return GetStr(Info_OwnerEMail);
            }
        }

        public static string OwnerName
        {
            get
            {
                return GetStr(Info_OwnerName);
            }
        }

        public static string OwnerTelephone
        {
            get
            {
                return GetStr(Info_OwnerTelephone);
            }
        }

        public static string Revision
        {
            get
            {
                return GetStr(Info_Revision);
            }
        }

        public static string Serial
        {
            get
            {
                return GetStr(Info_Serial);
            }
        }

        public static string Subscriber
        {
            get
            {
                return GetStr(Info_Subscriber);
            }
        }

        /// <summary>
        /// Kept as the string the device sends, without being parsed into a date. It is cached like
        /// the other fields, so it does not advance between reads until the cache is cleared or its
        /// group is refetched.
        /// </summary>
        public static string SYSTime
        {
            get
            {
                return GetStr(Info_SYSTime);
            }
        }

        /// <summary>
        /// Value returned for a text field the device did not report; Contains(string) compares
        /// against it.
        /// </summary>
        private static string StrNone
        {
            get
            {
                return string.Empty;
            }
        }
    }
}
