/*
 * Decodes binary messages that arrive through SocketAgent.Instance and republishes them as typed
 * .NET events. The single instance is built on the first read of Instance and subscribes to
 * OnReceiveCompleted in its constructor, so nothing is decoded before some code reads Instance.
 * Each message begins with an Int32 id, and Instance_OnReceiveCompleted switches on it and hands
 * the same ByteReader to a parser. The parser reads the remaining fields in a fixed order and
 * raises the matching event only when it has subscribers. The order of Read calls in each parser
 * is the message layout, so a field added or moved on one side must be mirrored here.
 */
using System;
using System.IO;

namespace M8Device
{
    public class SocketMessage
    {
        #region Message ID Code

        /// <summary>
        /// Values of the leading Int32 of each message. ContactNofify has no explicit value, so it
        /// is 0x801, one past SmsNotify.
        /// </summary>
        public enum MsgID
        {
            //Common 
            AgentConnect = 0,
            InstallApp = 10,

            //Pim 
            ContactChange = 100,

            //File 
            FileChange = 110,

            // from device 
            SmsNotify = 0x800,
            ContactNofify,
        }

        #endregion

        #region Contacts
        public delegate void PIMChangeDelegate(object sender, PIMChangeInfo args);
        #endregion

        #region WindowsExplore
        public delegate void FileChangeDelegate(object sender, FileChangeInfo args);
        #endregion

        #region Install

        public delegate void InstallProgressDelegate(object sender, InstallProgressInfo args);
        public delegate void InstallDeleteDelegate(object sender, InstallDeleteInfo args);
        public delegate void InstallSelectDelegate(object sender, InstallSelectInfo args);
        public delegate void InstallCloseDelegate(object sender, bool args);

        #endregion

        #region Register
        public delegate void RegisterDelegate(object sender, RegisterInfo args);
        #endregion

        #region 

        public delegate void AgentConnectDelegate(object sender, DeviceArgs e);

        #endregion

        #region Event

        /// <summary>
        /// Install events are raised with a null sender; all other events pass this instance as
        /// sender.
        /// </summary>
        public event AgentConnectDelegate AgentConnect = null;
        public event InstallProgressDelegate DisplayInstallProgress;//手机安装界面显示
        public event InstallDeleteDelegate DisplayInstallDelete;//手机询问是否退出安装
        public event InstallSelectDelegate DisplayInstallSelect;//手机选择安装路径
        public event InstallCloseDelegate DisplayInstallClose;//关闭安装对话框

        public event PIMChangeDelegate ContactChangeEvent = null;
        public event PIMChangeDelegate CalendarChangeEvent = null;
        public event PIMChangeDelegate TaskChangeEvent = null;
        public event FileChangeDelegate FileChangeEvent = null;

        public event DBNotify SmsNotify = null;
        public event DBNotify ContactNofity = null;

        public event RegisterDelegate RegistereEvent = null;

        #endregion

        #region Instance

