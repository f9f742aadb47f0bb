using System;
using System.Runtime.InteropServices;
using System.Text;

namespace M8Device
{
    /// <summary>
    /// Windows CE Remote API (rapi.dll). The static members are the Ce* calls; the instance
    /// members wrap them for one session, opened with CeRapiInit on first use.
    /// </summary>
    public class RAPI
    {
        [Flags]
        public enum RAPIFileAttributes : uint
        {
            ReadOnly = 0x1,
            Hidden = 0x2,
            System = 0x4,
            Directory = 0x10,
            Archive = 0x20,
            Normal = 0x80,
            Temporary = 0x100,
        }

        /// <summary>
        /// 0x80004005 is above int.MaxValue, so unchecked turns it into the negative HRESULT that
        /// Invoke returns when anything throws, including a failed connect.
        /// </summary>
        private const int E_FAIL = unchecked((int)0x80004005);
        private static readonly RAPI instance = new RAPI();
        private bool connected = false;
        private string endpoint = null;

        /// <summary>
        /// Passed as the share mode of CeCreateFile, so others can still read the phone file while
        /// its size is taken.
        /// </summary>
        public readonly int FILE_SHARE_READ = 1;

        public static RAPI Instance
        {
            get { return instance; }
        }

        #region rapi.dll
        [DllImport("rapi.dll", CharSet = CharSet.Unicode)]
        public static extern int CeRapiInit();

        [DllImport("rapi.dll", CharSet = CharSet.Unicode)]
        public static extern int CeRapiUninit();

