/*
 * Shared helpers for the sync classes: binary (de)serialization of saved records, tolerant type
 * conversion, the generic import loop each sync object runs, and moving callbacks onto a control's
 * UI thread. Deserialize supplies the lists that Import walks item by item, and Import raises
 * completed once at the end.
 */
using System;
using System.IO;
using System.Collections.Generic;
using M8Device;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.InteropServices;

namespace M8ImportSyncGuide
{
    public static class Common
    {
        [DllImport("iconv.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr libiconv_open(IntPtr tocode, IntPtr fromcode);
        [DllImport("iconv.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int libiconv(IntPtr cd, ref IntPtr inbuf, ref int inbytesleft, ref IntPtr outbuf, ref int outbytesleft);
        [DllImport("iconv.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int libiconv_close(IntPtr cd);

        /// <summary>
        /// 反序列化对象
        /// </summary>
        /// <typeparam name="T">返回对象类型</typeparam>
        /// <param name="file">序列化文件相对或绝对路径</param>
        /// <returns>反序列化后的对象</returns>
        public static T Deserialize<T>(string file)
        {
            // Any failure, such as a missing file or a stored object of another type, is swallowed
            // and default(T) is returned, which is null for the list types the sync classes read.
            T tResult = default(T);
            try
            {
                IFormatter fmt = new BinaryFormatter();
                using (Stream stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    tResult = (T)fmt.Deserialize(stream);
                }
            }
            catch
            {
            }

            return tResult;
        }

        /// <summary>
        /// 序列化对象成文件
        /// </summary>
        /// <typeparam name="T">序列化对象类型</typeparam>
        /// <param name="file">保存对象文件的相对或绝对路径</param>
        /// <param name="tObj">待序列化对象</param>
        /// <returns>true:序列化成功 false:序列化失败</returns>
        public static bool Serialize<T>(string file, T tObj)
        {
            try
            {
                IFormatter fmt = new BinaryFormatter();
                using (Stream stream = new FileStream(file, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    fmt.Serialize(stream, tObj);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        //转换数据为指定类型，若转换失败则返回默认值
        public static T GetValue<T>(Object DBData, Object defaultValue)
        {
            try
            {
                // Example: GetValue<int>("12", 0) gives 12 and GetValue<int>("abc", 0) gives 0
                // through the catch; if defaultValue itself cannot be converted, that exception
                // reaches the caller.
                if (DBData == null || DBData is DBNull)
                {
                    return (T)Convert.ChangeType(defaultValue, typeof(T));
                }
                else
                {
                    return (T)Convert.ChangeType(DBData, typeof(T));
                }
            }
            catch
            {
                return (T)Convert.ChangeType(defaultValue, typeof(T));
            }
        }

        /// <summary>
        /// 逐条导入 list（null 视为空）：每条之后发进度，处理者置 Cancel 或 Interrupt 即停止；设备断开或出错时停止，
        /// 最后发完成事件（带取消标志和错误）。
        /// </summary>
        internal static void Import<T>(object sender, Device mobile, List<T> list, Func<T, string> import,
            EventHandler<SyncProgressEventArgs> progress, EventHandler<SyncCompletedEventArgs> completed)
        {
            bool cancel = false;
            Exception lastErr = null;
            try
            {
                // A null list counts as zero items, so the loop is skipped and completed is raised
                // with no cancel and no error.
                int count = list == null ? 0 : list.Count;
                for (int i = 0; i < count && !cancel; i++)
                {
                    // The connection is checked before every item, so a disconnect stops the run
                    // before the next write; a null mobile skips the check.
                    if (mobile != null && !mobile.IsConnected)
                        throw new IOException("设备已断开");
                    // Each item is imported before its progress is raised, so Step is 1-based and
                    // counts items already written: with three items the handler sees 1/3, 2/3 and
                    // 3/3.
                    SyncProgressEventArgs e = new SyncProgressEventArgs(i + 1, count, import(list[i]));
                    if (progress != null)
                        progress(sender, e);
                    // Either flag set by a handler stops the loop after the current item and is
                    // reported as cancelled.
                    cancel = e.Cancel || e.Interrupt;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from the import delegate, ends the loop and is
                // handed to the completed event instead of propagating.
                lastErr = ex;
            }
            if (completed != null)
                completed(sender, new SyncCompletedEventArgs(string.Empty, cancel, lastErr));
        }

        /// <summary>
        /// 事件来自工作线程或套接字线程时转到控件的界面线程执行；窗体已关闭时不再执行。
        /// </summary>
        internal static void RunOnUI(Control control, MethodInvoker method)
        {
            // On the UI thread the method runs synchronously; otherwise it is queued and this call
            // returns without waiting.
            if (!control.InvokeRequired)
                method();
            else if (control.IsHandleCreated && !control.IsDisposed)
            {
                try
                {
                    // If the handle is destroyed between the check and this call, the
                    // InvalidOperationException is ignored and the method is dropped.
                    control.BeginInvoke(method);
                }
                catch (InvalidOperationException)
                {
                }
            }
        }
    }
}
