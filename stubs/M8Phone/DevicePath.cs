// Part of the stand-in phone (stubs/M8Phone): maps device paths onto its folder.
using System.IO;

namespace M8Phone
{
    /// <summary>
    /// The stand-in's file system is the folder deviceRoot: device path \Disk\a.txt is deviceRoot/Disk/a.txt.
    /// </summary>
    public static class DevicePath
    {
        public static string ToLocal(string deviceRoot, string devicePath)
        {
            string relative = (devicePath ?? string.Empty).Replace('\\', '/').TrimStart('/');
            return relative.Length == 0 ? deviceRoot : Path.Combine(deviceRoot, relative);
        }

        public static string ToDevice(string deviceRoot, string localPath)
        {
            string relative = Path.GetFullPath(localPath).Substring(Path.GetFullPath(deviceRoot).TrimEnd('/').Length);
            return "\\" + relative.Replace('/', '\\').TrimStart('\\');
        }
    }
}
