using System;
using System.Windows.Forms;

namespace M8Device
{
	/// <summary>
	/// C# structs are laid out sequentially by default, so field order and field sizes define the
	/// layout. The Reserved bytes hold their slots, and no field may be reordered, removed or
	/// resized.
	/// </summary>
	public struct SYSTEM_POWER_STATUS_EX 
	{
            public byte ACLineStatus;

            public byte BatteryFlag;

            /// <summary>
            /// This field is a byte, so its range is 0 to 255.
            /// </summary>
            public byte BatteryLifePercent;
            internal byte Reserved1;
	
            public int BatteryLifeTime;

            public int BatteryFullLifeTime;
            internal byte Reserved2;
            public byte BackupBatteryFlag;
            public byte BackupBatteryLifePercent;
            internal byte Reserved3;
            public int BackupBatteryLifeTime;
            public int BackupBatteryFullLifeTime;
	}

      /// <summary>
      /// These sizes are int, so they can represent only up to 2,147,483,647.
      /// </summary>
      public struct STORE_INFORMATION
      {
            public int dwStoreSize;
            public int dwFreeSize;
      }

      public delegate void TerminatedHandler();

      /// <summary>
      /// The field order is the layout. wReserved sits between the architecture field and
      /// dwPageSize, and removing it would shift every field that follows.
      /// </summary>
      public struct SYSTEM_INFO
      {
            public ProcessorArchitecture wProcessorArchitecture;       //cpu架构
            internal ushort wReserved;
            public int dwPageSize;	// Size of the hardware page
            /// <summary>
            /// The address fields are int, so they hold 32-bit values only.
            /// </summary>
            public int lpMinimumApplicationAddress;	// Starting address of the app address space
            public int lpMaximumApplicationAddress;	// Ending address of the app address space
            public int dwActiveProcessorMask;	// A bit array of the processors present and online
            public int dwNumberOfProcessors;	// Number of processors present and online
            public ProcessorType dwProcessorType;	// Type of processors
            public int dwAllocationGranularity;	// Allocation granularity for virtual memory blocks
            public Int16 wProcessorLevel;	// CPU level
            public Int16 wProcessorRevision;	// Internal CPU revision
      }

      public enum ProcessorArchitecture : ushort
      {
            Intel = 0,
            MIPS = 1,
            SHX = 4,
            ARM = 5,
            Unknown = 0xFFFF
      }

      public enum ProcessorType
      {
            Intel_Pentium = 586,
            ARM720 = 1824,
            ARM820 = 2080,
            ARM920 = 2336,
            StrongARM = 2577
      }
}
