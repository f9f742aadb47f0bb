using System;
using System.Collections.Generic;

namespace M8Device
{
    /// <summary>
    /// The phone's folder tree as the file manager walks it: the root, the entries and sub-folders
    /// of a folder, and new folders. Paths are device paths such as "\Disk\Photo\".
    /// </summary>
    public class DeviceFolder
    {
        /// <summary>
        /// The root of the phone's file system.
        /// </summary>
        public const string Root = @"\";

        /// <summary>
        /// The folder exists on the phone; the root always does.
        /// </summary>
        public bool Exists(string path)
        {
            path = DeviceDirectory.UnifiedPath(path);
            return path == Root || DeviceDirectory.Exists(path);
        }

        /// <summary>
        /// The entries of the folder: its folders first, then its files, each by name.
        /// </summary>
        public List<FileItem> GetItems(string path)
        {
            List<FileItem> items = DeviceDirectory.GetDirectorysAndFiles(path);
            items.Sort(delegate (FileItem a, FileItem b)
            {
                return a.IsFolder != b.IsFolder ? (a.IsFolder ? -1 : 1)
                    : string.Compare(a.FileName, b.FileName, StringComparison.CurrentCultureIgnoreCase);
            });
            return items;
        }

        /// <summary>
        /// The sub-folders of the folder, by name.
        /// </summary>
        public List<FileItem> GetFolders(string path)
        {
            return GetItems(path).FindAll(delegate (FileItem item) { return item.IsFolder; });
        }

        /// <summary>
        /// The parent folder of a path; the root is its own parent.
        /// </summary>
        public static string GetParent(string path)
        {
            path = DeviceDirectory.UnifiedPath(path).TrimEnd('\\');
            return path.Length == 0 ? Root : DeviceDirectory.UnifiedPath(path.Substring(0, path.LastIndexOf('\\') + 1));
        }

        /// <summary>
        /// Creates a new folder named name in parent, adding " (2)", " (3)"... when the name is
        /// taken, and returns its path, or null when the phone refused.
        /// </summary>
        public string CreateNew(string parent, string name)
        {
            parent = DeviceDirectory.UnifiedPath(parent);
            string path = parent + name;
            for (int i = 2; DeviceDirectory.Exists(path) || FileDevice.Exists(path); i++)
                path = parent + name + " (" + i + ")";
            return DeviceDirectory.Create(path) ? DeviceDirectory.UnifiedPath(path) : null;
        }
    }
}
