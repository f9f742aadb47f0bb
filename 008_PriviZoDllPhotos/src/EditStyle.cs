/*
 * Names four styles with fixed values zero to three, so Wallpaper is the default.
 */
namespace PriviZo.Dll.Photos
{
    public enum EditStyle
    {
        Wallpaper = 0,
        Community = 1,
        Album     = 2, 
        Contact   = 3
    }
}