        /// <summary>
        /// Private so the only instance comes from Instance. Subscribing here attaches the handler
        /// once per instance, and nothing detaches it.
        /// </summary>
        private SocketMessage()
        {
            SocketAgent.Instance.OnReceiveCompleted += new SocketAgent.ReceiveCompleted(Instance_OnReceiveCompleted);
        }
        private static SocketMessage instance = null;
        public static SocketMessage Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new SocketMessage();
                }
                return instance;
            }
        }

        #endregion

        #region receive


        private void Instance_OnReceiveCompleted(object sender, SocketArgs e)
        {
            byte[] bytes = e.Data;
            // Null or empty payloads are dropped before the id is read.
            if (bytes == null || bytes.Length == 0)
            {
                return;
            }

            ByteReader reader = new ByteReader(ref bytes);
            // Casting an int to an enum never throws, so an id with no case here, for example 5,
            // reaches default and the message is dropped without reading further.
            MsgID msgID = (MsgID)reader.ReadInt32();

            switch (msgID)
            {
                #region CommonEvent
                case MsgID.AgentConnect:
                    // The connect payload after the id is a single string, stored as Model.
                    DeviceArgs dargs = new DeviceArgs();
                    dargs.Model = reader.ReadString();
                    if (AgentConnect != null)
                    {
                        this.AgentConnect(this, dargs);
                    }
                    break;

                case MsgID.InstallApp:
                    GetInstallInfo(reader);
                    break;
                #endregion

                case MsgID.ContactChange:

                    GetPIMMessage(reader);

                    break;

                    //文件传输
                case MsgID.FileChange:

                    GetFileMessage(reader);

                    break;

                case MsgID.SmsNotify:
                    ParseSmsNotify(reader);
                    break;
                case MsgID.ContactNofify:
                    ParseContactNofity(reader);
                    break;

                // Id 0xFFFF has no MsgID member but is still routed to the registration parser.
                case (MsgID)0xFFFF:
                    GetRegister(reader);
                    break;

                default:
                    break;
            }
        }
        #region Pim

        /// <summary>
        /// Reads object id, default folder and change type, then a byte array only for remotely
        /// created or changed items; other change types leave Stream unset. Routing happens after
        /// parsing, so the payload is read even when no handler is attached. Folders other than
        /// contacts, calendar and tasks are parsed and then dropped.
        /// </summary>
        private void GetPIMMessage(ByteReader read)
        {
            PIMChangeInfo info = new PIMChangeInfo();

            info.OID = read.ReadInt32();
            info.DefaultFolder = (OlDefaultFolders)read.ReadInt32();
            info.uType = (PimItemChangeType)read.ReadInt32();

            switch (info.uType)
            {
                case PimItemChangeType.PIM_ITEM_CREATED_REMOTE:
                case PimItemChangeType.PIM_ITEM_CHANGED_REMOTE:

                    info.Stream = read.ReadByteArray();

                    break;
            }

            //将命令转发到相关模块处理
            switch (info.DefaultFolder)
            {

                case OlDefaultFolders.olFolderContacts:

                    if (this.ContactChangeEvent != null)
                        this.ContactChangeEvent(this, info);

                    break;

                case OlDefaultFolders.olFolderCalendar:

                    if (this.CalendarChangeEvent != null)
                        this.CalendarChangeEvent(this, info);

                    break;

                case OlDefaultFolders.olFolderTasks:
                    if (this.TaskChangeEvent != null)
                        this.TaskChangeEvent(this, info);
                    break;
            }

        }
        #endregion

        #region Install

        /// <summary>
        /// Every install message carries a sub-type and a window handle before its own fields.
        /// Sub-type 0 raises DisplayInstallProgress, 1 DisplayInstallSelect, 2 DisplayInstallDelete
        /// and 3 DisplayInstallClose. Any other sub-type reads only those two values and raises
        /// nothing.
        /// </summary>
        private void GetInstallInfo(ByteReader read)
        {
            int type = read.ReadInt32();
            int hWnd = read.ReadInt32();

            switch (type)
            {
                // Layout: three (Int32 type, string) message pairs, then progress type, minimum,
                // maximum and current value as Int32s.
                case 0:
                    {
                        InstallProgressInfo args = new InstallProgressInfo();
                        args.hWnd = hWnd;
                        args.iTypeMessage = read.ReadInt32();
                        args.strMessage = read.ReadString();
                        args.iTypeMessage2 = read.ReadInt32();
                        args.strMessage2 = read.ReadString();
                     args.iTypeMessage3 = read.ReadInt32();
                        args.strMessage3 = read.ReadString();
                        args.iTypeProgress = read.ReadInt32();
                        args.iMin = read.ReadInt32();
                        args.iMax = read.ReadInt32();
                        args.iValue = read.ReadInt32();
                        if (this.DisplayInstallProgress != null)
                            this.DisplayInstallProgress(null, args);
                    }
                    break;
                // Layout: two message pairs, five radio-option pairs, then required-size and
                // available-size pairs, each pair an Int32 type followed by a string.
                case 1:
                    {
                        InstallSelectInfo args = new InstallSelectInfo();
                        args.hWnd = hWnd;
                        args.iTypeMessage = read.ReadInt32();
                        args.strMessage = read.ReadString();
                        args.iTypeMessage2 = read.ReadInt32();
                        args.strMessage2 = read.ReadString();
                        args.iTypeRadio1 = read.ReadInt32();
                        args.strRadio1 = read.ReadString();
                        args.iTypeRadio2 = read.ReadInt32();
                        args.strRadio2 = read.ReadString();
                        args.iTypeRadio3 = read.ReadInt32();
                        args.strRadio3 = read.ReadString();
                        args.iTypeRadio4 = read.ReadInt32();
                        args.strRadio4 = read.ReadString();
                        args.iTypeRadio5 = read.ReadInt32();
                        args.strRadio5 = read.ReadString();
                        args.iTypeNeedSize = read.ReadInt32();
                        args.strNeedSize = read.ReadString();
                        args.iTypeAvaiSize = read.ReadInt32();
                        args.strAvaiSize = read.ReadString();
                        if (DisplayInstallSelect != null)
                            this.DisplayInstallSelect(null, args);
                    }
                    break;
                // Layout: four strings with no type codes: message, title, OK text and cancel
                // text.
                case 2:
                    {
                        InstallDeleteInfo args = new InstallDeleteInfo();
                        args.hWnd = hWnd;
                        args.strMessage = read.ReadString();
                        args.strTitle = read.ReadString();
                        args.strOK = read.ReadString();
                        args.strCancel = read.ReadString();
                        if (DisplayInstallDelete != null)
                            this.DisplayInstallDelete(null, args);
                    }
                    break;
                // Close has no fields after the window handle; the handler always receives true.
                case 3:
                    if (DisplayInstallClose != null)
                        this.DisplayInstallClose(null, true);
                    break;
            }
        }
        #endregion

        #region FileManagement
        /// <summary>
        /// Unlike the other parsers, this one reads nothing when FileChangeEvent has no subscriber.
        /// Skipping the reads has no side effect, because each message gets its own reader.
        /// </summary>
        private void GetFileMessage(ByteReader read)
        {
            if (this.FileChangeEvent != null)
            {
                FileChangeInfo info = new FileChangeInfo();
                info.EventID = (FileEventID)read.ReadInt32();
                info.OldFileName = read.ReadString();
                byte[] oldbytes = read.ReadByteArray();
                // A FileItem is built only when both the name and its bytes are non-empty;
                // otherwise OldItem keeps its default value. The same rule applies to NewItem
                // below.
                if (!string.IsNullOrEmpty(info.OldFileName) && oldbytes != null &&  oldbytes.Length > 0 )
                {
                    info.OldItem = new FileItem(oldbytes, info.OldFileName); 
                }

                info.NewFileName = read.ReadString();
                byte[] newbytes = read.ReadByteArray();
                if (!string.IsNullOrEmpty(info.NewFileName) && newbytes != null && newbytes.Length > 0)
                {
                    info.NewItem = new FileItem(newbytes, info.NewFileName); 
                }
                this.FileChangeEvent(this, info);
            }
        }
        #endregion

        #region Notify
        /// <summary>
        /// notity类型参数类，如sms,contact,calendar,task等
        /// </summary>
        public class DBEventArgs : EventArgs
        {
            /// <summary>
            /// 参是数据库记录ceoid
            /// </summary>
            public int CeOID;

            //参数是通知的类型，如create,change,delete
            public DBChangeType Type;

            public DBEventArgs(DBChangeType type, int ceOID)
            {
                this.Type = type;
                this.CeOID = ceOID;
            }
        }

        /// <summary>
        /// Codes carried in notify messages. The parsers cast the received Int32 without checking,
        /// so a value outside these three reaches handlers as an unnamed DBChangeType.
        /// </summary>
        public enum DBChangeType : int
        {
            Created = 0x401,
            Deleted = 0x403,
            Changed = 0x406,
        }

        public delegate void DBNotify(object sender, DBEventArgs args);

        /// <summary>
        /// Layout after the id: change type, then record id, both Int32. The handler is invoked
        /// inside the try, so an exception thrown by a subscriber is swallowed along with read
        /// errors.
        /// </summary>
        private void ParseContactNofity(ByteReader reader)
        {
            try
            {
                int type = reader.ReadInt32();
                int ceoid = reader.ReadInt32();

                if (this.ContactNofity != null)
                {
                    this.ContactNofity(this, new DBEventArgs((DBChangeType)type, ceoid));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same layout and error handling as ParseContactNofity, raising SmsNotify instead.
        /// </summary>
        private void ParseSmsNotify(ByteReader reader)
        {
            try
            {
                int type = reader.ReadInt32();
                int ceoid = reader.ReadInt32();
                if (this.SmsNotify != null)
                    this.SmsNotify(this, new DBEventArgs((DBChangeType)type, ceoid));
            }
            catch
            {
            }
        }
        #endregion

        #region Register
        /// <summary>
        /// Layout after the id: an Int32 result code followed by a result string. Unlike the notify
        /// parsers, read errors here are not caught and propagate to the receive handler's caller.
        /// </summary>
        private void GetRegister(ByteReader read)
        {
            RegisterInfo args = new RegisterInfo();

            args.ResultID = read.ReadInt32();
            args.ResultStr = read.ReadString();
            if (this.RegistereEvent != null)
            {
                this.RegistereEvent(this, args);
            }
        }
        #endregion

        #endregion

    }
}
