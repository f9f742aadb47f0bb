/*
 * Main import window that moves the user from a connect-device panel to a progress panel. Each of
 * the three constructors builds the designer controls and makes both panels fill the window, with
 * only the first one visible. Each also creates a SyncManager on the data folder, wires its sub,
 * main and completion events to the form's handlers, and ends by calling SwitchViewPanel. The
 * plain and IMEI constructors also hook the shared SocketMessage and Device singletons for connect
 * and disconnect. The step constructor instead marks the form as a WM switch and sets the starting
 * step.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DalneVik.PelriRix;
using DalneVik.Engine;
using MobileSyncGuide;
using M8Device;

namespace M8ImportSyncGuide
{
    public partial class M8ImportForm : QuariNexForm
    {
        private LanguageManager langManager;
        private string ndFolder = string.Empty;
        private Device ndMobile = null;
        private SyncManager syncManager = null;
        /// <summary>
        /// Current wizard step. It starts at 1 and is overwritten only by the step constructor.
        /// </summary>
        private int mintStep = 1;

        //是否取消
        private bool isCancel = false;
        private bool isSame = false;

        private string imei = string.Empty;
        private bool isM8 = false;
        private bool isWM = false; //wm换机
        public M8ImportForm(string folderPath, string langFile)
        {
            InitializeComponent();

            // Only this constructor centers the form on screen.
            this.StartPosition = FormStartPosition.CenterScreen;
            langManager = LanguageManager.GetInstance(langFile);
            ndFolder = folderPath;
            this.Size = new Size(800, 600);
            // Overrides the designer's Left and Right docking so both panels cover the same area,
            // and visibility alone decides which one shows.
            pnl_Step_1.Dock = DockStyle.Fill;
            pnl_Step_2.Dock = DockStyle.Fill;
            pnl_Step_1.Visible = true;
            pnl_Step_2.Visible = false;

            syncManager = new SyncManager(ndFolder);
            syncManager.SyncSubProgress += new EventHandler<SyncProgressEventArgs>(ImportSubProgress);
            syncManager.SyncMainProgress += new EventHandler<SyncProgressEventArgs>(ImportMainProgress);
            syncManager.SyncMainCompleted += new EventHandler<SyncCompletedEventArgs>(ImportCompleted);

            ndMobile = Device.Instance;
            // Removing before adding keeps exactly one subscription on the singleton even if
            // several forms are created, because removing a handler that is not attached does
            // nothing.
            SocketMessage.Instance.AgentConnect -= Mobile_Connected;
            SocketMessage.Instance.AgentConnect += Mobile_Connected;

            ndMobile.Disconnect += new InactiveHandler(Mobile_DisConnected);

            SwitchViewPanel();
        }

        public M8ImportForm(string folderPath, string langFile, int step)
        {
            InitializeComponent();

            langManager = LanguageManager.GetInstance(langFile);
            ndFolder = folderPath;

            this.Size = new Size(800, 600);
            pnl_Step_1.Dock = DockStyle.Fill;
            pnl_Step_2.Dock = DockStyle.Fill;
            pnl_Step_1.Visible = true;
            pnl_Step_2.Visible = false;

            syncManager = new SyncManager(ndFolder);
            syncManager.SyncSubProgress += new EventHandler<SyncProgressEventArgs>(ImportSubProgress);
            syncManager.SyncMainProgress += new EventHandler<SyncProgressEventArgs>(ImportMainProgress);
            syncManager.SyncMainCompleted += new EventHandler<SyncCompletedEventArgs>(ImportCompleted);

            // This constructor attaches no connect or disconnect handlers and leaves ndMobile
            // null.
            isWM = true;
            mintStep = step;
            SwitchViewPanel();
        }

        //IMEI导入界面
        public M8ImportForm(string folderPath, string langFile, string imei, bool isM8)
        {
            InitializeComponent();

            langManager = LanguageManager.GetInstance(langFile);
            ndFolder = folderPath;

            // Only this constructor replaces the designer's %Text...% title and step-label texts
            // with strings from the language manager.
            this.Text = langManager.GetString("Common.Button.Import", "导入");
            label1.Text = langManager.GetString("MobileSyncGuide.Text.Lable1", "步骤一：请断开您的旧手机与数据线的连接;");
            label2.Text = langManager.GetString("MobileSyncGuide.Text.Lable2", "步骤二：请将您的新手机通过数据线连接至此电脑;");
            label3.Text = langManager.GetString("MobileSyncGuide.Text.Lable3", "步骤三：点击“下一步”，开始导入数据.");

            this.Size = new Size(800, 600);
            pnl_Step_1.Dock = DockStyle.Fill;
            pnl_Step_2.Dock = DockStyle.Fill;
            pnl_Step_1.Visible = true;
            pnl_Step_2.Visible = false;

            this.imei = imei;
            this.isM8 = isM8;

            ndMobile = Device.Instance;
            SocketMessage.Instance.AgentConnect -= Mobile_Connected;
            SocketMessage.Instance.AgentConnect += Mobile_Connected;

            ndMobile.Disconnect += new InactiveHandler(Mobile_DisConnected);
            syncManager = new SyncManager(ndFolder);
            syncManager.SyncSubProgress += new EventHandler<SyncProgressEventArgs>(ImportSubProgress);
            syncManager.SyncMainProgress += new EventHandler<SyncProgressEventArgs>(ImportMainProgress);
            syncManager.SyncMainCompleted += new EventHandler<SyncCompletedEventArgs>(ImportCompleted);
            SwitchViewPanel();
        }

        private void btnMinimize_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }
    }
}
