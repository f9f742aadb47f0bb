using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text;

namespace M8Device
{
    /// <summary>
    /// A file or folder on the phone.
    /// </summary>
    public class FileItem
    {
        public string FileFullPath = string.Empty;
        public int FileAttributes;
        public DateTime CreationTime, LastAccessTime, LastWriteTime;
        public long FileSize;
        public int OID;
        public string FileName = string.Empty;
        public bool SubFileOrDirectoryExist, SubDirectoryExist, IsFolder;

        public FileItem()
        {
        }

        /// <summary>
        /// Reads a CE_FIND_DATA block: attributes at 0, the three FILETIMEs at 4, 12 and 20, size
        /// high and low at 28 and 32, OID at 36, the UTF-16 name from 40.
        /// </summary>
        public FileItem(byte[] findData, string fullName)
        {
            FileFullPath = fullName;
            FileAttributes = BitConverter.ToInt32(findData, 0);
            CreationTime = DateTime.FromFileTime(BitConverter.ToInt64(findData, 4));
            LastAccessTime = DateTime.FromFileTime(BitConverter.ToInt64(findData, 12));
            LastWriteTime = DateTime.FromFileTime(BitConverter.ToInt64(findData, 20));
            FileSize = ((long)BitConverter.ToUInt32(findData, 28) << 32) | BitConverter.ToUInt32(findData, 32);
            OID = BitConverter.ToInt32(findData, 36);
            FileName = Encoding.Unicode.GetString(findData, 40, Math.Min(520, findData.Length - 40)).Split('\0')[0];
            IsFolder = (FileAttributes & 0x10) == 0x10;
        }
    }

    /// <summary>
    /// Counts and total size (bytes) of the files under a path.
    /// </summary>
    public class FileStructItem
    {
        public string Path = string.Empty;
        public int FilesCount, FoldersCount;
        public long FilesSize;
    }

    /// <summary>
    /// Folders on the phone.
    /// </summary>
    public static class DeviceDirectory
    {
        public static string ContactPhotoFolder
        {
            get { return @"\Documents and Settings\Contact Photo\"; }
        }

        public static bool Exists(string path)
        {
            try
            {
                return (Device.Instance.RAPI.GetDeviceFileAttributes(path.TrimEnd('\\')) & RAPI.RAPIFileAttributes.Directory) != 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool Create(string path)
        {
            try
            {
                Device.Instance.RAPI.CreateDeviceDirectory(path.TrimEnd('\\'));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The folder path with backslashes only, one leading and one trailing.
        /// </summary>
        public static string UnifiedPath(string path)
        {
            string trimmed = path.Replace('/', '\\').Trim('\\');
            return trimmed.Length == 0 ? @"\" : @"\" + trimmed + @"\";
        }

        /// <summary>
        /// The entries of a folder (FileWork list of "folder\*").
        /// </summary>
        public static List<FileItem> GetDirectorysAndFiles(string path)
        {
            StringCollection paths = new StringCollection();
            paths.Add(UnifiedPath(path) + "*");
            return FileHelper.GetFiles(paths);
        }
    }

    public enum DeviceInformationType
    {
        All = DeviceInformation.Type_ALL,
        OS = DeviceInformation.Type_OSInfo,
        Battery = DeviceInformation.Type_BatteyInfo,
        Memory = DeviceInformation.Type_MemoryInfo,
        Screen = DeviceInformation.Type_ScreenInfo,
        System = DeviceInformation.Type_SystemInfo,
        Bluetooth = DeviceInformation.Type_BluetoothInfo,
        Line = DeviceInformation.Type_Line,
        Model = DeviceInformation.Type_ModelInfo,
        Hardware = DeviceInformation.Type_Hardware,
        Owner = DeviceInformation.Type_Owner,
    }

    public enum Direction
    {
        CopyFromPC,
        CopyFromPhone,
    }

    /// <summary>
    /// Answer to the prompt for a copy target that exists.
    /// </summary>
    public enum ExistsEvent
    {
        Coverage,
        CoverageAll,
        Skip,
        Cancel,
    }

    public delegate void CopyHandler(object sender, CopyEventArgs e);
    public delegate void CopyFinishHandler(object sender, CopyFinishEventArgs e);
    public delegate ExistsEvent CopyExistsHandler(object sender, CopyExistsEventArgs e);

    /// <summary>
    /// Shell change codes (SHCNE_*) of a FileChange push.
    /// </summary>
    public enum FileEventID : long
    {
        SHCNE_RENAMEITEM = 0x1,
        SHCNE_CREATE = 0x2,
        SHCNE_DELETE = 0x4,
        SHCNE_MKDIR = 0x8,
        SHCNE_RMDIR = 0x10,
        SHCNE_ATTRIBUTES = 0x800,
        SHCNE_UPDATEDIR = 0x1000,
        SHCNE_UPDATEITEM = 0x2000,
        SHCNE_RENAMEFOLDER = 0x20000,
    }

    public class FileChangeInfo
    {
        public FileEventID EventID;
        public string OldFileName, NewFileName;
        public FileItem OldItem, NewItem;
    }
}
