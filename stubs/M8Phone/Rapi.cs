// Stand-in (stubs/M8Phone): the phone side of the rapi.dll stand-in stubs/rapi/rapi.c and of the agent DLL
// \Windows\M8Agent.dll that CeRapiInvoke calls (tasks and registry, held in memory).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using M8Device;

namespace M8Phone
{
    /// <summary>
    /// Answers the Ce* calls that stubs/rapi forwards (codes from FirstCode on) on the phone's folder. The
    /// status of a reply is the call's return value: BOOL, a handle (-1 invalid), the low size dword or the
    /// attributes (-1 on failure), or the HRESULT of CeRapiInvoke. Open files are kept here by handle.
    /// </summary>
    public static class Rapi
    {
        public const int FirstCode = 0x1000;
        private const int CreateFile = FirstCode, ReadFile = 0x1001, WriteFile = 0x1002, GetFileSize = 0x1003,
            SetFileTime = 0x1004, CloseHandle = 0x1005, CopyFile = 0x1006, MoveFile = 0x1007, DeleteFile = 0x1008,
            CreateDirectory = 0x1009, GetFileAttributes = 0x100A, GetShortcutTarget = 0x100B, RapiInvoke = 0x100C;
        private const int E_FAIL = unchecked((int)0x80004005);

        private static readonly Dictionary<int, FileStream> files = new Dictionary<int, FileStream>();
        private static int lastHandle = 0x100;
        private static readonly ConditionalWeakTable<Phone, RapiAgent> agents = new ConditionalWeakTable<Phone, RapiAgent>();

        public static byte[] Handle(Phone phone, int code, byte[] payload, out int status)
        {
            ByteReader reader = new ByteReader(ref payload);
            ByteWriter reply = new ByteWriter();
            try
            {
                switch (code)
                {
                    case CreateFile:
                        status = Open(Local(phone, reader.ReadString()), (uint)reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32());
                        break;
                    case ReadFile:
                        status = 1;
                        return Read(Opened(reader.ReadInt32()), reader.ReadInt32());
                    case WriteFile:
                        FileStream output = Opened(reader.ReadInt32());
                        output.Write(payload, 4, payload.Length - 4);
                        output.Flush();
                        status = 1;
                        break;
                    case GetFileSize:
                        long length = Opened(reader.ReadInt32()).Length;
                        status = (int)length;
                        reply.Write((int)(length >> 32));
                        break;
                    case SetFileTime:
                        string path = Opened(reader.ReadInt32()).Name;
                        long creation = Time(reader), access = Time(reader), write = Time(reader);
                        if (creation != 0)
                            File.SetCreationTimeUtc(path, DateTime.FromFileTimeUtc(creation));
                        if (access != 0)
                            File.SetLastAccessTimeUtc(path, DateTime.FromFileTimeUtc(access));
                        if (write != 0)
                            File.SetLastWriteTimeUtc(path, DateTime.FromFileTimeUtc(write));
                        status = 1;
                        break;
                    case CloseHandle:
                        status = Close(reader.ReadInt32()) ? 1 : 0;
                        break;
                    case CopyFile:
                        File.Copy(Local(phone, reader.ReadString()), Local(phone, reader.ReadString()), reader.ReadInt32() == 0);
                        status = 1;
                        break;
                    case MoveFile:
                        string source = Local(phone, reader.ReadString()), target = Local(phone, reader.ReadString());
                        if (Directory.Exists(source))
                            Directory.Move(source, target);
                        else
                            File.Move(source, target);
                        status = 1;
                        break;
                    case DeleteFile:
                        string file = Local(phone, reader.ReadString());
                        status = File.Exists(file) ? 1 : 0;
                        File.Delete(file);
                        break;
                    case CreateDirectory:
                        string folder = Local(phone, reader.ReadString());
                        status = Attributes(folder) == -1 && Directory.Exists(Path.GetDirectoryName(folder.TrimEnd('/'))) ? 1 : 0;
                        if (status == 1)
                            Directory.CreateDirectory(folder);
                        break;
                    case GetFileAttributes:
                        status = Attributes(Local(phone, reader.ReadString()));
                        break;
                    case GetShortcutTarget:
                        // A CE shortcut is the text "<length>#<target>".
                        string text = File.ReadAllText(Local(phone, reader.ReadString()));
                        status = text.IndexOf('#') > 0 ? 1 : 0;
                        reply.Write(text.Substring(text.IndexOf('#') + 1).Trim());
                        break;
                    case RapiInvoke:
                        string dll = reader.ReadString(), function = reader.ReadString();
                        byte[] input = reader.ReadByte(payload.Length - reader.ReadedPosition);
                        if (!string.Equals(dll, new Agent().AgentDevicePath, StringComparison.OrdinalIgnoreCase))
                        {
                            status = E_FAIL;
                            break;
                        }
                        return agents.GetValue(phone, delegate { return new RapiAgent(phone); }).Invoke(function, input, out status);
                    default:
                        status = 0;
                        break;
                }
            }
            catch (Exception)
            {
                status = code == CreateFile || code == GetFileSize || code == GetFileAttributes ? -1
                    : code == RapiInvoke ? E_FAIL : 0;
                return new byte[0];
            }
            return reply.Buffer;
        }

        private static string Local(Phone phone, string devicePath)
        {
            return DevicePath.ToLocal(phone.Root, devicePath);
        }

        private static long Time(ByteReader reader)
        {
            return BitConverter.ToInt64(reader.ReadByte(8), 0);
        }

        private static int Attributes(string local)
        {
            // Only 0x10 for a directory or 0x80 for a file comes back here. A phone's
            // CeGetFileAttributes also reports flags such as read-only or hidden, so a read-only
            // file still reads back as 0x80.
            return Directory.Exists(local) ? 0x10 : File.Exists(local) ? 0x80 : -1;
        }

        /// <summary>
        /// CreateFile: access GENERIC_READ 0x80000000 / GENERIC_WRITE 0x40000000; disposition 1 CREATE_NEW,
        /// 2 CREATE_ALWAYS, 3 OPEN_EXISTING, 4 OPEN_ALWAYS, 5 TRUNCATE_EXISTING.
        /// </summary>
        private static int Open(string local, uint access, int share, int disposition)
        {
            FileMode[] modes = { FileMode.CreateNew, FileMode.Create, FileMode.Open, FileMode.OpenOrCreate, FileMode.Truncate };
            FileAccess fileAccess = (access & 0x40000000) == 0 ? FileAccess.Read
                : (access & 0x80000000) == 0 ? FileAccess.Write : FileAccess.ReadWrite;
            // The share argument is ignored, and every file opens shared for reading and writing.
            // A phone's CeCreateFile refuses a second open that the first open's share mode
            // excludes.
            FileStream stream = new FileStream(local, modes[disposition - 1], fileAccess, FileShare.ReadWrite);
            lock (files)
            {
                files[++lastHandle] = stream;
                return lastHandle;
            }
        }

        private static FileStream Opened(int handle)
        {
            lock (files)
                return files[handle];
        }

        private static byte[] Read(FileStream stream, int count)
        {
            byte[] data = new byte[count];
            int read = 0, got;
            while (read < count && (got = stream.Read(data, read, count - read)) > 0)
                read += got;
            Array.Resize(ref data, read);
            return data;
        }

        private static bool Close(int handle)
        {
            FileStream stream;
            lock (files)
            {
                if (!files.TryGetValue(handle, out stream))
                    return false;
                files.Remove(handle);
            }
            stream.Dispose();
            return true;
        }
    }
}
