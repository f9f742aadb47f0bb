using System;
using System.Collections.Specialized;

namespace M8Device
{
    /// <summary>
    /// 复制文件或文件夹的信息
    /// </summary>
    public class CopyEventArgs
    {
        /// <summary>
        /// The start time is set when the object is built, so NowTime minus BeginTime counts from
        /// creation. If this object is made well before copying starts, set BeginTime again at the
        /// real start.
        /// </summary>
        public CopyEventArgs()
        {
            BeginTime = DateTime.Now;;
        }

        /// <summary>
        /// Index is meant to be read against Count, for example item 3 of 10. Neither setter checks
        /// the range.
        /// </summary>
        private int count = 0;
        /// <summary>
        /// 需要复制的文件和文件夹的总个数
        /// </summary>
        public int Count
        {
            get
            {
                return this.count;
            }
            set
            {
                this.count = value;
            }
        }

        private int index = 0;
        /// <summary>
        /// 当前的文件或文件夹的索引
        /// </summary>
        public int Index
        {
            get
            {
                return this.index;
            }
            set
            {
                this.index = value;
            }
        }

        /// <summary>
        /// Overall progress is UseSize over TotalSize. For example, 512 of 2048 bytes gives 25%. A
        /// TotalSize of zero, as for empty files or folders only, must be guarded before dividing.
        /// </summary>
        private long totalsize = 0;
        /// <summary>
        /// 复制文件内容的总大小，单位是byte
        /// </summary>
        public long TotalSize
        {
            get
            {
                return this.totalsize;
            }
            set
            {
                this.totalsize = value;
            }
        }

        private long usesize = 0;
        /// <summary>
        /// 已经复制的大小，单位是byte
        /// </summary>
        public long UseSize
        {
            get
            {
                return this.usesize;
            }
            set
            {
                this.usesize = value;
            }
        }

        private string copySourceFileName = string.Empty;
        /// <summary>
        /// 当前正在复制的源文件名称
        /// </summary>
        public string CopySourceFileName
        {
            get
            {
                return this.copySourceFileName;
            }
            set
            {
                this.copySourceFileName = value;
            }
        }

        private string copyDestFileName = string.Empty;
        /// <summary>
        /// 当前正在复制的目的文件名称
        /// </summary>
        public string CopyDestFileName
        {
            get
            {
                return this.copyDestFileName;
            }
            set
            {
                this.copyDestFileName = value;
            }
        }

        /// <summary>
        /// The per-file pair works the same way as the total pair, but only for the current file.
        /// It is reset per file by whoever fills it in.
        /// </summary>
        private long copyFileTotalSize = 0;
        /// <summary>
        /// 正在复制的文件总大小
        /// </summary>
        public long CopyFileTotalSize
        {
            get
            {
                return this.copyFileTotalSize;
            }
            set
            {
                this.copyFileTotalSize = value;
            }
        }

        private long copyFileUseSize = 0;
        /// <summary>
        /// 正在复制的文件已复制大小
        /// </summary>
        public long CopyFileUseSize
        {
            get
            {
                return this.copyFileUseSize;
            }
            set
            {
                this.copyFileUseSize = value;
            }
        }

        /// <summary>
        /// The getter hands out the collection itself, not a copy, so callers adding to it change
        /// this object. The setter accepts null, which later readers must allow for.
        /// </summary>
        private StringCollection successFile=new StringCollection();
        /// <summary>
        /// 复制成功的文件数组
        /// </summary>
        public StringCollection SuccessFile
        {
            get
            {
                return this.successFile;
            }
            set
            {
                successFile = value;
            }
        }

        DateTime beginTime = DateTime.MinValue;
        /// <summary>
        /// 开始复制的时间
        /// </summary>
        public DateTime BeginTime
        {
            get
            {
                return this.beginTime;
            }
            set
            {
                this.beginTime = value;
            }
        }
        
        /// <summary>
        /// 现在的时间
        /// </summary>
        public DateTime NowTime
        {
            // This reads the clock on every access, so two reads in one handler can differ.
            get
            {
                return DateTime.Now;
            }
        }

        /// <summary>
        /// This uses the Direction type, not the CopyDirection enum nested in CopyExistsEventArgs.
        /// The two are separate types and do not convert implicitly.
        /// </summary>
        Direction way = Direction.CopyFromPC;
        /// <summary>
        /// 复制的方向
        /// </summary>
        public Direction CopyDirection
        {
            get
            {
                return this.way;
            }
            set
            {
                this.way = value;
            }
        }
    }

    /// <summary>
    /// 复制结束的信息
    /// </summary>
    public class CopyFinishEventArgs
    {
        public CopyFinishEventArgs()
        {
        }
    }

    
    /// <summary>
    /// 复制覆盖的信息
    /// </summary>
    public class CopyExistsEventArgs
    {
        bool isFolder = false;
        /// <summary>
        /// 复制文件文件夹的标志：true文件夹，false文件
        /// </summary>
        public bool IsFolder
        {
            get
            {
                return this.isFolder;
            }
            set
            {
                this.isFolder = value;
            }
        }

        /// <summary>
        /// This holds the source path in either copy direction.
        /// </summary>
        string source = string.Empty;
        /// <summary>
        /// 要复制的文件
        /// </summary>
        public string sourceFileName
        {
            get
            {
                return this.source;
            }
            set
            {
                this.source = value;
            }
        }

        string dest = string.Empty;
        /// <summary>
        /// 覆盖的对象
        /// </summary>
        public string destFileName
        {
            get
            {
                return this.dest;
            }
            set
            {
                this.dest = value;
            }
        }

        /// <summary>
        /// 复制的方向
        /// </summary>
        public enum CopyDirection
        {
            /// <summary>
            /// 从PC复制到设备
            /// </summary>
            ToDevice = 1,
            /// <summary>
            /// 从设备复制到PC
            /// </summary>
            FromDevice = 2,
        };

        /// <summary>
        /// ToDevice is 1 and FromDevice is 2, so no member is 0. A zero-valued cast matches neither
        /// name. The default here is FromDevice.
        /// </summary>
        CopyDirection direction = CopyDirection.FromDevice;
        /// <summary>
        /// 复制的方向
        /// </summary>
        public CopyDirection Direction
        {
            get
            {
                return this.direction;
            }
            set
            {
                this.direction = value;
            }
        }
    }

    /// <summary>
    /// 复制对象
    /// </summary>
    public class CopyStruct
    {
        /// <summary>
        /// Both paths start as empty strings, so a parameterless instance never returns null unless
        /// null is assigned later.
        /// </summary>
        string source = string.Empty;
        string dest = string.Empty;

        public CopyStruct()
        { }

        /// <summary>
        /// The arguments are stored as given, with no check for null or empty values.
        /// </summary>
        public CopyStruct(string sourceFileName,string destFileName)
        {
            source = sourceFileName;
            dest = destFileName;
        }

        /// <summary>
        /// 源文件名称
        /// </summary>
        public string SourceFileName
        {
            get
            {
                return this.source;
            }
            set
            {
                this.source = value;
            }
        }

        /// <summary>
        /// 目的文件名称
        /// </summary>
        public string DestFileName
        {
            get
            {
                return this.dest;
            }
            set
            {
                this.dest = value;
            }
        }
    }
}
