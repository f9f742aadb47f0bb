// Stand-in for the M8 phone (stubs/M8Phone): its files. The phone's file system is the folder Root; FileWork
// lists, counts and deletes in it, FileNotify watches it and pushes FileChange, GetPhotoThumbnail scales its
// pictures, GetAgentVersion reads a file's version resource.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using M8Device;

namespace M8Phone
{
    public partial class Phone
    {
        /// <summary>
        /// Longest side of a thumbnail, in pixels.
        /// </summary>
        private const int ThumbSize = 96;

        private readonly List<FileSystemWatcher> watchers = new List<FileSystemWatcher>();

        private string Local(string devicePath)
        {
            return DevicePath.ToLocal(root, devicePath);
        }

        private int AgentVersion(ByteReader request, ByteWriter reply)
        {
            string file = Local(request.ReadString());
            reply.Write(File.Exists(file) ? FileVersionInfo.GetVersionInfo(file).FileVersion : string.Empty);
            return 0;
        }

        /// <summary>
        /// Op 1 deletes (answers the paths that failed), op 2 counts files, folders and bytes under each path,
        /// op 3 lists: a path ending in a wildcard gives the matching entries of its folder, another the entry.
        /// </summary>
        private int FileWork(ByteReader request, ByteWriter reply)
        {
            int op = request.ReadInt32();
            while (!request.IsEnd)
            {
                string path = request.ReadString();
                string local = Local(path);
                if (op == 1)
                {
                    try
                    {
                        if (Directory.Exists(local))
                            Directory.Delete(local, true);
                        else if (File.Exists(local))
                            File.Delete(local);
                        else
                            reply.Write(path);
                    }
                    catch (Exception)
                    {
                        reply.Write(path);
                    }
                }
                else if (op == 2)
                {
                    long[] sums = new long[3];
                    Tally(local, sums);
                    reply.Write((int)sums[0]);
                    reply.Write((int)sums[1]);
                    reply.Write((int)sums[2]);
                    reply.Write((int)(sums[2] >> 32));
                }
                else if (op == 3)
                {
                    int cut = path.LastIndexOf('\\');
                    string last = path.Substring(cut + 1);
                    if (last.IndexOfAny(new char[] { '*', '?' }) >= 0)
                    {
                        string folder = Local(path.Substring(0, cut + 1));
                        if (Directory.Exists(folder))
                            foreach (string entry in Directory.GetFileSystemEntries(folder, last))
                                Describe(entry, reply);
                    }
                    else if (File.Exists(local) || Directory.Exists(local))
                        Describe(local, reply);
                }
            }
            return 0;
        }

        /// <summary>
        /// Adds the files (sums[0]), folders (sums[1]) and bytes (sums[2]) at and under local.
        /// </summary>
        private static void Tally(string local, long[] sums)
        {
            if (File.Exists(local))
            {
                sums[0]++;
                sums[2] += new FileInfo(local).Length;
            }
            else if (Directory.Exists(local))
            {
                foreach (string entry in Directory.GetFileSystemEntries(local))
                {
                    if (Directory.Exists(entry))
                        sums[1]++;
                    Tally(entry, sums);
                }
            }
        }

        private FileSystemInfo Entry(string local, out string device)
        {
            device = DevicePath.ToDevice(root, local).TrimEnd('\\');
            return Directory.Exists(local) ? (FileSystemInfo)new DirectoryInfo(local) : new FileInfo(local);
        }

        /// <summary>
        /// One record of the FileWork list.
        /// </summary>
        private void Describe(string local, ByteWriter reply)
        {
            string device;
            FileSystemInfo info = Entry(local, out device);
            FileInfo file = info as FileInfo;
            reply.Write(device);
            reply.Write(file == null ? 0x10 : 0x80);
            reply.Write(info.CreationTime);
            reply.Write(info.LastAccessTime);
            reply.Write(info.LastWriteTime);
            reply.Write(file == null ? 0 : (int)file.Length);
            reply.Write(device.ToLowerInvariant().GetHashCode());
            reply.Write(info.Name);
            reply.Write(file == null && Directory.GetFileSystemEntries(local).Length > 0);
            reply.Write(file == null && Directory.GetDirectories(local).Length > 0);
        }

