/*
 * Wraps the device command channel for installed applications. Each method packs its arguments
 * with a ByteWriter, sends one Function code through Device.Instance.Command.Invoke and reads the
 * reply with a ByteReader. GetApps reads five strings per application. Where the fifth string
 * names a device file, it copies that file to the local temp folder and takes the icon path,
 * registry key and display name from the file's first registry entry. Install and
 * UnInstall(AppItem) read one Int32 status from the reply.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web.UI.WebControls;
using System.Web;

namespace M8Device
{
    /// <summary>
    /// 对应用程序进行操作
    /// </summary>
    public class AppDevice
    {
        /// <summary>
        /// 列举已安装的应用程序
        /// </summary>
        public static List<AppItem> GetApps()
        {
            // An empty list, not null, is returned when the device gives no reply or an empty one.
            List<AppItem> apps = new List<AppItem>();
            byte[] result = Device.Instance.Command.Invoke(Function.FindAllInstall, null);
            if (result != null && result.Length > 0)
            {
                ByteReader reader = new ByteReader(ref result);
                while (!reader.IsEnd)
                {
                    // Each record is five strings in fixed order, so every read here must stay in
                    // step or all later records shift.
                    AppItem item = new AppItem();
                    item.AppName = reader.ReadString();
                    item.InstallDir = reader.ReadString();
                    item.DisplayName = reader.ReadString();
                    item.DefaultIconPath = reader.ReadString();

                    //添加Iconpath的元素数据
                    string RegeditDisPath = reader.ReadString();
                    try
                    {
                        // An empty fifth string keeps the values read from the device. Otherwise
                        // the copied file's first entry replaces DefaultIconPath and DisplayName.
                        if (RegeditDisPath != "")
                        {
                            string xmlfilename = Path.GetFileName(RegeditDisPath);

                            string tempPath = Path.GetTempPath();
                            // The local copy is named only by the device file's name, so two apps
                            // whose files share a name write to the same temp path in turn.
                            string tempFile = tempPath + xmlfilename;
                            FileHelper fh = new FileHelper();
                            fh.CopyFromDevice(RegeditDisPath, tempFile);
                            UninstallXMLItem UxiItem = new UninstallXMLItem(tempFile);
                            item.DefaultIconPath = UxiItem.UnRegistryCollection[0].InforDirtionary["DefaultIcon"];
                            item.RegeditIconPath = UxiItem.UnRegistryCollection[0].Key;
                            item.DisplayName = UxiItem.UnRegistryCollection[0].InforDirtionary["DisplayName"];
                        }
                    }
                    catch (Exception) { }
                    // If copying or parsing the file throws, for example on an empty collection or
                    // a missing key, the item is still added with whatever fields were set before
                    // the throw.
                    apps.Add(item);
                }
            }
            return apps;
        }

        /// <summary>
        /// 安装应用程序
        /// </summary>
        public static bool Install(string deviceFilePath)
        {
            ByteWriter writer = new ByteWriter();
            writer.Write(deviceFilePath);
            byte[] result = Device.Instance.Command.Invoke(Function.InstallApp, writer.Buffer);
            if (result != null && result.Length > 0)
            {
                ByteReader reader = new ByteReader(ref result);
                if (!reader.IsEnd)
                {
                    // Any non-zero Int32 counts as success. A reply with no data gives false.
                    return reader.ReadInt32() != 0 ? true : false;
                }
            }
            return false;
        }

        /// <summary>
        /// 卸载应用程序
        /// </summary>
        public static bool UnInstall(AppItem item)
        {
            ByteWriter writer = new ByteWriter();
            writer.Write(item.AppName);
            byte[] result = Device.Instance.Command.Invoke(Function.UnInstallApp, writer.Buffer);
            if (result != null && result.Length > 0)
            {
                ByteReader reader = new ByteReader(ref result);
                if (!reader.IsEnd)
                {
                    return reader.ReadInt32() != 0 ? true : false;
                }
            }
            return false;
        }


        /// <summary>
        /// 卸载应用程序(按名称)
        /// </summary>
        public static bool UnInstall(string name)
        {
            return false;
        }


        /// <summary>
        /// 是否让系统检测 WM 安装机制
        /// </summary>
        public static bool CheckInstall(CheckType type, int hWnd, int wParam, int lParam)
        {
            // The four values go out as consecutive Int32s in this order: check type, window
            // handle, wParam, lParam.
            ByteWriter writer = new ByteWriter();
            writer.Write((int)type);
            writer.Write(hWnd);
            writer.Write(wParam);
            writer.Write(lParam);
            // The reply is not read, and the method returns true whatever the device answers.
            Device.Instance.Command.Invoke(Function.CheckInstall, writer.Buffer);
            return true;
            
            
        }



        /// <summary>
        /// 检测方式
        /// </summary>
        public enum CheckType
        {
            /// <summary>
            /// These numeric values are what CheckInstall writes as its first Int32.
            /// </summary>
            Command = 0x01,
            Install = 0x02,
            Cancel = 0x03,
            Select = 0x04,
            Close = 0x05
        }
    }
}
