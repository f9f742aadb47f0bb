using System;
using System.Collections.Specialized;
using System.IO;

namespace M8Device
{
	/// <summary>
	/// 文件信息类
	/// </summary>
	public class FileInformation
	{
		/// <summary>
		/// Returns the internal 512-byte buffer itself, not a copy, so a caller filling the array
		/// fills this object. Converting a null FileInformation throws.
		/// </summary>
		public static implicit operator byte[](FileInformation fi)
		{ return fi.data;}

		/// <summary>
		/// Fixed layout read by the properties below: attributes at 0, three 8-byte file times at
		/// 4, 12 and 20, the size's high and low words at 28 and 32, and a 256-byte UTF-16 name
		/// at 40, ending at byte 296.
		/// </summary>
		byte[] data=new byte[512];
		
		/// <summary>
		/// 获取文件属性
		/// </summary>
		public int FileAttributes
		{
			get
			{
				return BitConverter.ToInt32(data, 0);
			}
		}

		/// <summary>
		/// 获取或文件创建时间
		/// </summary>
		public DateTime CreateTime
		{
			get
			{
				long systemTime=BitConverter.ToInt64(data, 4);
                // FromFileTime takes 100-nanosecond ticks since 1601 UTC and returns local time.
                // It throws ArgumentOutOfRangeException for a negative or too-large value, and the
                // same holds for the two times below.
                return DateTime.FromFileTime(systemTime);
			}
		}

		/// <summary>
		/// 获取文件访问时间
		/// </summary>
		public DateTime LastAccessTime
		{
			get
			{
				long systemTime=BitConverter.ToInt64(data, 12);
                return DateTime.FromFileTime(systemTime);
			}
		}

		/// <summary>
		/// 获取文件最后更改时间
		/// </summary>
		public DateTime LastWriteTime
		{
			get
			{
				long systemTime=BitConverter.ToInt64(data, 20);
                return DateTime.FromFileTime(systemTime);
			}
		}
		
		/// <summary>
		/// 获取文件长度
		/// </summary>
		public long FileSize
		{
			get
			{
				return ((long)BitConverter.ToUInt32(data, 28) << 32) | BitConverter.ToUInt32(data, 32);
			}
		}
		
		/// <summary>
		/// 获取文件名
		/// </summary>
		public string FileName
		{
			get
			{
				// 256 bytes hold 128 UTF-16 characters. Only trailing NULs are trimmed, so a name
				// filling all 128 characters comes back whole.
				return System.Text.Encoding.Unicode.GetString(data,40,256).TrimEnd('\0');
			}			
		}
			
	}
	
	/// <summary>
	/// List of FileInformation
	/// </summary>
	public class FileList:System.Collections.CollectionBase
	{
		/// <summary>
		/// 使用默认构造函数实例化 FileList
		/// </summary>
		internal FileList()
		{}
		/// <summary>
		/// 根据索引获取FileInformation
		/// </summary>
		public FileInformation this[int index]
		{
			get{ return (FileInformation)List[index]; }
		}
		/// <summary>
		/// 添加FileInformation
		/// </summary>
		/// <param name="fi"></param>
		internal void Add(FileInformation fi)
		{
			List.Add(fi);
		}
	}

    /// <summary>
	/// 文件设备接口类
	/// </summary>
	public class FileDevice
	{
		/// <summary>
		/// Values match the Win32 ShowWindow constants. Shell sends them to the device as a plain
		/// int.
		/// </summary>
		public enum ShowFlags
		{
			SW_HIDE = 0,
			SW_SHOWNORMAL = 1,
			SW_SHOWNOACTIVATE = 4,
			SW_SHOW = 5,
			SW_MINIMIZE = 6,
			SW_SHOWNA = 8,
			SW_SHOWMAXIMIZED = 3,
			SW_MAXIMIZE = 3,
			SW_RESTORE = 9,
		}

		/// <summary>
		/// 获取文件信息
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public static FileItem GetFile(string path)
		{
			StringCollection paths = new StringCollection();
			paths.Add(path);
            System.Collections.Generic.List<FileItem> items = FileHelper.GetFiles(paths);
			// Null both when the path yields nothing and when it yields more than one item.
			if (items.Count == 1)
				return items[0];
			else
				return null;
		}

		/// <summary>
		/// 复制指定设备上的文件。本地文件不会被改变
		/// </summary>
		/// <param name="sourceFileName">
		/// 要被复制的文件，如"\\Temp\\Temp.txt"
		/// 注意绝对路径</param>
		/// <param name="destFileName">
		/// 文件被复制到的位置，如"\\Storage Card\\Temp.txt"
		/// 注意绝对路径
		/// 如果目标文件已经存在，将不会被覆盖</param>
		/// <returns></returns>
		public static bool Copy(string sourceFileName, string destFileName)
		{
			// Passes overwrite as false, so an existing destination is left as it is.
			return Copy(sourceFileName, destFileName, false);
		}
		
