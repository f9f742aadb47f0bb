using System;
using System.Windows.Forms;
using System.ComponentModel;
using DalneVik.Engine;
using M8Device;
using M8Common;
using DalneVik;
using DalneVik.PelriRix;
using RingtoneMaker;

namespace PriviZo.Dll.Rings
{
    public partial class RingsForm : QuariNexForm
    {
        #region Member
        // 安装后添加铃声的默认目录
        private string mLocalUserRingToneFolder = string.Empty;
        private string mLocalSystemRingToneFolder = string.Empty;

        // 网络铃声识别码
        private const string IdentifyDownload = "?action=readfile&r_type=0";
        private const string IdentifyClock = "闹铃_";
        private const string IdentifyMessage = "信息_";

        // 状态标识码，保存当前模块所处的状态
        // 应用程序状态
        private enum DeviceState
        {
            Normal = 0,             // 正常，已连接
            Disconnect = 1,         // 没有设备
            Excute = 2,             // 执行命令
        }
        /// <summary>
        /// The form starts as Disconnect, so it assumes no device is present until the state is
        /// changed elsewhere.
        /// </summary>
        private DeviceState mDeviceState = DeviceState.Disconnect;

        // 在线铃声的地址
        private string NetRingUrl = "http://ring.example/download/common/7/";

        // 帮助方法
        private FileHelper mFileHelper = null;

        // 提示等待窗口
        private WaitForm mWaitForm = null;

        // 获得当前选中铃声类别的状态
        private CatalogState mCatalogState = CatalogState.System;
        /// <summary>
        /// The members have explicit values, so reordering them keeps their numbers. Renumbering
        /// changes any cast to or from int.
        /// </summary>
        private enum CatalogState
        {
            Website = 0,
            System = 1,
            User = 2,
        };

        // 电话和短信的状态
        private enum DeviceRingToneType
        {
            /// <summary>
            /// The values are pinned explicitly for the same reason. Any code that converts these
            /// to int relies on them staying as they are.
            /// </summary>
            CallRing = 0,
            MessageTone = 1,
            PowerOn = 2,
            PowerOff = 3,
        };
        #endregion

        #region Controls
        private IContainer components;
        private NdSkinEngine ndSkinEngine;
        private NdButton btnExit;
        private NdButton btnAdd;
        private NdButton btnDelete;
        private NdButton btnRename;
        private NdButton btnExport;
        private NdButton btnMake;
        private WebBrowser WebBrowser;
        private NdPanel pnlNetRingTone;
        private Panel pnlNetProgress;
        private Label lblNet;
        private ProgressBar pbNetProgress;
        private TableLayoutPanel LayoutPanelContainer;
        private NdPanel pnlMain;
        private NdPanel pnlUserRingTone;
        private NdTreeView tvwRingTone;
        /// <summary>
        /// Internal rather than private, so these lists are reachable from other types in the same
        /// assembly.
        /// </summary>
        internal ListView lvwUserRingTone;
        private ColumnHeader colRingToneName;
        private NdPanel pnlUserRingToneToobar;
        private Label lblCallRingValue;
        private Label lblCallRingName;
        private NdButton btnSetCallRing;
        private NdPanel pnlSystemRingTone;
        internal ListView lvwSystemRingTone;
        private NdPanel pnlSystemRingToneToolbar;
        private NdButton btnBackup;
        private NdButton btnReplace;
        private Label lblMessageToneValue;
        private Label lblMessageToneName;
        private NdButton btnSetMessageTone;
        internal ImageList ImageList;
        private ColumnHeader colRingToneSize;
        private Label lblDescriptionInfo;
        private PictureBox pbRingTone;
        private NdButton btnSystemSetMessageTone;
        private NdButton btnSystemSetCallRing;
        #endregion

        #region Constructor
        /// <summary>
        /// A static constructor runs once per app domain, before the first instance is built or any
        /// static member is touched. PriviZo.Startup therefore always runs before any
        /// InitializeComponent call on this form.
        /// </summary>
        static RingsForm()
        {
            PriviZo.Startup();
        }

        public RingsForm()
        {
            InitializeComponent();
        }
        #endregion
        #region NDWindow
        /// <summary>
        /// ListView raises SelectedIndexChanged for the deselection and again for the new
        /// selection. When the user switches items, this refresh runs twice, once with nothing
        /// selected.
        /// </summary>
        private void lvwSystemRingTone_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateSystemRingTonePanelInfo();
        }
        #endregion
        #region 默认铃声选择模块
        private void lvwUserRingTone_MouseDoubleClick(object sender, MouseEventArgs e)
        {
        }
        #endregion
        #region 窗体控制事件
        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion
    }
}
