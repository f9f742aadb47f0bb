// Stand-in for the M8 phone (stubs/M8Phone): what it tells of itself (GetInformation, from the machine and the
// folder's disk), its programs (installed from a cab in its folder), its running programs (started by ShellFile),
// its power (Reboot and PowerOFF are counted and drop the link) and its blacklist.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using M8Device;

namespace M8Phone
{
    public partial class Phone
    {
        /// <summary>
        /// The model it reports: it says that it is the stand-in.
        /// </summary>
        public const string Model = "M8Phone stand-in";

        /// <summary>
        /// A started program: its process and (while open) its window.
        /// </summary>
        private class Running
        {
            public int Pid, Hwnd;
            public string Name, Path;
        }

        private readonly List<string[]> programs = new List<string[]>();
        private readonly List<Running> running = new List<Running>();
        private readonly List<string[]> blackNames = new List<string[]>();
        private int lastHandle = 0x100;

        /// <summary>
        /// How often it was asked to reboot and to power off.
        /// </summary>
        public int Reboots { get; private set; }

        public int PowerOffs { get; private set; }

        /// <summary>
        /// The installed programs {appName, installDir, displayName, iconPath, uninstallXml}.
        /// </summary>
        internal List<string[]> Programs
        {
            get { return programs; }
        }

