/*
 * Codes a call's direction and whether it was accepted or missed; -1 means unknown.
 */
using System.Drawing.Imaging;

namespace M8Device.Phone
{
      public enum CallType
      {
            Unknown = -1,

            IN_MISSED = 0,

            OUT_ACCEPT = 1,

            IN_ACCEPT = 2, 

            OUT_MISSED = 3

      }

}
