/*
 * Numeric codes for appointment busy status, sensitivity and task importance; each member's
 * explicit value, not its position, defines it.
 */
namespace M8Device
{
      /// <summary>
      /// Same-named olBusyStatus and olSensitivity also sit in M8Device.PocketOutlook with equal
      /// values, and code inside that namespace binds to those.
      /// </summary>
      public enum olBusyStatus
      {
            Busy = 2,
            Free = 0,
            OutOfOffice = 3,
            Tentative = 1
      }

      public enum olSensitivity
      {
            Normal = 0,
            Personal = 1,
            Private = 2,
            Confidential = 3,
            None = 4
      }

      /// <summary>
      /// POOM task importance.
      /// </summary>
      public enum OlImportance
      {
            olImportanceLow = 0,
            olImportanceNormal = 1,
            olImportanceHigh = 2
      }
}