        #region Information
        private int Information(ByteReader request, ByteWriter reply)
        {
            int group = request.ReadInt32();
            List<KeyValuePair<int, Func<object>>> fields = new List<KeyValuePair<int, Func<object>>>();
            Action<int, int, Func<object>> add = (g, id, value) =>
            {
                if (group == 0 || (group & g) != 0)
                    fields.Add(new KeyValuePair<int, Func<object>>(id, value));
            };
            OperatingSystem os = Environment.OSVersion;
            add(1, 0, () => (int)os.Platform);
            add(1, 1, () => os.Version.Major);
            add(1, 2, () => os.Version.Minor);
            add(1, 3, () => os.Version.Build);
            // No battery: on mains, battery flag 128 (none), life unknown.
            add(2, 10, () => 1);
            add(2, 11, () => 128);
            add(2, 12, () => 255);
            add(2, 13, () => -1);
            add(2, 14, () => -1);
            add(2, 15, () => 128);
            add(2, 0x10, () => 255);
            add(2, 0x11, () => -1);
            add(2, 0x12, () => -1);
            System.Diagnostics.Process self = System.Diagnostics.Process.GetCurrentProcess();
            add(4, 0x15, () => Kilo(self.WorkingSet64));
            add(4, 0x16, () => Kilo(self.WorkingSet64 - GC.GetTotalMemory(false)));
            add(4, 0x17, () => Kilo(Drive(root).TotalSize));
            add(4, 0x18, () => Kilo(Drive(root).AvailableFreeSpace));
            string card = Local(@"\Storage Card");
            add(4, 0x19, () => Directory.Exists(card) ? Kilo(Drive(card).TotalSize) : 0);
            add(4, 0x1a, () => Directory.Exists(card) ? Kilo(Drive(card).AvailableFreeSpace) : 0);
            add(4, 0x1b, () => Directory.Exists(card) ? "Storage Card" : string.Empty);
            add(8, 0x1f, () => Metric(() => Screen.PrimaryScreen.Bounds.Width));
            add(8, 0x20, () => Metric(() => Screen.PrimaryScreen.Bounds.Height));
            add(8, 0x22, () => Metric(() => Screen.PrimaryScreen.WorkingArea.Height));
            add(8, 0x24, () => Metric(() => SystemInformation.MenuHeight));
            add(8, 0x26, () => -4);
            add(0x10, 0x29, () => DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
            add(0x10, 0x2a, () => (int)DateTime.Now.DayOfWeek);
            add(0x10, 0x2b, () => Environment.TickCount);
            add(0x20, 0x33, () => 0);
            add(0x40, 0x34, () => 0);
            add(0x80, 0x3d, () => Model);
            add(0x100, 0x47, () => "stubs/M8Phone");
            add(0x100, 0x48, () => os.VersionString);
            add(0x100, 0x49, () => typeof(Phone).Assembly.GetName().Version.ToString());
            add(0x100, 0x4a, () => Environment.MachineName);
            add(0x100, 0x4b, () => string.Empty);
            add(0x200, 0x51, () => Environment.UserName);
            add(0x200, 0x52, () => string.Empty);
            add(0x200, 0x53, () => string.Empty);
            foreach (KeyValuePair<int, Func<object>> field in fields)
            {
                object value = field.Value();
                reply.Write(field.Key);
                if (value is string)
                    reply.Write((string)value);
                else
                    reply.Write((int)value);
            }
            return 0;
        }

        private static int Kilo(long bytes)
        {
            return (int)Math.Min(int.MaxValue, bytes / 1024);
        }

        /// <summary>
        /// The mounted drive that holds the folder.
        /// </summary>
        private static DriveInfo Drive(string folder)
        {
            string full = Path.GetFullPath(folder);
            return DriveInfo.GetDrives().Where(d => full.StartsWith(d.RootDirectory.FullName, StringComparison.Ordinal))
                .OrderBy(d => d.RootDirectory.FullName.Length).Last();
        }

        /// <summary>
        /// A screen metric of the machine it runs on, 0 where there is no display.
        /// </summary>
        private static int Metric(Func<int> metric)
        {
            try
            {
                return metric();
            }
            catch (Exception)
            {
                return 0;
            }
        }
        #endregion

        #region Programs
        private int FindAllInstall(ByteReader request, ByteWriter reply)
        {
            foreach (string[] program in programs)
                foreach (string field in program)
                    reply.Write(field);
            return 0;
        }

        /// <summary>
        /// Installs the cab (a file in its folder) as the program named after it, showing the install dialog's
        /// progress and close.
        /// </summary>
        private int InstallApp(ByteReader request, ByteWriter reply)
        {
            string cab = request.ReadString();
            bool ok = File.Exists(Local(cab)) && cab.EndsWith(".cab", StringComparison.OrdinalIgnoreCase);
            if (ok)
            {
                string name = Path.GetFileNameWithoutExtension(cab.Replace('\\', '/'));
                programs.RemoveAll(p => p[0] == name);
                programs.Add(new string[] { name, @"\Program Files\" + name, name, string.Empty, string.Empty });
                int hwnd = ++lastHandle;
                ByteWriter progress = new ByteWriter();
                progress.Write((int)SocketMessage.MsgID.InstallApp);
                progress.Write(0);
                progress.Write(hwnd);
                foreach (string text in new string[] { name, cab, string.Empty })
                {
                    progress.Write(1);
                    progress.Write(text);
                }
                foreach (int value in new int[] { 0, 0, 100, 100 })
                    progress.Write(value);
                Queue(progress);
                ByteWriter close = new ByteWriter();
                close.Write((int)SocketMessage.MsgID.InstallApp);
                close.Write(3);
                close.Write(hwnd);
                Queue(close);
            }
            reply.Write(ok ? 1 : 0);
            return 0;
        }

        private int UnInstallApp(ByteReader request, ByteWriter reply)
        {
            string name = request.ReadString();
            reply.Write(programs.RemoveAll(p => p[0] == name));
            return 0;
        }
        #endregion

        #region Processes
        /// <summary>
        /// Starts a file of its folder: a process with a window, named after the file.
        /// </summary>
        private int ShellFile(ByteReader request, ByteWriter reply)
        {
            string file = request.ReadString();
            bool ok = File.Exists(Local(file));
            if (ok)
                running.Add(new Running { Pid = ++lastHandle, Hwnd = ++lastHandle, Name = file.Substring(file.LastIndexOf('\\') + 1), Path = file });
            reply.Write(ok ? 1 : 0);
            return 0;
        }

        /// <summary>
        /// The windows {hwnd, pid, name, path} or the processes {pid, name, path}, the front one first.
        /// </summary>
        private int Query(ByteWriter reply, bool windows)
        {
            foreach (Running r in running)
            {
                if (windows)
                    reply.Write(r.Hwnd);
                reply.Write(r.Pid);
                reply.Write(r.Name);
                reply.Write(r.Path);
            }
            return 0;
        }

        /// <summary>
        /// 1 closes a window (and so its program), 2 kills a process, 3 brings a window to the front; answers
        /// 1 when it was there, else 0.
        /// </summary>
        private int ProcessWork(ByteReader request, ByteWriter reply)
        {
            int action = request.ReadInt32(), target = request.ReadInt32();
            Running r = running.Find(x => action == 2 ? x.Pid == target : x.Hwnd == target);
            if (r != null)
            {
                running.Remove(r);
                if (action == 3)
                    running.Insert(0, r);
            }
            reply.Write(r == null ? 0 : 1);
            return 0;
        }
        #endregion

        #region Blacklist
        private int FindAllBlackName(ByteReader request, ByteWriter reply)
        {
            foreach (string[] item in blackNames)
            {
                reply.Write(item[0]);
                reply.Write(item[1]);
            }
            return 0;
        }

        private int AddBlackName(ByteReader request, ByteWriter reply)
        {
            blackNames.Add(new string[] { request.ReadString(), request.ReadString() });
            reply.Write(1);
            return 0;
        }

        private int EditBlackName(ByteReader request, ByteWriter reply)
        {
            int index = request.ReadInt32();
            bool ok = index >= 0 && index < blackNames.Count;
            if (ok)
                blackNames[index] = new string[] { request.ReadString(), request.ReadString() };
            reply.Write(ok ? 1 : 0);
            return 0;
        }

        private int DeleteBlackName(ByteReader request, ByteWriter reply)
        {
            int index = request.ReadInt32();
            bool ok = index >= 0 && index < blackNames.Count;
            if (ok)
                blackNames.RemoveAt(index);
            reply.Write(ok ? 1 : 0);
            return 0;
        }
        #endregion
    }
}
