/*
 * Copies files and folders between the PC and a connected device, and queries and deletes files on
 * the device. The static methods build a FileWork request with a ByteWriter: a leading opcode (1
 * delete, 2 path statistics, 3 listing) followed by the paths. They send it through
 * Device.Instance.Command.Invoke and parse the reply with a ByteReader. The instance copy methods
 * take a batch of source/destination pairs, reset the cancel and overwrite-all flags through
 * CopyCancel, and total the sizes for progress reporting. They then recurse through folders,
 * moving each file in 64 KB chunks over RAPI. A single CopyEventArgs object gathers progress
 * across that recursion, and the stop and overwrite-all flags last for the whole batch until the
 * next batch resets them.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections.Specialized;
using System.Linq;

namespace M8Device
{
    /// <summary>
    /// Static members are stateless request wrappers. Instance members keep per-batch copy state
    /// (flags, handlers, the progress object), so one instance runs one copy batch at a time, and
    /// each public batch method starts by clearing that state.
    /// </summary>
    public class FileHelper
    {
        /// <summary>
        /// Chunk size in bytes for every read and write in both copy directions; each progress
        /// callback inside a file covers at most one chunk of this size.
        /// </summary>
        private const int defaultCopySize = 65536;

        // 事件定义
        private CopyHandler copyHandler = null;
        /// <summary>
        /// Stored in private fields rather than field-like events so the copy methods can check
        /// them for null and invoke them directly; a null handler means no progress totals are
        /// computed and the "already exists" prompt falls back to overwriting.
        /// </summary>
        private CopyFinishHandler copyFinishHandler = null;
        private CopyExistsHandler copyExistsHandler = null;

        /// <summary>
        /// Only stored and returned by the Tag property; nothing in this class reads it.
        /// </summary>
        private object tag = 0;
       
        /// <summary>
        /// 全部覆盖
        /// </summary>
        private bool fileCoverageAll = false;
        /// <summary>
        /// Kept apart from fileCoverageAll so that answering "overwrite all" for an existing folder
        /// does not also suppress the prompt for existing files, and the other way round; both are
        /// cleared when CopyCancel is set to false.
        /// </summary>
        private bool folderCoverageAll = false;
        
        
        /// <summary>
        /// Polled by the chunk loops and the folder recursion; once true, remaining chunks, files
        /// and folders are abandoned. The user can set it through CopyCancel, and the exists prompt
        /// can set it by answering Cancel.
        /// </summary>
        private bool m_StopFileCopy = false;
        private bool m_IsCopy = false;
        /// <summary>
        /// Replaced with a fresh object at the start of a batch only when a progress handler is
        /// attached; the recursion then keeps adding to its Index, UseSize and SuccessFile across
        /// every file in the batch.
        /// </summary>
        private CopyEventArgs copyEventArgs = new CopyEventArgs();
        /// <summary>
        /// Set only through CopyCancel = true, not when the exists prompt returns Cancel, so
        /// callers can tell a user-requested stop from a prompt-initiated stop.
        /// </summary>
        private bool m_Manuallystop = false;

        /// <summary>
        /// 下载或上传文件的时候传递的Tag属性
        /// </summary>
        public object Tag
        {
            // Plain pass-through to the tag field.
            get { return this.tag; }
            set { this.tag = value; }
        }

        #region 删除文件或者文件夹
        /// <summary>
        /// 删除文件或文件夹
        /// </summary>
        /// <param name="deleteListPath">要删除的路径列表</param>
        /// <returns>删除失败的路径</returns>
        public static List<string> Delete(List<string> deleteListPath)
        {
            // Copies the list into a StringCollection so that both overloads share one request
            // path; the failed paths come back through the same conversion.
            StringCollection sc = new StringCollection();
            foreach (string s in deleteListPath)
            {
                sc.Add(s);
            }
            // Returns the device's failure list as a List; an empty list means the device reported
            // no failures or sent an empty reply.
            return Delete(sc).Cast<string>().ToList();
        }



        /// <summary>
        /// 删除文件或文件夹
        /// </summary>
        /// <param name="deleteListPath">要删除的路径列表</param>
        /// <returns>删除失败的路径</returns>
        public static StringCollection Delete(StringCollection deleteListPath)
        {
            // An empty collection is returned both when the input is null and when the device
            // replies with nothing, so callers cannot tell "nothing failed" from "nothing was
            // sent".
            StringCollection ret = new StringCollection();
            ByteWriter bw = new ByteWriter();
            // Opcode 1 selects delete in the FileWork request; the paths follow as consecutive
            // strings.
            bw.Write(1);

            if (deleteListPath == null)
            {
                return ret;
            }
            // 循环要删除的文件
            foreach (string deleteStr in deleteListPath)
            {
                bw.Write(deleteStr);
            }

            // The reply is taken to be a sequence of strings, each a path the device could not
            // delete, read until the buffer is exhausted.
            byte[] buf = (Device.Instance.Command.Invoke(Function.FileWork, bw.Buffer));
            if (buf != null && buf.Length > 0)
            {
                ByteReader br = new ByteReader(ref buf);
                while (!br.IsEnd)
                {
                    ret.Add(br.ReadString());
                }
            }
            return ret;
        }
        #endregion

        #region 得到文件信息
        /// <summary>
        /// 得到PocketPC指定位置文件夹和文件列表
        /// </summary>
        /// <param name="pathList"></param>
        /// <returns></returns>
        public static List<FileItem> GetFiles(StringCollection pathList)
        {
            List<FileItem> list = new List<FileItem>();
            ByteWriter bw = new ByteWriter();
            // Opcode 3 selects a listing of the given device paths.
            bw.Write(3);
            foreach (string s in pathList)
            {
                bw.Write(s);
            }
            // Each record in the reply is read field by field in a fixed order, so the sequence of
            // Read calls below must match the device's layout exactly, or every later record is
            // misread.
            byte[] buf = (Device.Instance.Command.Invoke(Function.FileWork, bw.Buffer));
            if (buf != null && buf.Length > 0)
            {
                ByteReader br = new ByteReader(ref buf);
                while (!br.IsEnd)
                {
                    FileItem fileItem = new FileItem();
                    fileItem.FileFullPath = br.ReadString();
                    fileItem.FileAttributes = br.ReadInt32();
                    // Time stamps arrive as strings and are parsed with Convert.ToDateTime; a
                    // string it cannot parse throws out of this method, since nothing here catches
                    // it.
                    fileItem.CreationTime = Convert.ToDateTime(br.ReadString());
                    fileItem.LastAccessTime = Convert.ToDateTime(br.ReadString());
                    fileItem.LastWriteTime = Convert.ToDateTime(br.ReadString());
                    fileItem.FileSize = br.ReadInt32();
                    fileItem.OID = br.ReadInt32();
                    fileItem.FileName = br.ReadString();
                    // Any nonzero integer is treated as true for the two "has children" flags.
                    fileItem.SubFileOrDirectoryExist = (br.ReadInt32() == 0 ? false : true);
                    fileItem.SubDirectoryExist = (br.ReadInt32() == 0 ? false : true);

                    //设置 是否文件夹
                    if ((fileItem.FileAttributes & 0x10) == 0x10)
                    {
                        fileItem.IsFolder = true;
                        fileItem.FileFullPath += "\\";
                        list.Add(fileItem);
                    }
                    else
                    {
                        list.Add(fileItem);
                    }

                }
            }


            // Records appear in the order the device sent them; an empty or null reply yields an
            // empty list.
            return list;
        }

        /// <summary>
        /// 得到PocketPC快捷方式的指向
        /// </summary>
        /// <param name="shortcut"></param>
        /// <returns></returns>
        public static string GetDeviceShortcutTarget(string shortcut)
        {

            // Anything not ending in .lnk (case-insensitive) is returned unchanged without a call
            // to the device.
            string extension = System.IO.Path.GetExtension(shortcut).ToLower();
            if (extension != ".lnk")
                return shortcut;

            try
            {
                string devicePath;
                // The target text may include quotes and arguments. The code keeps what lies
                // between the first pair of quotes; for example '"\Windows\app.exe" -x' becomes
                // '\Windows\app.exe'. With only an opening quote, everything after it is kept;
                // with no quotes, the whole string is kept.
                devicePath = Device.Instance.RAPI.GetDeviceShortcutTarget(shortcut);
                int i = devicePath.IndexOf("\"");
                if (i != -1)
                {
                    devicePath = devicePath.Substring(i + 1);
                    i = devicePath.IndexOf("\"");
                    if (i != -1)
                        devicePath = devicePath.Substring(0, i);
                }
                if (!string.IsNullOrEmpty(devicePath))
                    return devicePath;
            }
            catch
            {
            }

            // Reached when the RAPI call throws or the extracted path is empty; callers get an
            // empty string rather than the original shortcut.
            return string.Empty;
        }
        #endregion

        #region 得到文件或者文件夹大小
        /// <summary>
        /// 获得文件或文件夹大小
        /// </summary>
        /// <param name="path">要计算的路径</param>
        /// <returns>要计算的路径的大小</returns>
        public static long GetSize(string path)
        {
            // Goes through the batch GetPathInfo with a single path; a missing reply gives 0
            // rather than an error.
            FileStructItem item = FileHelper.GetPathInfo(path);

            if (item != null)
            {
                return item.FilesSize;
            }
            return 0;
        }
        /// <summary>
        /// 获得文件夹和文件大小统计
        /// </summary>
        /// <param name="pathList">要计算的路径列表</param>
        /// <returns>要计算的路径的大小</returns>
        public static long GetSize(StringCollection pathList)
        {
            // Sums FilesSize over whatever entries the device returned; paths without a reply
            // entry add nothing.
            List<FileStructItem> structItemList = FileHelper.GetPathInfo(pathList);
            long retLong = 0;
            foreach (FileStructItem structItem in structItemList)
            {
                retLong += structItem.FilesSize;
            }
            return retLong;
        }
        #endregion

        #region 得到文件或者文件夹的信息
        /// <summary>
        /// 获得文件或文件夹信息统计
        /// </summary>
        /// <param name="getsizePath">要统计的路径</param>
        /// <returns>要统计的路径的信息</returns>
        public static FileStructItem GetPathInfo(string getsizePath)
        {
            StringCollection pathList = new StringCollection();

            pathList.Add(getsizePath);

            // Wraps the single path in a one-element batch; null means the device returned no
            // statistics for it.
            List<FileStructItem> list = FileHelper.GetPathInfo(pathList);

            if (list.Count > 0)
            {
                return list[0];
            }
            return null;
        }
        /// <summary>
        /// 获得文件夹和文件信息统计
        /// </summary>
        /// <param name="getsizeListPath">要统计的路径列表</param>
        /// <returns>要统计的路径的信息</returns>
        public static List<FileStructItem> GetPathInfo(StringCollection getsizeListPath)
        {
            List<FileStructItem> ret = new List<FileStructItem>();
            ByteWriter bw = new ByteWriter();
            // Opcode 2 asks the device for file count, folder count and total byte size of each
            // path.
            bw.Write(2);
            foreach (string s in getsizeListPath)
            {
                bw.Write(s);
            }
            byte[] buf = (Device.Instance.Command.Invoke(Function.FileWork, bw.Buffer));
            if (buf != null && buf.Length > 0)
            {
                ByteReader br = new ByteReader(ref buf);
                // Replies carry no path, so results are matched to inputs by position: the Nth
                // triple belongs to the Nth requested path. If the reply ends early, the loop
                // stops and the list is shorter than the input, so the missing entries are always
                // the trailing ones.
                foreach (string s in getsizeListPath)
                {
                    if (!br.IsEnd)
                    {
                        FileStructItem fsi = new FileStructItem();
                        fsi.Path = s;
                        fsi.FilesCount = br.ReadInt32();
                        fsi.FoldersCount = br.ReadInt32();
                        // Size comes as an unsigned 64-bit value and is cast to long; sizes above
                        // long.MaxValue would turn negative.
                        fsi.FilesSize = (long)br.ReadUInt64();
                        ret.Add(fsi);
                    }
                    else
                    {
                        break;
                    }
                }
            }
            return ret;
        }


        /// <summary>
        /// 得到电脑指定路径的文件和文件夹统计列表
        /// </summary>
        /// <param name="pathList"></param>
        /// <returns></returns>
        private static List<FileStructItem> GetComputerFileStructItem(StringCollection pathList)
        {
            List<FileStructItem> list = new List<FileStructItem>();
            foreach (string path in pathList)
            {
                list.Add(GetComputerFileStructItem(path));
            }
            return list;
        }
        /// <summary>
        /// 得到电脑指定路径的文件和文件夹统计
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private static FileStructItem GetComputerFileStructItem(String path)
        {
            FileStructItem fileStructItem = new FileStructItem();
            fileStructItem.Path = path;
            FileStructItem tempFileStructItem;
            if (Directory.Exists(path))
            {
                string[] directoryList = Directory.GetDirectories(path);
                for (int i = 0; i < directoryList.Length; i++)
                {
                    string d = directoryList[i];
                    // Directory.GetDirectories and GetFiles throw on access errors, and nothing
                    // here catches them, so one unreadable subfolder aborts the whole count.
                    tempFileStructItem = GetComputerFileStructItem(d);
                    fileStructItem.FilesSize += tempFileStructItem.FilesSize;
                    fileStructItem.FilesCount += tempFileStructItem.FilesCount;
                    fileStructItem.FoldersCount += 1;
                }
                string[] fileList = Directory.GetFiles(path);
                for (int i = 0; i < fileList.Length; i++)
                {
                    string f = fileList[i];
                    tempFileStructItem = GetComputerFileStructItem(f);
                    fileStructItem.FilesSize += tempFileStructItem.FilesSize;
                    fileStructItem.FilesCount += tempFileStructItem.FilesCount;
                }
            }
            else if (File.Exists(path))
            {
                FileInfo fileInfo = new FileInfo(path);
                fileStructItem.FilesSize = fileInfo.Length;
                fileStructItem.FilesCount = 1;
            }
            return fileStructItem;
        }

    
        #endregion

        #region 设置文件时间
        /// <summary>
        /// 设置文件时间
        /// </summary>
        /// <param name="FileName">文件名</param>
        /// <param name="CreateTime">创建时间</param>
        /// <param name="LastAccessTime">最后访问时间</param>
        /// <param name="LastModifiedTime">最后修改时间</param>
        /// <returns>布尔类型的返回值，如果为TRUE，则成功，FALSE则失败</returns>
        public bool SetDeviceFileTime(string FileName, DateTime CreateTime,
            DateTime LastAccessTime, DateTime LastModifiedTime)
        {
            // Every failure, including a lost connection, is written to the console and reported
            // as false rather than thrown.
            try
            {
                Device.Instance.RAPI.CheckConnection();
                IntPtr hFile = IntPtr.Zero;

                // Opens an existing device file with write access so its times can be changed; the
                // handle must be closed on every path, which is why both the failure branch and
                // the success path call CeCloseHandle.
                hFile = RAPI.CeCreateFile(FileName,
                                          0x40000000u,
                                          Device.Instance.RAPI.FILE_SHARE_READ,
                                          0, 3, 0, 0);

                if (Device.Instance.RAPI.IsInvalidHandLeValue(hFile))
                {
                    throw new RAPIException("Could not open remote file");
                }

                // Times are converted to UTC before being turned into SYSTEMTIME, then cast to
                // long through SYSTEMTIME's explicit conversion, because CeSetFileTime takes the
                // three times by reference as 64-bit values.
                SYSTEMTIME cTime = new SYSTEMTIME(CreateTime.ToUniversalTime());
                SYSTEMTIME lAccessTime = new SYSTEMTIME(LastAccessTime.ToUniversalTime());
                SYSTEMTIME lModifiedTime = new SYSTEMTIME(LastModifiedTime.ToUniversalTime());

                long lcTime = (long)cTime;
                long llAccessTime = (long)lAccessTime;
                long llModifiedTime = (long)lModifiedTime;

                if (!Convert.ToBoolean(RAPI.CeSetFileTime(hFile, ref lcTime,
                                                          ref llAccessTime, ref llModifiedTime)))
                {
                    RAPI.CeCloseHandle(hFile);
                    throw new RAPIException("Could not get file time");
                }

                RAPI.CeCloseHandle(hFile);

                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }
            return false;
        }
        #endregion

        #region 声明事件
        /// <summary>
        /// 文件夹复制进度事件
        /// </summary>
        public event CopyHandler CopyEvent
        {
            // Custom accessors forward to the private delegate fields, so subscribers are combined
            // into the same delegates the copy methods invoke.
            add { copyHandler += value; }
            remove { copyHandler -= value; }
        }
        /// <summary>
        /// 文件夹复制完成事件
        /// </summary>
        public event CopyFinishHandler CopyFinishEvent
        {
            add { copyFinishHandler += value; }
            remove { copyFinishHandler -= value; }
        }
        /// <summary>
        /// 文件夹复制文件已经存在事件
        /// </summary>
        public event CopyExistsHandler CopyExistsEvent
        {
            // The handler's return value decides what happens to an existing destination, so with
            // several subscribers only the last one's answer is used, as with any multicast
            // delegate that returns a value.
            add { copyExistsHandler += value; }
            remove { copyExistsHandler -= value; }
        }
        #endregion

        #region public 属性
        /// <summary>
        /// 判断是否正在拷贝
        /// </summary>
        /// <returns>布尔类型的返回值，正在拷贝返回TRUE，否则返回FALSE</returns>
        public bool IsCopy
        {
            // Read and cleared by this class; the copy methods set it to false when a batch ends.
            get { return m_IsCopy; }
            set { m_IsCopy = value; }
        }
        /// <summary>
        /// 取消拷贝
        /// </summary>
        /// <value>布尔类型的值，TRUE取消上传，FALSE不取消上传</value>
        public bool CopyCancel
        {
            // Setting true asks a running copy to stop and marks the stop as manual. Setting false
            // is the reset each batch begins with: it clears both stop flags and both
            // overwrite-all flags, so choices made in the previous batch do not carry over.
            set
            {
                if (value)
                {
                    m_StopFileCopy = true;
                    m_Manuallystop = true;
                }
                else
                {
                    m_Manuallystop = false;
                    m_StopFileCopy = false;

                    fileCoverageAll = false;
                    folderCoverageAll = false;
                    m_IsCopy = false;
                }

            }
        }

        /// <summary>
        /// True only after CopyCancel = true, until the next batch resets it.
        /// </summary>
        public bool Manuallystop
        {
            get { return m_Manuallystop; }
        }
        #endregion

        #region 从设备端复制文件到电脑上
        /// <summary>
        /// 从设备端复制文件到电脑上
        /// </summary>
        /// <param name="copyStruct">表示要复制对象的源文件名称和到哪里</param>
        /// <returns>布尔类型的返回值，如果为TRUE，则成功，FALSE则失败</returns>
        public bool CopyFromDevice(CopyStruct copyStruct)
        {
            // Delegates to the string overload, which runs a one-item batch.
            return CopyFromDevice(copyStruct.SourceFileName, copyStruct.DestFileName);
        }
        /// <summary>
        /// 从设备端复制文件到电脑上
        /// </summary>
        /// <param name="sourceFileName">设备端复制的文件名称</param>
        /// <param name="destFileName">源文件复制到本地的文件名，也就是所说复制到哪里去</param>
        /// <returns>布尔类型的返回值，如果为TRUE，则成功，FALSE则失败</returns>
        public bool CopyFromDevice(string sourceFileName, string destFileName)
        {


            List<CopyStruct> destAndSourceList = new List<CopyStruct>();
            destAndSourceList.Add(new CopyStruct(sourceFileName, destFileName));
            StringCollection sc = CopyFromDevice(destAndSourceList);

            // Success means the single source appears in the returned list of copied sources. For
            // a folder, that list entry only means the recursion ran to the end, not that every
            // file inside copied.
            return sc.Count == 1;
        }
        /// <summary>
        /// 从设备端复制文件到电脑上
        /// </summary>
        /// <param name="copyList">List类型的键值对，键值是源文件，值对应的是目标文件</param>
        /// <returns>成功复制的文件信息列表</returns>
        public StringCollection CopyFromDevice(List<KeyValuePair<string, string>> copyList)
        {
            List<CopyStruct> csList = new List<CopyStruct>();
            foreach (KeyValuePair<string, string> pair in copyList)
            {

                // Key is taken as the device source and Value as the local destination.
                csList.Add(new CopyStruct(pair.Key, pair.Value));
            }
            return CopyFromDevice(csList);
        }
        /// <summary>
        /// 从设备端复制文件到电脑上
        /// </summary>
        /// <param name="copyList">传入的集合类型，集合类型中是要下载对上传设备的文件和文件的目标路径结构体列表</param>
        /// <returns>成功复制的文件或者文件夹的信息列表</returns>
        public StringCollection CopyFromDevice(List<CopyStruct> copyList)
        {
            // Clears stop and overwrite-all state from any earlier batch before anything else
            // reads it.
            CopyCancel = false;

            //已经复制完成的文件

            StringCollection copyedList = new StringCollection();

            // Totals are fetched from the device only when someone listens for progress. Without a
            // handler the existing copyEventArgs object is reused, and the Index and UseSize
            // updates below still go to that object.
            if (copyHandler != null)
            {
                StringCollection getsizeListPath = new StringCollection();

                foreach (CopyStruct copyStruct in copyList)
                {
                    getsizeListPath.Add(copyStruct.SourceFileName);
                }
                // One round trip sizes every source; FilesCount gives the expected number of files
                // and TotalSize the byte total that UseSize counts toward.
                List<FileStructItem> fsList = GetPathInfo(getsizeListPath);

                long totalSize = 0;
                int count = 0;
                foreach (FileStructItem item in fsList)
                {
                    totalSize += item.FilesSize;
                    count += item.FilesCount;
                }
                copyEventArgs = new CopyEventArgs();
                copyEventArgs.TotalSize = totalSize;
                copyEventArgs.Count = count;
                copyEventArgs.CopyDirection = Direction.CopyFromPhone;
            }
            // Each source is classified on the device: folders recurse, files copy directly, and
            // sources that are neither are silently left out of the result.
            foreach (CopyStruct copyStruct in copyList)
            {

                string s = copyStruct.SourceFileName;
                string d = copyStruct.DestFileName;
                bool ret = false;
                if (DeviceDirectory.Exists(s))
                {
                    ret = CopyDirectoryFromDevice(s, d, false);
                }
                else if (FileDevice.Exists(s))
                {
                    // Index counts files started across the whole batch, including those copied
                    // inside folders, so it can be compared with Count.
                    copyEventArgs.Index += 1;
                    ret = CopyFileFromDevice(s, d, false);
                }
                if (ret)
                {
                    copyedList.Add(copyStruct.SourceFileName);
                }
            }

            // The finish event fires even when the batch was cancelled or nothing copied.
            if (copyFinishHandler != null)
            {
                copyFinishHandler(this, new CopyFinishEventArgs());
            }
            m_IsCopy = false;
            return copyedList;
        }

        /// <summary>
        /// Copies one device file to a local path. It handles the exists prompt, chunked transfer,
        /// progress and cancellation, and returns true only when the whole file was written. Every
        /// exception is logged and turned into false, so a cancellation or read failure looks the
        /// same to the caller.
        /// </summary>
        private bool CopyFileFromDevice(string sourceFileName, string destFileName, bool overwrite)
        {
            bool ret = false;
            IntPtr hRemoteFile = IntPtr.Zero;
            FileStream fsLocal = null;
            // Per-file progress fields are reset before any early return, so a Skip report names
            // this file.
            copyEventArgs.CopySourceFileName = sourceFileName;
            copyEventArgs.CopyDestFileName = destFileName;
            copyEventArgs.CopyFileUseSize = 0;
            try
            {
                Device.Instance.RAPI.CheckConnection();

                // Defaults mean "overwrite" when there is no conflict, no handler, or
                // overwrite-all is already on.
                ExistsEvent existsEvent = ExistsEvent.Coverage;
                FileMode filemode = FileMode.Create;

                // Once a previous answer chose "overwrite all", the whole prompt and switch are
                // skipped and the destination is recreated with FileMode.Create.
                if (!fileCoverageAll)
                {
                    if (overwrite)
                    {
                        existsEvent = ExistsEvent.Coverage;
                    }
                    else
                    {
                        if (File.Exists(destFileName))
                        {
                            if (copyExistsHandler != null)
                            {
                                CopyExistsEventArgs e = new CopyExistsEventArgs();
                                e.IsFolder = false;
                                e.sourceFileName = sourceFileName;
                                e.destFileName = destFileName;
                                e.Direction = CopyExistsEventArgs.CopyDirection.FromDevice;
                                existsEvent = copyExistsHandler(this, e);
                            }
                            else
                            {
                                existsEvent = ExistsEvent.Coverage;
                            }
                        }

                    }
                    // Coverage and CoverageAll both continue to the copy with FileMode.Create;
                    // CoverageAll also silences the prompt for the rest of the batch.
                    switch (existsEvent)
                    {
                        case ExistsEvent.Coverage:
                            filemode = FileMode.Create;
                            break;
                        case ExistsEvent.CoverageAll:
                            fileCoverageAll = true;
                            break;
                        case ExistsEvent.Skip:
                            if (copyHandler != null)
                            {
                                // A skipped file still counts toward UseSize, so the overall
                                // progress can reach TotalSize. Its size is asked of the device
                                // separately because the file is never opened.
                                copyEventArgs.UseSize += Device.Instance.RAPI.GetDeviceFileSize(sourceFileName);
                                copyHandler(this, copyEventArgs);
                            }
                            return false;
                        case ExistsEvent.Cancel:
                            // Cancel from the prompt stops this file and, through m_StopFileCopy,
                            // the remaining files and folders, but does not set Manuallystop.
                            m_StopFileCopy = true;
                            return false;
                    }



                }

                hRemoteFile = RAPI.CeCreateFile(
                    sourceFileName,
                    0x80000000u,
                    0, 0,
                    3,
                    0x80,
                    0);
                if (Device.Instance.RAPI.IsInvalidHandLeValue(hRemoteFile))
                {
                    throw new RAPIException("Could not open remote file");
                }
                if (copyHandler != null)
                {
                    uint highcount = 0;
                    uint lowcount = 0;

                    //得到文件大小
                    lowcount = RAPI.CeGetFileSize(hRemoteFile, ref highcount);
                    if (lowcount != uint.MaxValue)
                    {
                        // CeGetFileSize returns uint.MaxValue on failure; in that case
                        // CopyFileTotalSize keeps whatever value it last held.
                        copyEventArgs.CopyFileTotalSize = lowcount + highcount;
                    }
                    copyHandler(this, copyEventArgs);
                    // DoEvents lets the UI process messages, such as a cancel click that sets
                    // CopyCancel, while the copy runs on the UI thread.
                    Application.DoEvents();
                }
                int totalbytes = 0;

                int buffersize = defaultCopySize;
                int bytesread = 0;

                byte[] databuff = new byte[buffersize];


                //打开本地文件
                fsLocal = new FileStream(destFileName, filemode, FileAccess.Write);

                //读取远程文件
                RAPI.CeReadFile(hRemoteFile, databuff, buffersize, ref bytesread, 0);

                while (bytesread > 0)
                {
                    // On cancel the partial local file is closed and deleted, and fsLocal is
                    // nulled so the finally block does not flush a closed stream; the throw lands
                    // in the catch and the method returns false.
                    if (m_StopFileCopy)
                    {
                        fsLocal.Close();
                        File.Delete(destFileName);
                        fsLocal = null;
                        throw new RAPIException("Cancel copy");
                    }
                    fsLocal.Write(databuff, 0, bytesread);
                    totalbytes = totalbytes + bytesread;
                    // Progress is reported only while the running total does not exceed the
                    // reported file size. Example: with CopyFileTotalSize 100000, the first
                    // 65536-byte chunk reports 65536 and the second reports 100000.
                    if (copyHandler != null && copyEventArgs.CopyFileTotalSize >= totalbytes)
                    {
                        copyEventArgs.CopyFileUseSize = totalbytes;
                        copyEventArgs.UseSize += bytesread;
                        copyHandler(this, copyEventArgs);
                        Application.DoEvents();
                    }
                    // A failed read aborts the copy, leaving the partial local file in place. End
                    // of file ends the loop through a zero bytesread on a successful call.
                    if (!Convert.ToBoolean(RAPI.CeReadFile(hRemoteFile, databuff, buffersize, ref bytesread, 0)))
                    {
                        throw new RAPIException("Failed to read device data");
                    }
                }

                // SuccessFile lists each file copied in full, across all folders of the batch.
                copyEventArgs.SuccessFile.Add(sourceFileName);
                
                ret = true;

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
            finally
            {
                // Runs on every path, so the remote handle and local stream are released even
                // after a cancel or error.
                RAPI.CeCloseHandle(hRemoteFile);
                if (fsLocal != null)
                {
                    fsLocal.Flush();
                    fsLocal.Close();
                }
            }

            return ret;
        }

        /// <summary>
        /// Copies a device folder tree into a local folder, creating it if needed, and returns
        /// false if the folder was skipped or the batch was stopped. Failures of individual
        /// children do not affect the result.
        /// </summary>
        private bool CopyDirectoryFromDevice(string sourceFileName, string destFileName, bool overwrite)
        {

            // Normalises the destination to end with exactly one separator. For example, "C:\out"
            // and "C:\out\\" both become "C:\out\", so child names can be appended directly.
            destFileName = destFileName.TrimEnd(new char[] { Path.DirectorySeparatorChar }) + Path.DirectorySeparatorChar;
            // A newly created folder is never prompted about; only an existing one raises the
            // folder exists event.
            if (!Directory.Exists(destFileName))
            {
                Directory.CreateDirectory(destFileName);
            }
            else
            {
                ExistsEvent existsEvent = ExistsEvent.Coverage;
                if (!folderCoverageAll)
                {
                    if (copyExistsHandler != null)
                    {
                        CopyExistsEventArgs e = new CopyExistsEventArgs();
                        e.IsFolder = true;
                        e.sourceFileName = sourceFileName;
                        e.destFileName = destFileName;
                        e.Direction = CopyExistsEventArgs.CopyDirection.FromDevice;
                        existsEvent = copyExistsHandler(this, e);
                    }
                    else
                    {
                        existsEvent = ExistsEvent.Coverage;
                    }
                    switch (existsEvent)
                    {
                        // Coverage merges into the existing folder: its contents are kept, and
                        // clashes with individual files are decided by the file prompt.
                        case ExistsEvent.Coverage:
                            break;
                        case ExistsEvent.CoverageAll:
                            folderCoverageAll = true;
                            break;
                        case ExistsEvent.Skip:
                            if (copyHandler != null)
                            {
                                // A skipped folder adds its device-side byte total to UseSize so
                                // overall progress can still reach TotalSize; if the device
                                // returns no statistics, nothing is added.
                                FileStructItem structItem = GetPathInfo(sourceFileName);
                                copyEventArgs.CopySourceFileName = sourceFileName;
                                copyEventArgs.CopyDestFileName = destFileName;
                                if (structItem != null)
                                    copyEventArgs.UseSize += structItem.FilesSize;
                                copyHandler(this, copyEventArgs);
                            }
                            return false;
                        case ExistsEvent.Cancel:
                            m_StopFileCopy = true;
                            return false;
                    }


                }
            }


            // Children are listed on the device; folder entries already end in a backslash from
            // GetFiles, while FileName supplies the bare name for the local path.
            List<FileItem> fileItemList = DeviceDirectory.GetDirectorysAndFiles(DeviceDirectory.UnifiedPath(sourceFileName));

            foreach (FileItem fileItem in fileItemList)
            {
                // Checked before each child, so a cancel stops the walk at the next entry.
                if (m_StopFileCopy)
                    return false;
                if (fileItem.IsFolder)
                {
                    string subFile = destFileName + fileItem.FileName;
                    // The overwrite flag is passed down unchanged, and the result is ignored, so
                    // one failed subfolder does not stop its siblings.
                    CopyDirectoryFromDevice(fileItem.FileFullPath, subFile, overwrite);
                }
                else
                {
                    copyEventArgs.Index += 1;
                    CopyFileFromDevice(fileItem.FileFullPath, destFileName + fileItem.FileName, overwrite);
                }
            }
            return true;
        }

        #endregion

        #region 上传电脑上的文件或文件夹到设备端
        /// <summary>
        /// 上传电脑上的文件或文件夹到设备端
        /// </summary>
        /// <param name="copyStruct">电脑端文件名和设备端文件路径名</param>
        /// <returns>布尔类型的返回值，如果为TRUE，则成功，FALSE则失败</returns>
        public bool CopyToDevice(CopyStruct copyStruct)
        {
            // Delegates to the string overload, which runs a one-item batch.
            return CopyToDevice(copyStruct.SourceFileName, copyStruct.DestFileName);
        }
        /// <summary>
        /// 上传电脑上的文件或文件夹到设备端
        /// </summary>
        /// <param name="sourceFileName">电脑端文件名</param>
        /// <param name="destFileName">设备端文件路径名</param>
        /// <returns>布尔类型的返回值，如果为TRUE，则成功，FALSE则失败</returns>
        public bool CopyToDevice(string sourceFileName, string destFileName)
        {
            List<CopyStruct> destAndSourceList = new List<CopyStruct>();
            destAndSourceList.Add(new CopyStruct(sourceFileName, destFileName));
            StringCollection sc = CopyToDevice(destAndSourceList);
            // True only if the single source shows up in the returned list of copied sources.
            return sc.Count == 1;
        }
        /// <summary>
        /// 上传电脑上的文件或文件夹到设备端
        /// </summary>
        /// <param name="copyList">List类型的键值对，键值是源文件，值对应的是目标文件</param>
        /// <returns>成功复制的文件或者文件夹的信息列表</returns>
        public StringCollection CopyToDevice(List<KeyValuePair<string, string>> copyList)
        {
            List<CopyStruct> csList = new List<CopyStruct>();
            foreach (KeyValuePair<string, string> pair in copyList)
            {

                // Key is taken as the local source and Value as the device destination.
                csList.Add(new CopyStruct(pair.Key, pair.Value));
            }
            return CopyToDevice(csList);
        }
        /// <summary>
        /// 上传电脑上的文件或文件夹到设备端
        /// </summary>
        /// <param name="copyList">传入的集合类型，集合类型中是要上传到设备的文件或者文件夹和文件或者文件夹的目标路径结构体列表</param>
        /// <returns>成功复制的文件或者文件夹的信息列表</returns>
        public StringCollection CopyToDevice(List<CopyStruct> copyList)
        {

            // Resets the stop and overwrite-all flags from any earlier batch before sizing begins.
            CopyCancel = false;
            //已经复制完成的文件

            StringCollection copyedList = new StringCollection();

            StringCollection sourceholder = new StringCollection();
            StringCollection destholder = new StringCollection();

            // Sources are split by whether their destination path contains the storage card name,
            // compared case-insensitively; with no card name, every source lands in sourceholder.
            string cardFullName = DeviceInformation.CardName;

            foreach (CopyStruct copystruct in copyList)
            {
                if (!string.IsNullOrEmpty(cardFullName) &&
                     copystruct.DestFileName.ToLower().IndexOf(cardFullName.ToLower()) != -1)
                {
                    destholder.Add(copystruct.SourceFileName);
                }
                else
                {
                    sourceholder.Add(copystruct.SourceFileName);
                }
            }


            // Both groups are sized on the local disk, since the sources are local. The two byte
            // totals are kept apart here but only ever reported as their sum.
            List<FileStructItem> structItemList = GetComputerFileStructItem(sourceholder);

            List<FileStructItem> cardstructItemList = GetComputerFileStructItem(destholder);

            long totalSize = 0;
            long storetotalSize = 0;
            int count = 0;
            foreach (FileStructItem item in structItemList)
            {
                totalSize += item.FilesSize;
                count += item.FilesCount;
            }
            foreach (FileStructItem item in cardstructItemList)
            {
                storetotalSize += item.FilesSize;
                count += item.FilesCount;
            }

            // Unlike CopyFromDevice, the local sizing above runs even with no progress handler;
            // only creating the progress object depends on the handler.
            if (copyHandler != null)
            {
                copyEventArgs = new CopyEventArgs();
                copyEventArgs.TotalSize = totalSize + storetotalSize;
                copyEventArgs.Count = count;
                copyEventArgs.CopyDirection = Direction.CopyFromPC;
            }

            foreach (CopyStruct copystruct in copyList)
            {
                // A stop flag left by the previous item ends the batch before further items; items
                // already copied stay in the result.
                if (m_StopFileCopy)
                {
                    break;
                }
                else
                {
                    string s = copystruct.SourceFileName;
                    string d = copystruct.DestFileName;
                    bool ret = false;
                    // Anything that is not a local folder is treated as a file, so a missing
                    // source reaches CopyFileToDevice and fails there when it is opened.
                    if (Directory.Exists(s))
                    {
                        ret = CopyDirectoryToDevice(s, d, false);
                    }
                    else
                    {
                        copyEventArgs.Index += 1;
                        ret = CopyFileToDevice(s, d, false);
                    }
                    if (ret)
                    {
                        copyedList.Add(copystruct.SourceFileName);
                    }
                }
            }
            // The finish event fires even when the batch was cancelled or nothing copied.
            m_IsCopy = false;
            if (copyFinishHandler != null)
            {
                copyFinishHandler(this, new CopyFinishEventArgs());
            }
            return copyedList;
        }
        /// <summary>
        /// Uploads one local file to a device path with a free-space check, exists prompt, chunked
        /// writing, progress and cancellation, then stamps the device file's times. Every exception
        /// is logged and returned as false.
        /// </summary>
        private bool CopyFileToDevice(string sourceFileName, string destFileName, bool overwrite)
        {
            bool ret = false;
            FileStream fsLocal = null;


            IntPtr hRemoteFile = IntPtr.Zero;
            copyEventArgs.CopySourceFileName = sourceFileName;
            copyEventArgs.CopyDestFileName = destFileName;
            copyEventArgs.CopyFileUseSize = 0;
            try
            {
                Device.Instance.RAPI.CheckConnection();

                hRemoteFile = IntPtr.Zero;

                // Refreshes memory information before reading FreeSize, so the space check uses
                // current figures rather than a cached value.
                DeviceInformation.RefreshByType((int)DeviceInformationType.Memory);

                //得到设备存储空间大小
                int storeSize = DeviceInformation.FreeSize;
                FileStructItem fs = GetComputerFileStructItem(sourceFileName);
                // FilesSize is in bytes and FreeSize is compared in kilobytes. For example, a
                // 5,242,880 byte file is 5120 KB and is refused when fewer than 5120 KB are
                // reported free. Integer division rounds down, so a remainder under 1 KB is not
                // counted.
                if (fs.FilesSize / 1024 > storeSize)
                {
                    // A message box is shown from inside the copy, and the method returns false
                    // without raising the exists or progress events.
                    MessageBox.Show("设备存储空间不足", "上传文件或者文件夹出错", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }

                ExistsEvent existsEvent = ExistsEvent.Coverage;

                // Value passed as the creation argument of CeCreateFile below; every branch that
                // reaches the open leaves it at 2.
                int createNewFileMode = 2;
                if (!fileCoverageAll)
                {
                    if (overwrite)
                    {
                        existsEvent = ExistsEvent.Coverage;
                    }
                    else
                    {
                        // Existence is checked on the device; with no handler, an existing file is
                        // overwritten.
                        if (FileDevice.Exists(destFileName))
                        {
                            if (copyExistsHandler != null)
                            {
                                CopyExistsEventArgs e = new CopyExistsEventArgs();
                                e.IsFolder = false;
                                e.sourceFileName = sourceFileName;
                                e.destFileName = destFileName;
                                e.Direction = CopyExistsEventArgs.CopyDirection.ToDevice;
                                existsEvent = copyExistsHandler(this, e);
                            }
                            else
                            {
                                existsEvent = ExistsEvent.Coverage;
                            }

                        }

                    }
                    // Coverage and CoverageAll both go on to create the device file; CoverageAll
                    // also silences the file prompt for the rest of the batch.
                    switch (existsEvent)
                    {
                        case ExistsEvent.Coverage:
                            createNewFileMode = 2;
                            break;
                        case ExistsEvent.CoverageAll:
                            fileCoverageAll = true;
                            break;
                        case ExistsEvent.Skip:
                            if (copyHandler != null)
                            {
                                // The skipped file's local length is added to UseSize so overall
                                // progress can still reach TotalSize.
                                FileInfo fileInfo = new FileInfo(sourceFileName);
                                copyEventArgs.CopySourceFileName = sourceFileName;
                                copyEventArgs.CopyDestFileName = destFileName;
                                copyEventArgs.UseSize += fileInfo.Length;
                                copyHandler(this, copyEventArgs);
                            }
                            return false;
                        case ExistsEvent.Cancel:
                            // Cancel from the prompt sets only m_StopFileCopy, which also stops
                            // the remaining items and folders.
                            m_StopFileCopy = true;
                            return false;
                    }


                }


                //打开本地文件
                fsLocal = new FileStream(sourceFileName, FileMode.Open, FileAccess.Read);

                if (copyHandler != null)
                {
                    FileInfo fileInfo = new FileInfo(sourceFileName);
                    copyEventArgs.CopySourceFileName = sourceFileName;
                    copyEventArgs.CopyDestFileName = destFileName;
                    copyEventArgs.CopyFileTotalSize = fileInfo.Length;
                    copyEventArgs.CopyFileUseSize = 0;
                    copyHandler(this, copyEventArgs);
                }
                int totalBytes = 0;
                int buffersize = defaultCopySize;
                int numBytesToRead = 0;
                int numBytesWritten = 0;



                byte[] databuffer = new byte[buffersize];

                //打开设备文件
                hRemoteFile = RAPI.CeCreateFile(destFileName,
                                                0x40000000u,
                                                0, 0, createNewFileMode,
                                                0x80, 0);
                if (Device.Instance.RAPI.IsInvalidHandLeValue(hRemoteFile))
                {
                    throw new RAPIException("Could not create remote file");
                }
                // The first read uses totalBytes as the buffer offset; it is 0 at this point, and
                // later reads use offset 0 explicitly.
                numBytesToRead = fsLocal.Read(databuffer, totalBytes, databuffer.Length);



                while (numBytesToRead > 0)
                {
                    // On cancel, the handle is closed and the partial device file deleted before
                    // throwing, so a cancelled upload leaves no truncated file on the device.
                    if (m_StopFileCopy)
                    {
                        RAPI.CeCloseHandle(hRemoteFile);
                        FileDevice.Delete(destFileName);
                        throw new RAPIException("Cancel copy");

                    }
                    totalBytes += numBytesToRead;

                    // Only the bytes actually read are written. numBytesWritten is filled in but
                    // never compared with numBytesToRead, so the call's boolean result is the only
                    // write check.
                    if (!Convert.ToBoolean((RAPI.CeWriteFile(hRemoteFile, databuffer,
                                                             numBytesToRead, ref numBytesWritten, 0))))
                    {
                        RAPI.CeCloseHandle(hRemoteFile);
                        throw new RAPIException("Could not write to remote file");
                    }



                    // Progress is reported only while the running total stays within the local
                    // file length read at open time.
                    if (copyHandler != null && copyEventArgs.CopyFileTotalSize >= totalBytes)
                    {
                        copyEventArgs.CopyFileUseSize = totalBytes;
                        copyEventArgs.UseSize += numBytesToRead;
                        copyHandler(this, copyEventArgs);
                    }
                    // A local read error fails the copy like a write error: the device file is not
                    // finalized and the copy is not counted as successful.
                    try
                    {
                        numBytesToRead = fsLocal.Read(databuffer, 0, databuffer.Length);
                    }
                    catch (Exception)
                    {
                        RAPI.CeCloseHandle(hRemoteFile);
                        throw new RAPIException("Could not read local file");
                    }
                }



                // The handle is closed before SetDeviceFileTime reopens the same file by name; the
                // finally block closes it again.
                RAPI.CeCloseHandle(hRemoteFile);


                fsLocal.Close();
                //复制文件属性
                SetDeviceFileTime(destFileName, DateTime.Now, DateTime.Now, File.GetLastWriteTime(sourceFileName));
                copyEventArgs.SuccessFile.Add(sourceFileName);
                ret = true;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }
            finally
            {
                RAPI.CeCloseHandle(hRemoteFile);
                if (fsLocal != null)
                {
                    fsLocal.Close();
                }
            }
            return ret;
        }
        /// <summary>
        /// Uploads a local folder tree to the device, creating the device folder if needed. It
        /// returns false if the folder was skipped or the batch was stopped; failures of individual
        /// children are ignored.
        /// </summary>
        private bool CopyDirectoryToDevice(string sourceFileName, string destFileName, bool overwrite)
        {
            // Forces one leading and one trailing backslash on the device path. For example,
            // "Storage\Docs" and "\Storage\Docs\" both become "\Storage\Docs\"; the source gets a
            // single trailing backslash so local and device names join the same way.
            destFileName = @"\" + destFileName.TrimEnd('\\').TrimStart('\\') + @"\";
            sourceFileName = sourceFileName.TrimEnd('\\') + @"\";
            // Only an already existing device folder raises the folder exists event; a newly
            // created one goes straight to copying.
            if (!DeviceDirectory.Exists(destFileName))
            {
                DeviceDirectory.Create(destFileName);
            }
            else
            {

                ExistsEvent existsEvent = ExistsEvent.Coverage;
                if (!folderCoverageAll)
                {
                    if (copyExistsHandler != null)
                    {
                        CopyExistsEventArgs e = new CopyExistsEventArgs();
                        e.IsFolder = true;
                        e.sourceFileName = sourceFileName;
                        e.destFileName = destFileName;
                        e.Direction = CopyExistsEventArgs.CopyDirection.ToDevice;
                        existsEvent = copyExistsHandler(this, e);
                    }
                    else
                    {
                        existsEvent = ExistsEvent.Coverage;
                    }
                    switch (existsEvent)
                    {
                        case ExistsEvent.Coverage:
                            break;
                        case ExistsEvent.CoverageAll:
                            folderCoverageAll = true;
                            break;
                        case ExistsEvent.Skip:
                            if (copyHandler != null)
                            {
                                // A skipped folder adds its local byte total to UseSize so overall
                                // progress can still reach TotalSize.
                                FileStructItem structItem = GetComputerFileStructItem(sourceFileName);
                                copyEventArgs.CopySourceFileName = sourceFileName;
                                copyEventArgs.CopyDestFileName = destFileName;
                                copyEventArgs.UseSize += structItem.FilesSize;
                                copyHandler(this, copyEventArgs);
                            }
                            return false;
                        case ExistsEvent.Cancel:
                            m_StopFileCopy = true;
                            return false;
                    }


                }
            }

            // Subfolders are uploaded before the files of this folder, each with its own name
            // appended to the device path.
            string[] sourceDirectoryList = Directory.GetDirectories(sourceFileName);
            foreach (string sourceDirectoryString in sourceDirectoryList)
            {
                // Checked before each child, so a cancel stops the walk at the next entry.
                if (m_StopFileCopy)
                    return false;
                string destDirectoryString = destFileName + Path.GetFileName(sourceDirectoryString.TrimEnd('\\'));
                CopyDirectoryToDevice(sourceDirectoryString, destDirectoryString, overwrite);
            }
            string[] sourceFileList = Directory.GetFiles(sourceFileName);
            foreach (string sourceFileString in sourceFileList)
            {
                if (m_StopFileCopy)
                    return false;
                // Index counts every file started, including those inside folders, matching the
                // Count computed from the local sizing.
                copyEventArgs.Index += 1;
                CopyFileToDevice(sourceFileString, destFileName + Path.GetFileName(sourceFileString), overwrite);
            }

            // True means the recursion finished without being stopped, not that every child copied
            // successfully.
            return true;
        }
        #endregion

    }
}
