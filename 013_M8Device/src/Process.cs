using System;
using System.Collections.Generic;

namespace M8Device
{
    /// <summary>
    /// 进程管理类，获取设备端进程和窗口列表
    /// </summary>
    public class Process
    {
        /// <summary>
        /// 获取设备端的窗口列表
        /// </summary>
        public static List<WindowItem> WindowsList
        {
            // Every read of this property sends a fresh query to the device, so cache the result
            // rather than reading it in a loop. An empty list is returned when the device gives no
            // reply.
            get
            {
                List<WindowItem> list = new List<WindowItem>();
                // The query carries no arguments, so an empty buffer is sent.
                ByteWriter buffer = new ByteWriter();
                byte[] datas = Device.Instance.Command.Invoke(Function.QueryWindows, buffer.Buffer);
                if (datas != null && datas.Length > 0)
                {
                    ByteReader reader = new ByteReader(ref datas);
                    // Records are packed back to back with no count prefix, so reading runs until
                    // the reply is used up. The field order must match the device's layout:
                    // handle, process ID, name, path.
                    while (!reader.IsEnd)
                    {
                        WindowItem item = new WindowItem();
                        item.HWND = reader.ReadInt32();
                        item.PID = reader.ReadInt32();
                        item.Name = reader.ReadString();
                        item.Path = reader.ReadString();
                        
                        list.Add(item);
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// 获取设备端的进程列表
        /// </summary>
        public static List<ProcessItem> ProcessList
        {
            // Like WindowsList, each read queries the device again, and a missing or empty reply
            // gives an empty list.
            get
            {
                List<ProcessItem> list = new List<ProcessItem>();
                ByteWriter buffer = new ByteWriter();
                byte[] datas = Device.Instance.Command.Invoke(Function.QueryProcess, buffer.Buffer);
                if (datas != null && datas.Length > 0)
                {
                    ByteReader reader = new ByteReader(ref datas);
                    // Each process record is process ID, name, path. It has no handle field, so
                    // the layout differs from the window records.
                    while (!reader.IsEnd)
                    {
                        ProcessItem item = new ProcessItem();
                        item.PID = reader.ReadInt32();
                        item.Name = reader.ReadString();
                        item.Path = reader.ReadString();
                        list.Add(item);
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// These are action codes for Function.ProcessWork. The first int written picks the action
        /// and the second is its target.
        /// </summary>
        const int CLOSEWINDOWS = 1;
        const int CLOSEPROCESS = 2;
        const int SHOWWINDOWS = 3;
        
        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="hwnd">窗口句柄</param>
        public static int CloseWindows(int hwnd)
        {
            ByteWriter buffer = new ByteWriter();
            // The action code must be written before the handle because the device reads them in
            // that order.
            buffer.Write(CLOSEWINDOWS);
            buffer.Write(hwnd);
            byte[] datas = Device.Instance.Command.Invoke(Function.ProcessWork, buffer.Buffer);
            if (datas != null && datas.Length > 0)
            {
                ByteReader reader = new ByteReader(ref datas);
                return reader.ReadInt32();
            }
            // -1 means the device sent no reply. Otherwise the device's own result code is
            // returned unchanged.
            return -1;
        }

        /// <summary>
        /// 关闭进程
        /// </summary>
        /// <param name="PID">进程ID</param>
        public static int CloseProcess(int PID)
        {
            ByteWriter buffer = new ByteWriter();
            buffer.Write(CLOSEPROCESS);
            buffer.Write(PID);
            byte[] datas = Device.Instance.Command.Invoke(Function.ProcessWork, buffer.Buffer);
            if (datas != null && datas.Length > 0)
            {
                ByteReader reader = new ByteReader(ref datas);
                return reader.ReadInt32();
            }
            return -1;
        }
        public static bool ShowWindows(int hwnd)
        {
            ByteWriter buffer = new ByteWriter();
            buffer.Write(SHOWWINDOWS);
            buffer.Write(hwnd);
            byte[] datas = Device.Instance.Command.Invoke(Function.ProcessWork, buffer.Buffer);
            if (datas != null && datas.Length > 0)
            {
                ByteReader reader = new ByteReader(ref datas);
                // Any nonzero reply counts as success. No reply gives false.
                return reader.ReadInt32() == 0 ? false : true;
            }
            return false;
        }
    }
}
