using System;
using System.ComponentModel;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using M8Common.Files;
using M8Device;
using M8Device.Generic;
using M8Device.Phone;
using M8Device.PocketOutlook;
using M8Device.SMS;
using M8Common.Forms;
using DalneVik.Engine;
using DalneVik.PelriRix;
using PriviZo.Cm.Controls;
using PriviZo.Dll.MyClass;
using PriviZo.Properties;

namespace PriviZo.Dll.BackupAndRestore
{
    /// <summary>
    /// 备份功能窗体
    /// </summary>
    public partial class BackupForm : QuariNexForm
    {

        #region 备份文件名称列表定义

        /// <summary>
        /// These names become entry names in the archive and must match RestoreForm's constants
        /// exactly, or archives made here cannot be restored.
        /// </summary>
        private const string smsFileName = "SmsTable.xml";//文件名称：短信表
        private const string callFileName = "callTable.xml";//文件名称：通话记录表
        private const string contactFileName = "ContactTable.xml";//文件名称：联系人表
        /// <summary>
        /// Names without an extension are folders in the archive that hold the copied device files.
        /// </summary>
        private const string ringFileName = "Ring"; //文件名称： 铃声文件夹
        private const string wallPaperFileName = "WallPaper";//文件名称： 壁纸文件夹
        private const string bookFileName = "Book";//文件名称： 电子书文件夹
        private const string themeFileName = "Theme";//文件名称： 主题文件夹
        private const string appointmentFileName = "Appointment.xml";// ：// 文件名称： 日历（日程）
        private const string MemoFileName = "Memo.txt";// ：// 文件名称： 备忘
        private const string settingFileName = "Setting.xml";//文件名称：// 设置文件
        private const string destopItemsSettingName = "DestopItemsSetting.xml";//文件名称： 桌面项
       private const string otherFilesFileName = "Other";    //文件名称：其他目录

        #endregion

        #region cmSetting定义

        /// <summary>
        /// The settings type identifiers and keys must match RestoreForm's, including the
        /// "ringTong" spelling, because restore looks up settings by these exact strings.
        /// </summary>
        private const string cmSettingTypeOtherFiles = "otherFiles";//其他文件夹配置标识
        private const string cmSettingTypeRingtone = "ringTong";//铃声文件夹配置标识
        private const string cmSettingTypeWallpaper = "wallpaper";//壁纸文件夹配置表示  
        private const string cmSettingDestopPaperKey = "DestopPaper";//CM桌面壁纸KEY 
        private const string cmSettingStandbyPaperKey = "StandbyPaper";//CM待机壁纸KEY 
        private const string cmSettingCallPaperKey = "CallPaper";//CM来电壁纸KEY
        private const string cmSettingCallRingKey = "CallRing";//CM本地铃声
        private const string cmSettingMessageToneKey = "MessageTone";//CM铃声提示音KEY

        #endregion

        #region 界面GUI

        private NdSkinEngine ndSkinEngine1;// 界面样式模板
        private NdButton btnClose;// 界面功能布局：“关闭”按钮
        private NdButton btnSupportReSelect;// 界面功能布局：“重置”按钮
        private NdButton btnSupportSelectNone;// 界面功能布局：“清空”按钮
        private NdButton btnSupportSelectAll;// 界面功能布局：“全选”按钮
        private NdButton btnBackup;//界面功能布局：“备份”按钮
        private NdPanel pnlMain;// 界面功能布局：主面板
        private NdPanel pnlSupport;// 界面功能布局：左侧面板
        private Label lblSupport;// 界面功能布局：左侧标题
        /// <summary>
        /// The left list holds the backup types available to choose from; the middle list holds the
        /// ones chosen, and items move between them with the arrow buttons.
        /// </summary>
        private ListView lvwSupport;// 界面功能布局： 备份类型列表（监督管理模式）
        private NdPanel pnlSupportSelect;// 界面功能布局：左侧下部功能面板
        private NdPanel pnlBack;// 界面功能布局：中间面板
        private ListView lvwBack;// 界面功能布局： 准备备份项（监督管理模式）
        private NdPanel pnlBackSelect;// 界面功能布局：中间下部功能面板
        private Label lblBack;// 界面功能布局：中间标题
        private NdButton btnLeftToRight;//界面功能布局：备份项到准备备份项右移按钮
        private NdButton btnRightToLeft;//界面功能布局：准备备份项到备份项左移按钮
        private Label lblMenu;// 界面功能布局：备忘标题
        private NdTextBox txtMenu;//界面功能布局： 备忘输入框
        private NdButton btnBackReSelect;//界面功能布局：右侧重置按钮
        private NdButton btnBackSelectNone;//界面功能布局：右侧清空按钮
        private NdButton btnBackSelectAll;//界面功能布局：右侧全选按钮
        private ImageList imageList1;//界面功能布局：图标组（含主面板上导航的、备份类型列表、准备备份项列表中 联系人、短信、通话记录、日程、备忘、铃声、壁纸、主题、书、其他内容）
        private ColumnHeader colBackItems;// 界面功能布局：右侧主题（准备备份项）
        private ColumnHeader colSupportItems;// 界面功能布局：左侧主题（监督管理模式）
        #endregion

        /// <summary>
        /// Set while a backup is running; it distinguishes an active backup from an idle form.
        /// </summary>
        private bool isBackup = false;  // 备份状态

        private FileHelper file = new FileHelper(); //外部文件操作对象

        /// <summary>
        /// Null whenever no progress window is shown.
        /// </summary>
        private ProgressForm m_progressForm = null;

        private IContainer components = null;
        

        #region BackupForm()
        public BackupForm()
        {
            InitializeComponent();

        }
        #endregion


        #region 备份界面中的：“关闭”按钮事件

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

    }
}
