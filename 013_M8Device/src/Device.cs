using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections.Specialized;
using System.Drawing.Imaging;
using System.IO;
using Microsoft.Win32;

namespace M8Device
{
    /// <summary>
    /// Photo.GetThumbnail()
    /// Get information and thumbnail data of photo on windows mobile devices.
    /// </summary>
    public class Photo
    {
        /// <summary>
        /// Get information and thumbnail data of photo on windows mobile devices.
        /// </summary>
        /// <param name="path">photo file path</param>
        /// <returns>information and thumbnail data</returns>
        public static PhotoItem GetThumbnail(string path)
        {
            StringCollection paths = new StringCollection();
            paths.Add(path);

            // Returns null unless exactly one item came back, including when the device returns
            // nothing.
            List<PhotoItem> items = GetThumbnail(paths);
            if (items.Count == 1)
            {
                return items[0];
            }
            else
            {
                return null;
            }


        }
        /// <summary>
        /// Get information and thumbnail data of photo on windows mobile devices.
        /// </summary>
        /// <param name="pathList">photo file path list</param>
        /// <returns>information and thumbnail data list</returns>
        /// <example>
        /// <code>
        /// string sPath = @"\My Document\My Pictures\sample.jpg";
        /// StringCollection objCollection = new StringCollection();
        /// objCollection.Add(sPath);
        /// List&lt;PhotoItem&gt; objList = Photo.GetThumbnail(objCollection);
        /// if (objList.Count == 1) {
        ///    PhotoItem item = objList[0];
        ///    string s = string.Empty;
        ///    s += "PhotoWidth:" + item.PhotoWidth + "\n";
        ///    s += "PhotoHeight:" + item.PhotoHeight + "\n";
        ///    s += "PhotoTileWidth:" + item.PhotoTileWidth + "\n";
        ///    s += "PhotoTileHeight:" + item.PhotoTileHeight + "\n";
        ///    s += "PhotoXDpi:" + item.PhotoXDpi + "\n";
        ///    s += "PhotoYDpi:" + item.PhotoYDpi + "\n";
        ///    s += "PhotoFlags:" + item.PhotoFlags + "\n";
        ///    s += "ThumbWidth:" + item.ThumbWidth + "\n";
        ///    s += "ThumbHeight:" + item.ThumbHeight + "\n";
        ///    s += "ThumbTileWidth:" + item.ThumbTileWidth + "\n";
        ///    s += "ThumbTileHeight:" + item.ThumbTileHeight + "\n";
        ///    s += "ThumbXdpi:" + item.ThumbXdpi + "\n";
        ///    s += "ThumbYdpi:" + item.ThumbYdpi + "\n";
        ///    s += "ThumbFlags:" + item.ThumbFlags + "\n";
        ///    FORM.AppendText(s);
        ///
        ///    //Save ThumbData to File
        ///    string filePath = @"E:\sample1.BMP";
        ///    FileStream fs = File.Open(filePath, FileMode.Create);
        ///    fs.Write(item.ThumbData, 0, item.ThumbData.Length);
        ///    fs.Flush();
        ///    fs.Close();
        /// }
        /// </code>
        /// </example>
        public static List<PhotoItem> GetThumbnail(StringCollection pathList)
        {
            List<PhotoItem> list = new List<PhotoItem>();

            // Paths are written in order into one request buffer, so the device receives the whole
            // batch in a single call.
            ByteWriter bw = new ByteWriter();
            foreach (string sPath in pathList)
            {
                bw.Write(sPath);
            }

            byte[] bytes = Device.Instance.Command.Invoke(Function.GetPhotoThumbnail, bw.Buffer);
            // A null or empty reply yields an empty list, not an error.
            if (bytes != null && bytes.Length > 0)
            {
                ByteReader br = new ByteReader(ref bytes);
                while (!br.IsEnd)
                {
                    // Each record is a length-prefixed block, read as its own stream so an empty
                    // block can be skipped.
                    byte[] block = br.ReadByteArray();

                    ByteReader blockReader = new ByteReader(ref block);
                    if (!blockReader.IsEnd)
                    {
                        PhotoItem item = new PhotoItem();
                        // Field order must match the device reply exactly: source path, seven
                        // photo ints, seven thumbnail ints, then the thumbnail bytes.
                        item.SourcePhotoFilePath = blockReader.ReadString();
                        item.PhotoWidth = blockReader.ReadInt32();
                        item.PhotoHeight = blockReader.ReadInt32();
                        item.PhotoTileWidth = blockReader.ReadInt32();
                        item.PhotoTileHeight = blockReader.ReadInt32();
                        item.PhotoXDpi = blockReader.ReadInt32();
                        item.PhotoYDpi = blockReader.ReadInt32();
                        item.PhotoFlags = blockReader.ReadInt32();
                        item.ThumbWidth = blockReader.ReadInt32();
                        item.ThumbHeight = blockReader.ReadInt32();
                        item.ThumbTileWidth = blockReader.ReadInt32();
                        item.ThumbTileHeight = blockReader.ReadInt32();
                        item.ThumbXdpi = blockReader.ReadInt32();
                        item.ThumbYdpi = blockReader.ReadInt32();
                        item.ThumbFlags = blockReader.ReadInt32();
                        item.ThumbData = blockReader.ReadByteArray();

                        list.Add(item);
                    }
                }
            }
            return list;
        }
    }


