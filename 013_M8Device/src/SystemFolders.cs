/*
 * Numbers for special folders, listed out of numeric order; each member's value, not its position,
 * is what counts.
 */
namespace M8Device
{
      public enum SystemFolders {
      Document      = 0x0000,
      Personal      = 0x0005,
      Programs      = 0x0002,
      Favorites     = 0x0006,
      StartUp       = 0x0007,
      Recent        = 0x0008,
      Desktop       = 0x0010,
      Fonts         = 0x0014,
      Windows       = 0x0024,
      MyPictures    = 0x0027
    }
}