        /// <summary>
        /// The CE_FIND_DATA of an entry, or an empty block when it is gone.
        /// </summary>
        private byte[] FindData(string local)
        {
            if (!File.Exists(local) && !Directory.Exists(local))
                return new byte[0];
            string device;
            FileSystemInfo info = Entry(local, out device);
            FileInfo file = info as FileInfo;
            long size = file == null ? 0 : file.Length;
            byte[] data = new byte[40 + 520];
            BitConverter.GetBytes(file == null ? 0x10 : 0x80).CopyTo(data, 0);
            BitConverter.GetBytes(info.CreationTimeUtc.ToFileTimeUtc()).CopyTo(data, 4);
            BitConverter.GetBytes(info.LastAccessTimeUtc.ToFileTimeUtc()).CopyTo(data, 12);
            BitConverter.GetBytes(info.LastWriteTimeUtc.ToFileTimeUtc()).CopyTo(data, 20);
            BitConverter.GetBytes((uint)(size >> 32)).CopyTo(data, 28);
            BitConverter.GetBytes((uint)size).CopyTo(data, 32);
            BitConverter.GetBytes(device.ToLowerInvariant().GetHashCode()).CopyTo(data, 36);
            byte[] name = Encoding.Unicode.GetBytes(info.Name);
            Buffer.BlockCopy(name, 0, data, 40, Math.Min(name.Length, 518));
            return data;
        }

        /// <summary>
        /// +1 starts a watch on a folder ("" the whole phone), -1 ends the latest one.
        /// </summary>
        private int FileNotify(ByteReader request, ByteWriter reply)
        {
            int add = request.ReadInt32();
            string local = Local(request.ReadString());
            bool recursive = request.ReadInt32() != 0;
            if (add < 0)
            {
                if (watchers.Count > 0)
                {
                    watchers[watchers.Count - 1].Dispose();
                    watchers.RemoveAt(watchers.Count - 1);
                }
                return 0;
            }
            if (!Directory.Exists(local))
                return (int)Error.Failed;
            FileSystemWatcher watcher = new FileSystemWatcher(local);
            watcher.IncludeSubdirectories = recursive;
            watcher.Created += (s, e) => FileChange(Directory.Exists(e.FullPath) ? 0x8 : 0x2, null, e.FullPath);
            watcher.Deleted += (s, e) => FileChange(0x4, e.FullPath, null);
            watcher.Changed += (s, e) => FileChange(Directory.Exists(e.FullPath) ? 0x1000 : 0x2000, null, e.FullPath);
            watcher.Renamed += (s, e) => FileChange(Directory.Exists(e.FullPath) ? 0x20000 : 0x1, e.OldFullPath, e.FullPath);
            watcher.EnableRaisingEvents = true;
            watchers.Add(watcher);
            return 0;
        }

        private void StopWatching()
        {
            foreach (FileSystemWatcher watcher in watchers)
                watcher.Dispose();
            watchers.Clear();
        }

        /// <summary>
        /// Pushes FileChange: the SHCNE code, then the old and the new side (device path and find data).
        /// </summary>
        private void FileChange(int code, string oldLocal, string newLocal)
        {
            ByteWriter push = new ByteWriter();
            push.Write((int)SocketMessage.MsgID.FileChange);
            push.Write(code);
            try
            {
                foreach (string local in new string[] { oldLocal, newLocal })
                {
                    push.Write(local == null ? string.Empty : DevicePath.ToDevice(root, local));
                    push.Write(local == null ? new byte[0] : FindData(local));
                }
            }
            catch (Exception)
            {
                // Gone again while it was read: nothing to tell.
                return;
            }
            Push(push.Buffer);
        }

        /// <summary>
        /// A block per path: the path, the photo's and the thumbnail's size, tile, dpi and flags, and the
        /// thumbnail as a PNG file; an empty block for a path that is no picture.
        /// </summary>
        private int Thumbnails(ByteReader request, ByteWriter reply)
        {
            while (!request.IsEnd)
            {
                string path = request.ReadString();
                ByteWriter item = new ByteWriter();
                try
                {
                    using (Image photo = Image.FromFile(Local(path)))
                    {
                        float scale = Math.Min(1f, ThumbSize / (float)Math.Max(photo.Width, photo.Height));
                        using (Bitmap thumb = new Bitmap(photo, Math.Max(1, (int)(photo.Width * scale)), Math.Max(1, (int)(photo.Height * scale))))
                        using (MemoryStream data = new MemoryStream())
                        {
                            thumb.Save(data, ImageFormat.Png);
                            item.Write(path);
                            foreach (Image image in new Image[] { photo, thumb })
                            {
                                item.Write(image.Width);
                                item.Write(image.Height);
                                item.Write(image.Width);
                                item.Write(image.Height);
                                item.Write((int)image.HorizontalResolution);
                                item.Write((int)image.VerticalResolution);
                                item.Write(image.Flags);
                            }
                            item.Write(data.ToArray());
                        }
                    }
                }
                catch (Exception)
                {
                    item = new ByteWriter();
                }
                reply.Write(item.Buffer);
            }
            return 0;
        }
    }
}
