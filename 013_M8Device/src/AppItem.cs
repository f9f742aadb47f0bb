/*
 * Holds the descriptive and install data for one application as a plain mutable record, where each
 * public property reads and writes its own private field. The only derived value is InstallTime,
 * which is stored as text in strInstallTime and parsed on every read. InstallTimeString and
 * InstallTime are therefore two views of the same field, and setting either one changes the other.
 * String fields start empty and UninstallXML starts as a new UninstallXMLItem, so a fresh item
 * holds no nulls until a caller assigns one.
 */
using System;

namespace M8Device
{
    /// <summary>
    /// 应用程序项
    /// </summary>
    public class AppItem
    {
        /// <summary>
        /// 自增ID
        /// </summary>
        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// 应用程序名称
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// 应用程序唯一标识符
        /// </summary>
        public string Identifier
        {
            get { return identifier; }
            set { identifier = value; }
        }

        /// <summary>
        /// 版本信息
        /// </summary>
        public string Version
        {
            get { return version; }
            set { version = value; }
        }

        /// <summary>
        /// 参数
        /// </summary>
        public string Param
        {
            get { return param; }
            set { param = value; }
        }

        /// <summary>
        /// 是否自动更新
        /// </summary>
        public int UpdateTime
        {
            get { return updateTime; }
            set { updateTime = value; }
        }

        /// <summary>
        /// Raw text behind InstallTime. Whatever is assigned here is stored as given and is only
        /// checked when InstallTime is read.
        /// </summary>
        public string InstallTimeString
        {
            get { return strInstallTime; }
            set { strInstallTime = value; }
        }

        /// <summary>
        /// 安装时间
        /// </summary>
        public DateTime InstallTime
        {
            get 
            {
                // MinValue is the fallback, returned whenever the stored text cannot be turned
                // into a date.
                DateTime dt = DateTime.MinValue;
                try
                {
                    // Parses with the current culture on every read. Nothing is cached, so each
                    // access parses the text again.
                    dt = Convert.ToDateTime(InstallTimeString);
                }
                catch (Exception ex)
                {
                    // Text that does not parse, such as the initial empty string, ends up here.
                    // The exception is written to the console and not rethrown, so the getter
                    // never throws.
                    Console.WriteLine(ex.ToString());
                }

                return dt;
            }
            set
            {
                // MinValue serves as the no-date marker. Assigning it clears the text, and a later
                // read returns MinValue again through the failed parse.
                if (value != DateTime.MinValue)
                {
                    // Formatted with the current culture's default pattern, which leaves out
                    // milliseconds. For example, a time of 10:15:30.250 reads back as
                    // 10:15:30.000, so a value can differ after a round trip.
                    strInstallTime = value.ToString();
                }
                else
                {
                    strInstallTime = string.Empty;
                }
            }
        }

        /// <summary>
        /// 可执行程序文件名
        /// </summary>
        public string AppName
        {
            get { return appname; }
            set { appname = value; }
        }

        /// <summary>
        /// 安装目录
        /// </summary>
        public string InstallDir
        {
            get { return installDir; }
            set { installDir = value; }
        }

        /// <summary>
        /// 通过读取注册表获取到的图标路径
        /// </summary>
        public string RegeditIconPath
        {
            get { return regeditIconPath; }
            set { regeditIconPath = value; }
        }

        /// <summary>
        /// 该软件文件夹中以“asd”开头的ico图标
        /// </summary>
        public string DefaultIconPath
        {
            get { return defaultIconPath; }
            set { defaultIconPath = value; }
        }

        /// <summary>
        /// 显示名称
        /// </summary>
        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }

        public string Uninstall
        {
            get { return uninstall; }
            set { uninstall = value; }
        }

        /// <summary>
        /// 从deletelist.xml中读取到的卸载信息
        /// </summary>
        public UninstallXMLItem UninstallXML
        {
            // Starts as a non-null default instance, but a caller can still replace it with null.
            get { return uninstallXML; }
            set { uninstallXML = value; }
        }

        #region 变量 
        private int id = 0;
        /// <summary>
        /// 软件名称
        /// </summary>
        private string name = string.Empty;
        /// <summary>
        /// 识别名，补充的字段
        /// </summary>
        private string identifier = string.Empty;
        /// <summary>
        /// 版本信息
        /// </summary>
        private string version = string.Empty;
        /// <summary>
        /// 参数
        /// </summary>
        private string param = string.Empty;
        /// <summary>
        /// 是否自动更新
        /// </summary>
        private int updateTime = 0;
        /// <summary>
        /// 安装时间
        /// </summary>
        private string strInstallTime = string.Empty;

        private DateTime installTime = DateTime.MinValue;

        /// <summary>
        /// 可执行程序文件名
        /// </summary>
        private string appname = string.Empty;
        /// <summary>
        /// 安装目录
        /// </summary>
        private string installDir = string.Empty;
        /// <summary>
        /// 通过读取注册表获取到的图标路径
        /// </summary>
        private string regeditIconPath = string.Empty;
        /// <summary>
        /// 该软件文件夹中以“asd”开头的ico图标
        /// </summary>
        private string defaultIconPath = string.Empty;
        /// <summary>
        /// 显示名称
        /// </summary>
        private string displayName = string.Empty;

        private string uninstall = string.Empty;
        /// <summary>
        /// 从deletelist.xml中读取到的卸载信息
        /// </summary>
        private UninstallXMLItem uninstallXML = new UninstallXMLItem();
        #endregion
    }
}