        [DllImport("rapi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr CeCreateFile(string lpFileName, uint dwDesiredAccess, int dwShareMode,
            int lpSecurityAttributes, int dwCreationDisposition, int dwFlagsAndAttributes, int hTemplateFile);

        [DllImport("rapi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int CeReadFile(IntPtr hFile, byte[] lpBuffer, int nNumberOfbytesToRead,
            ref int lpNumberOfbytesRead, int lpOverlapped);

        [DllImport("rapi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int CeWriteFile(IntPtr hFile, byte[] lpBuffer, int nNumberOfbytesToWrite,
            ref int lpNumberOfbytesWritten, int lpOverlapped);

        [DllImport("rapi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint CeGetFileSize(IntPtr hFile, ref uint lpFileSizeHigh);

        [DllImport("rapi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int CeSetFileTime(IntPtr hFile, ref long lpCreationTime, ref long lpLastAccessTime,
            ref long lpLastWriteTime);

        [DllImport("rapi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int CeCloseHandle(IntPtr hObject);

        [DllImport("rapi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int CeCopyFile(string lpExistingFileName, string lpNewFileName, int bFailIfExists);

        [DllImport("rapi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int CeMoveFile(string lpExistingFileName, string lpNewFileName);

        [DllImport("rapi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int CeDeleteFile(string lpFileName);

        [DllImport("rapi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int CeCreateDirectory(string lpPathName, int lpSecurityAttributes);

        [DllImport("rapi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint CeGetFileAttributes(string lpFileName);

        [DllImport("rapi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int CeSHGetShortcutTarget(string lpszShortcut, StringBuilder lpszTarget, int cbMax);

        [DllImport("rapi.dll", CharSet = CharSet.Unicode)]
        public static extern int CeRapiInvoke(string pDllPath, string pFunctionName, uint cbInput, IntPtr pInput,
            out uint pcbOutput, out IntPtr ppOutput, IntPtr ppIStream, uint dwReserved);
        #endregion

        /// <summary>
        /// Opens the RAPI session if it is not open; throws RAPIException when there is no device.
        /// </summary>
        public void CheckConnection()
        {
            // The session goes to the phone at the agent socket's endpoint (the rapi.dll stand-in reads it
            // from M8DEVICE_ENDPOINT); when that endpoint changes, a new session is opened.
            if (connected && endpoint != SocketAgent.Instance.Endpoint)
                Disconnect();
            if (!connected)
            {
                try
                {
                    // The endpoint is stored even when the init fails. The comparison above acts
                    // only on an open session.
                    endpoint = SocketAgent.Instance.Endpoint;
                    Environment.SetEnvironmentVariable("M8DEVICE_ENDPOINT", endpoint);
                    // CeRapiInit gives 0 on success. Any other value, or an exception, leaves
                    // connected false, so the next call tries again.
                    connected = CeRapiInit() == 0;
                }
                catch (Exception)
                {
                }
                if (!connected)
                    throw new RAPIException("Must be connected to device");
            }
        }

        public void Disconnect()
        {
            if (connected)
            {
                // Cleared before CeRapiUninit, so even if that call throws, the next
                // CheckConnection opens a fresh session.
                connected = false;
                CeRapiUninit();
            }
        }

        public bool IsInvalidHandLeValue(IntPtr handle)
        {
            // CeCreateFile gives INVALID_HANDLE_VALUE (-1) on failure, not zero.
            return handle == new IntPtr(-1);
        }

        /// <summary>
        /// Calls a function of a DLL on the phone (CeRapiInvoke); returns its HRESULT, 0 on
        /// success. The input block is freed by RAPI; the output block is freed here.
        /// </summary>
        public int Invoke(string dllPath, string functionName, byte[] input, out byte[] output)
        {
            output = null;
            try
            {
                CheckConnection();
                // Null and empty input both send a zero size and a null pointer, and nothing is
                // allocated.
                int size = input == null ? 0 : input.Length;
                IntPtr pInput = IntPtr.Zero;
                if (size > 0)
                {
                    pInput = Marshal.AllocHGlobal(size);
                    Marshal.Copy(input, 0, pInput, size);
                }
                uint cbOutput;
                IntPtr pOutput;
                // A null ppIStream selects block mode, in which the result comes back as one block
                // in pOutput.
                int hr = CeRapiInvoke(dllPath, functionName, (uint)size, pInput, out cbOutput, out pOutput, IntPtr.Zero, 0);
                // With no output block, output stays null even when hr is 0.
                if (pOutput != IntPtr.Zero)
                {
                    output = new byte[cbOutput];
                    Marshal.Copy(pOutput, output, 0, (int)cbOutput);
                    Marshal.FreeHGlobal(pOutput);
                }
                return hr;
            }
            catch (Exception)
            {
                // Unlike the other members, a missing device here gives E_FAIL rather than a
                // RAPIException.
                return E_FAIL;
            }
        }

        public void CopyFileOnDevice(string existingFileName, string newFileName, bool overwrite)
        {
            CheckConnection();
            // The Ce* file calls give nonzero on success. bFailIfExists is the inverse of
            // overwrite: overwrite true passes 0.
            if (CeCopyFile(existingFileName, newFileName, overwrite ? 0 : 1) == 0)
                throw new RAPIException("Could not copy file");
        }

        public void MoveDeviceFile(string existingFileName, string newFileName)
        {
            CheckConnection();
            if (CeMoveFile(existingFileName, newFileName) == 0)
                throw new RAPIException("Could not move file");
        }

        public void DeleteDeviceFile(string fileName)
        {
            CheckConnection();
            if (CeDeleteFile(fileName) == 0)
                throw new RAPIException("Could not delete file");
        }

        public void CreateDeviceDirectory(string pathName)
        {
            CheckConnection();
            if (CeCreateDirectory(pathName, 0) == 0)
                throw new RAPIException("Could not create directory");
        }

        public RAPIFileAttributes GetDeviceFileAttributes(string fileName)
        {
            CheckConnection();
            uint attributes = CeGetFileAttributes(fileName);
            // All bits set (INVALID_FILE_ATTRIBUTES) means the call failed, not a mix of flags.
            if (attributes == uint.MaxValue)
                throw new RAPIException("Could not get file attributes");
            // Bits outside the enum are kept in the cast value.
            return (RAPIFileAttributes)attributes;
        }

        public long GetDeviceFileSize(string fileName)
        {
            CheckConnection();
            IntPtr hFile = CeCreateFile(fileName, 0x80000000u, FILE_SHARE_READ, 0, 3, 0x80, 0);
            if (IsInvalidHandLeValue(hFile))
                throw new RAPIException("Could not open remote file");
            uint high = 0;
            uint low = CeGetFileSize(hFile, ref high);
            CeCloseHandle(hFile);
            // low is unsigned, so it is not sign-extended: high 1 and low 0x10 give 0x100000010,
            // which is 4294967312 bytes.
            return ((long)high << 32) | low;
        }

        public string GetDeviceShortcutTarget(string shortcut)
        {
            CheckConnection();
            // Room for 260 characters (MAX_PATH).
            StringBuilder target = new StringBuilder(260);
            if (CeSHGetShortcutTarget(shortcut, target, target.Capacity) == 0)
                throw new RAPIException("Could not get shortcut target");
            return target.ToString();
        }
    }

    public class RAPIException : Exception
    {
        public RAPIException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// Win32 SYSTEMTIME; the explicit conversion gives the FILETIME of the same (UTC) time.
    /// </summary>
    public struct SYSTEMTIME
    {
        public ushort wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds;

        /// <summary>
        /// Kind is ignored. The fields are copied as they read, and the long conversion takes them
        /// as UTC, so a local time ends up shifted by its UTC offset.
        /// </summary>
        public SYSTEMTIME(DateTime time)
        {
            wYear = (ushort)time.Year;
            wMonth = (ushort)time.Month;
            // DayOfWeek counts Sunday as 0, as wDayOfWeek does.
            wDayOfWeek = (ushort)time.DayOfWeek;
            wDay = (ushort)time.Day;
            wHour = (ushort)time.Hour;
            wMinute = (ushort)time.Minute;
            wSecond = (ushort)time.Second;
            wMilliseconds = (ushort)time.Millisecond;
        }

        public static explicit operator long(SYSTEMTIME st)
        {
            // wDayOfWeek is not used. Fields that make no valid date, such as those of a default
            // SYSTEMTIME, throw ArgumentOutOfRangeException. So do times before the FILETIME
            // epoch, from which the result counts in 100 ns units.
            return new DateTime(st.wYear, st.wMonth, st.wDay, st.wHour, st.wMinute, st.wSecond, st.wMilliseconds,
                DateTimeKind.Utc).ToFileTimeUtc();
        }
    }
}