		/// <summary>
		/// 复制指定设备上的文件。本地文件不会被改变
		/// </summary>
		/// <param name="sourceFileName">
		/// 要被复制的文件，如"\\Temp\\Temp.txt"
		/// 注意绝对路径</param>
		/// <param name="destFileName">
		/// 文件被复制到的位置，如"\\Storage Card\\Temp.txt"
		/// 注意绝对路径</param>
		/// <param name="overwrite">
		/// 如果目标文件已经存在，是否覆盖</param>
		/// <returns></returns>
		public static bool Copy(string sourceFileName, string destFileName, bool overwrite)
		{
			// Any exception becomes false, and its details go only to the console.
			try
			{
                Device.Instance.RAPI.CopyFileOnDevice(sourceFileName, destFileName, overwrite);
				return true;
			}
			catch(Exception ex)
			{
                System.Console.WriteLine(ex.ToString());
				return false;
			}
		}
		
		/// <summary>
		/// Moves a file or a directory, and its contents, to a new location
		/// </summary>
		/// <param name="sourceFileName">
				/// 要被移动的文件，如"\\Temp\\Temp.txt"
		/// 注意绝对路径</param>
		/// <param name="destFileName">
		/// 文件被移动到的位置，如"\\Storage Card\\Temp.txt"
		/// 注意绝对路径</param>
		public static bool Move(string sourceFileName, string destFileName)
		{
			try
			{
				Device.Instance.RAPI.MoveDeviceFile(sourceFileName, destFileName);
				return true;
			}
			catch(Exception ex)
			{
                System.Console.WriteLine(ex.ToString());
				return false;
			}
		}

		/// <summary>
		/// 确定指定的文件是否存在。如果文件和目录都存在，将检查文件
		/// </summary>
		/// <param name="path">
		/// 要检查的文件，如"\\Temp\\Temp.txt"
		/// 注意绝对路径</param>
		/// <returns></returns>
		public static bool Exists(string path)
		{
			try
			{
				// A missing path throws and yields false. A directory also yields false, so only a
				// non-directory entry counts.
				RAPI.RAPIFileAttributes attrib = Device.Instance.RAPI.GetDeviceFileAttributes(path);
				if((attrib & RAPI.RAPIFileAttributes.Directory) != RAPI.RAPIFileAttributes.Directory)
					return true;
			}
			catch(Exception)
			{
			}
			return false;
		}

		/// <summary>
		/// 删除指定的文件
		/// </summary>
		/// <param name="path">
		/// 要删除的文件，如"\\Temp\\Temp.txt"
		/// 注意绝对路径</param>
		public static bool Delete(string path)
		{
			try
			{
				Device.Instance.RAPI.DeleteDeviceFile(path);
				return true;
			}
			catch(Exception ex)
			{
                System.Console.WriteLine(ex.ToString());
				return false;
			}
		}

		public static bool Shell(string FileName)
		{
			return Shell(FileName, string.Empty, ShowFlags.SW_SHOWNORMAL);
		}

		/// <summary>
		/// 执行指定的文件
		/// </summary>
		/// <param name="FileName">要执行的文件，如"\\Windows\\iexplore.exe"</param>
		/// <param name="Parameter">要向文件传递的参数</param>
		/// <param name="flags">文件的显示方式</param>
		/// <returns></returns>
		public static bool Shell(string FileName, string Parameter, ShowFlags flags)
		{			
			// Field order is the request layout: file name, then parameter, then the show flag as
			// a 32-bit int.
			ByteWriter writer=new ByteWriter();
			writer.Write(FileName);
			writer.Write(Parameter);
			writer.Write((int)flags);
			
			byte[] buff=Device.Instance.Command.Invoke(Function.ShellFile, writer.Buffer);
			
			// An empty or null reply counts as success. Otherwise a nonzero first int32 means
			// success.
			if(buff!=null && buff.Length>0)
			{
				ByteReader reader=new ByteReader(ref buff);
				return reader.ReadInt32()==0?false:true;
			}
			else
				return true;
		}

		/// <summary>
		/// Renames a specified file or directory. 
		/// </summary>
		/// <param name="ExistingFileName">要重新命名的文件，如"\\Windows\\iexplore.exe"</param>
		/// <param name="FileName">文件的新名称</param>
		/// <returns></returns>
		public static bool Rename(string ExistingFileName, string FileName)
		{
			try
			{
				// Keeps the source directory and treats FileName as a bare name. TrimEnd avoids a
				// doubled separator at the root: "\\a.txt" renamed to "b.txt" gives "\\b.txt", and
				// "\\Windows\\a.exe" gives "\\Windows\\b.exe". A path with no directory makes dir
				// null, and the resulting exception yields false.
				string dir=Path.GetDirectoryName(ExistingFileName);
				string dest=dir.TrimEnd('\\') + "\\" + FileName;
				Device.Instance.RAPI.MoveDeviceFile(ExistingFileName, dest);
			}
			catch(Exception)
			{
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// 获取文件相关联的应用程序的版本
		/// </summary>
		/// <param name="appFileName">应用程序的路径</param>
		/// <returns></returns>
		public static string GetAppVersion(string appFileName)
		{
			ByteWriter writer=new ByteWriter();
			writer.Write(appFileName);
			byte[] buff=Device.Instance.Command.Invoke(Function.GetAgentVersion, writer.Buffer);
			
			// An empty or null reply yields string.Empty, never null.
			if(buff!=null && buff.Length>0)
			{
				ByteReader reader=new ByteReader(ref buff);
				return reader.ReadString();
			}
			else
				return string.Empty;
		}

	}
}