    /// <summary>
    /// Switches file-change notifications on the device on or off.
    /// </summary>
    public class FileNotify
    {
        /// <summary>
        /// Enable To Receive File Change Event
        /// </summary>
        public static bool AddNotify()
        {
            // An empty path with recursion on is the default watch.
            return AddNotify(string.Empty, true);
        }
        /// <summary>
        /// Add File Watcher On Device
        /// </summary>
        /// <param name="WatcherPath">Windows Mobile Device File Watch Path</param> ///<param name="fRecursive">watch sub folders</param>
        /// <returns>if add watch successfully, return true</returns>
        public static bool AddNotify(string WatcherPath, bool fRecursive)
        {
            return Notify(1, WatcherPath, fRecursive);
        }
        /// <summary>
        /// Disable To Receive File Change Event
        /// </summary>
        /// <returns>if success remove watcher, return true</returns>
        public static bool ReduceNotify()
        {
            // Sends -1 to undo one earlier AddNotify; the path and recursion flag carry no meaning
            // here.
            return Notify(-1, string.Empty, false);
        }

        /// <summary>
        /// addNumber is sent as the first field so that +1 adds and -1 removes.
        /// </summary>
        private static bool Notify(int addNumber, string WatcherPath, bool fRecursive)
        {
            ByteWriter bw = new ByteWriter();
            bw.Write(addNumber);
            bw.Write(WatcherPath);
            bw.Write(fRecursive);

            byte[] bytes = Device.Instance.Command.Invoke(Function.FileNotify, bw.Buffer);
            // The reply is ignored, so the result is always true.
            return true;
        }
    }

    public class DebugDLL
    {
        /// <summary>
        /// -1 means not checked yet; the file check runs once and the result is cached for the
        /// process lifetime.
        /// </summary>
        private static int existDebug = -1;
        public static bool IsDebug
        {
            get
            {
                if (existDebug == -1)
                {
                    // Debug mode depends only on whether Debug.dll exists next to the executable;
                    // its contents are never read.
                    if (System.IO.File.Exists(System.Windows.Forms.Application.StartupPath.TrimEnd(new char[] { '\\' }) + @"\Debug.dll"))
                    {
                        existDebug = 1;
                    }
                    else
                    {
                        existDebug = 0;
                    }
                }
                return existDebug == 0 ? false : true;
            }
        }
    }
}

namespace M8Device
{
    /// <summary>
    /// Raised when the phone goes away.
    /// </summary>
    public delegate void InactiveHandler();

    /// <summary>
    /// The connected phone: the command channel over the agent socket, the RAPI session and the
    /// agent DLL on the phone. The socket is opened when the instance is first used.
    /// </summary>
    public class Device
    {
        private static Device instance = null;
        private static readonly object instanceLock = new object();

        private readonly Command command = new Command();
        private readonly Agent agent = new Agent();

        public event InactiveHandler Disconnect;

        private Device()
        {
            // SocketMessage subscribes to the socket before it opens, so the AgentConnect push
            // that follows the connection is not lost.
            SocketMessage message = SocketMessage.Instance;
            SocketAgent.Instance.Disconnected += delegate
            {
                InactiveHandler handler = Disconnect;
                if (handler != null)
                    handler();
            };
            SocketAgent.Instance.Connect();
        }

        public static Device Instance
        {
            get
            {
                lock (instanceLock)
                {
                    if (instance == null)
                        instance = new Device();
                    return instance;
                }
            }
        }

        public Command Command
        {
            get { return command; }
        }

        public RAPI RAPI
        {
            get { return RAPI.Instance; }
        }

        public Agent Agent
        {
            get { return agent; }
        }

        public bool IsConnected
        {
            get { return SocketAgent.Instance.IsConnected; }
        }

        /// <summary>
        /// Closes the socket and the RAPI session; Disconnect is raised when the socket closes.
        /// </summary>
        public void Shutdown()
        {
            SocketAgent.Instance.Close();
            RAPI.Instance.Disconnect();
        }
    }

    /// <summary>
    /// The agent DLL on the phone that RAPI.Invoke (CeRapiInvoke) calls into.
    /// </summary>
    public class Agent
    {
        public string AgentDevicePath
        {
            get { return @"\Windows\M8Agent.dll"; }
        }
    }

    /// <summary>
    /// Sends one request to the phone agent and waits for its reply.
    /// </summary>
    public class Command
    {
        /// <summary>
        /// Milliseconds to wait for a reply.
        /// </summary>
        private const int timeout = 30000;

        /// <summary>
        /// Returns the reply payload, or null when the phone did not answer.
        /// </summary>
        public byte[] Invoke(Function function, byte[] data)
        {
            byte[] reply;
            Invoke(function, data, out reply);
            return reply;
        }

        /// <summary>
        /// Returns the status the phone sent with its reply, or Error.Failed (reply null) when it
        /// is not connected or did not answer in time.
        /// </summary>
        public int Invoke(Function function, byte[] data, out byte[] reply)
        {
            return SocketAgent.Instance.Request((int)function, data, timeout, out reply);
        }
    }
}
