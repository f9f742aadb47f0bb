/*
 * Picks which wallpaper is meant: desktop 0, lock 1, call 2.
 */
namespace M8Device
{
         public enum WallpaperType
        {
              Desktop_Wallpaper = 0,
              Lock_Wallpaper = 1,
              Call_Wallpaper = 2,
        }
}
