/*
 * Describes registry work: operation codes, the predefined root keys, value types, and plain
 * holders for a key or a value found under a root.
 */
namespace M8Device  
{
      /// <summary>
      /// Value operations mirror key operations plus ten, e.g. CreateKey 1 becomes CreateValue 11
      /// and RenameKey 6 becomes RenameValue 16.
      /// </summary>
      public enum RegistryWork
      {
            CreateKey = 1,
            EditKey = 2,
            MoveKey = 3,
            DeleteKey = 4,
            ExistsKey = 5,
            RenameKey = 6,
CreateValue=11,
EditValue=12,
MoveValue=13,
DeleteValue=14 ,
ExistsValue=15,
RenameValue=16
};

      /// <summary>
      /// Backed by uint because 0x80000000 and above exceed int; these are the Win32 predefined
      /// root key handles.
      /// </summary>
      public enum Registry : uint
      {
            ClassesRoot = 0x80000000,
            CurrentUser = 0x80000001,
            LocalMachine = 0x80000002,
            Users = 0x80000003
      }

      /// <summary>
      /// What FindAllRegs lists: the subkeys or the values of a key.
      /// </summary>
      public enum RegistryType
      {
            Key = 1,
            Value = 2
      }

      /// <summary>
      /// REG_* value types.
      /// </summary>
      public enum RegistryValueType
      {
            /// <summary>
            /// Numbers match the Win32 REG_* type codes.
            /// </summary>
            REG_NONE = 0,
            REG_SZ = 1,
            REG_EXPAND_SZ = 2,
            REG_BINARY = 3,
            REG_DWORD = 4,
            REG_MULTI_SZ = 7
      }

      public class KeyItem
      {
            public Registry Key;
            public string KeyName;
            public bool IsSubKey;
            public string FullPath;
      }

      /// <summary>
      /// ValueData holds raw bytes, read according to ValueType.
      /// </summary>
      public class ValueItem
      {
            public Registry Key;
            public string FullPath, ValueName;
            public RegistryValueType ValueType;
            public byte[] ValueData;
      }
}
