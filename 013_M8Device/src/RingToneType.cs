/*
 * Tells whether a ringtone is a system (0) or user (1) tone.
 */
namespace M8Device
{
      public enum RingToneType
      {
            System = 0,
            User = 1,
      };
}
