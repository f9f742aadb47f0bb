using System.Drawing;
using System.Windows.Forms;
using DalneVik.Engine;
using DalneVik.PelriRix;

namespace PriviZo.Dll.Rings
{
    partial class RingsForm
    {
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ndSkinEngine = new NdSkinEngine(this.components);
            this.btnExit = new NdButton();
            this.btnAdd = new NdButton();
            this.btnDelete = new NdButton();
            this.btnRename = new NdButton();
            this.btnExport = new NdButton();
            this.btnMake = new NdButton();
            this.WebBrowser = new WebBrowser();
            this.pnlNetRingTone = new NdPanel();
            this.pnlNetProgress = new Panel();
            this.lblNet = new Label();
            this.pbNetProgress = new ProgressBar();
            this.LayoutPanelContainer = new TableLayoutPanel();
            this.pnlMain = new NdPanel();
            this.pnlUserRingTone = new NdPanel();
            this.tvwRingTone = new NdTreeView();
            this.lvwUserRingTone = new ListView();
            this.colRingToneName = new ColumnHeader();
            this.colRingToneSize = new ColumnHeader();
            this.pnlUserRingToneToobar = new NdPanel();
            this.lblCallRingValue = new Label();
            this.lblCallRingName = new Label();
            this.btnSetCallRing = new NdButton();
            this.pnlSystemRingTone = new NdPanel();
            this.lvwSystemRingTone = new ListView();
            this.pnlSystemRingToneToolbar = new NdPanel();
            this.btnBackup = new NdButton();
            this.btnReplace = new NdButton();
            this.lblMessageToneValue = new Label();
            this.lblMessageToneName = new Label();
            this.btnSetMessageTone = new NdButton();
            this.ImageList = new ImageList(this.components);
            this.lblDescriptionInfo = new Label();
            this.pbRingTone = new PictureBox();
            this.btnSystemSetMessageTone = new NdButton();
            this.btnSystemSetCallRing = new NdButton();
            this.LayoutPanelContainer.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlNetRingTone.SuspendLayout();
            this.pnlUserRingTone.SuspendLayout();
            this.pnlSystemRingTone.SuspendLayout();
            this.SuspendLayout();
            // 
            // ndSkinEngine
            // 
            this.ndSkinEngine.Form = this;
            // 
            // ImageList
            // 
            this.ImageList.ColorDepth = ColorDepth.Depth32Bit;
            this.ImageList.ImageSize = new Size(16, 16);
            // 
            // LayoutPanelContainer: catalogue tree on the left, the catalogue's panel on the right
            // 
            this.LayoutPanelContainer.ColumnCount = 2;
            this.LayoutPanelContainer.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 160F));
            this.LayoutPanelContainer.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.LayoutPanelContainer.RowCount = 1;
            this.LayoutPanelContainer.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.LayoutPanelContainer.Controls.Add(this.tvwRingTone, 0, 0);
            this.LayoutPanelContainer.Controls.Add(this.pnlMain, 1, 0);
            this.LayoutPanelContainer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.LayoutPanelContainer.Bounds = new Rectangle(0, 0, 760, 472);
            this.LayoutPanelContainer.Name = "LayoutPanelContainer";
            // 
            // tvwRingTone
            // 
            this.tvwRingTone.Dock = DockStyle.Fill;
            this.tvwRingTone.HideSelection = false;
            this.tvwRingTone.Name = "tvwRingTone";
            this.tvwRingTone.AfterSelect += new TreeViewEventHandler(this.tvwRingTone_AfterSelect);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlNetRingTone);
            this.pnlMain.Controls.Add(this.pnlUserRingTone);
            this.pnlMain.Controls.Add(this.pnlSystemRingTone);
            this.pnlMain.Dock = DockStyle.Fill;
            this.pnlMain.Name = "pnlMain";
            // 
            // pnlNetRingTone
            // 
            this.pnlNetRingTone.Controls.Add(this.WebBrowser);
            this.pnlNetRingTone.Controls.Add(this.pnlNetProgress);
            this.pnlNetRingTone.Dock = DockStyle.Fill;
            this.pnlNetRingTone.Name = "pnlNetRingTone";
            this.pnlNetRingTone.Visible = false;
            this.WebBrowser.Dock = DockStyle.Fill;
            this.WebBrowser.Name = "WebBrowser";
            this.WebBrowser.Navigating += new WebBrowserNavigatingEventHandler(this.WebBrowser_Navigating);
            this.pnlNetProgress.Controls.Add(this.lblNet);
            this.pnlNetProgress.Controls.Add(this.pbNetProgress);
            this.pnlNetProgress.Dock = DockStyle.Bottom;
            this.pnlNetProgress.Name = "pnlNetProgress";
            this.pnlNetProgress.Size = new Size(590, 30);
            this.pnlNetProgress.Visible = false;
            this.lblNet.Bounds = new Rectangle(6, 6, 200, 20);
            this.lblNet.Name = "lblNet";
            this.lblNet.Text = "正在下载铃声...";
            this.pbNetProgress.Bounds = new Rectangle(210, 5, 370, 20);
            this.pbNetProgress.Name = "pbNetProgress";
            // 
            // pnlUserRingTone
            // 
            this.pnlUserRingTone.Controls.Add(this.lvwUserRingTone);
            this.pnlUserRingTone.Controls.Add(this.pnlUserRingToneToobar);
            this.pnlUserRingTone.Dock = DockStyle.Fill;
            this.pnlUserRingTone.Name = "pnlUserRingTone";
            this.pnlUserRingTone.Visible = false;
            this.lvwUserRingTone.Columns.AddRange(new ColumnHeader[] { this.colRingToneName, this.colRingToneSize });
            this.lvwUserRingTone.Dock = DockStyle.Fill;
            this.lvwUserRingTone.FullRowSelect = true;
            this.lvwUserRingTone.HideSelection = false;
            this.lvwUserRingTone.Name = "lvwUserRingTone";
            this.lvwUserRingTone.SmallImageList = this.ImageList;
            this.lvwUserRingTone.View = View.Details;
            this.lvwUserRingTone.MouseDoubleClick += new MouseEventHandler(this.lvwUserRingTone_MouseDoubleClick);
            this.lvwUserRingTone.AfterLabelEdit += new LabelEditEventHandler(this.lvwUserRingTone_AfterLabelEdit);
            this.colRingToneName.Text = "名称";
            this.colRingToneName.Width = 380;
            this.colRingToneSize.Text = "大小";
            this.colRingToneSize.Width = 120;
            this.pnlUserRingToneToobar.Controls.Add(this.btnAdd);
            this.pnlUserRingToneToobar.Controls.Add(this.btnDelete);
            this.pnlUserRingToneToobar.Controls.Add(this.btnRename);
            this.pnlUserRingToneToobar.Controls.Add(this.btnExport);
            this.pnlUserRingToneToobar.Controls.Add(this.btnSetCallRing);
            this.pnlUserRingToneToobar.Controls.Add(this.btnSetMessageTone);
            this.pnlUserRingToneToobar.Dock = DockStyle.Bottom;
            this.pnlUserRingToneToobar.Name = "pnlUserRingToneToobar";
            this.pnlUserRingToneToobar.Size = new Size(590, 36);
            this.btnAdd.Bounds = new Rectangle(6, 6, 70, 24);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Text = "添加";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            this.btnDelete.Bounds = new Rectangle(82, 6, 70, 24);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Text = "删除";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            this.btnRename.Bounds = new Rectangle(158, 6, 70, 24);
            this.btnRename.Name = "btnRename";
            this.btnRename.Text = "重命名";
            this.btnRename.Click += new System.EventHandler(this.btnRename_Click);
            this.btnExport.Bounds = new Rectangle(234, 6, 70, 24);
            this.btnExport.Name = "btnExport";
            this.btnExport.Text = "导出";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            this.btnSetCallRing.Bounds = new Rectangle(340, 6, 110, 24);
            this.btnSetCallRing.Name = "btnSetCallRing";
            this.btnSetCallRing.Text = "设为来电铃声";
            this.btnSetCallRing.Click += new System.EventHandler(this.btnSetCallRing_Click);
            this.btnSetMessageTone.Bounds = new Rectangle(456, 6, 110, 24);
            this.btnSetMessageTone.Name = "btnSetMessageTone";
            this.btnSetMessageTone.Text = "设为短信铃声";
            this.btnSetMessageTone.Click += new System.EventHandler(this.btnSetMessageTone_Click);
            // 
            // pnlSystemRingTone
            // 
            this.pnlSystemRingTone.Controls.Add(this.lvwSystemRingTone);
            this.pnlSystemRingTone.Controls.Add(this.pnlSystemRingToneToolbar);
            this.pnlSystemRingTone.Dock = DockStyle.Fill;
            this.pnlSystemRingTone.Name = "pnlSystemRingTone";
            this.lvwSystemRingTone.Columns.AddRange(new ColumnHeader[] { new ColumnHeader(), new ColumnHeader() });
            this.lvwSystemRingTone.Columns[0].Text = "名称";
            this.lvwSystemRingTone.Columns[0].Width = 380;
            this.lvwSystemRingTone.Columns[1].Text = "大小";
            this.lvwSystemRingTone.Columns[1].Width = 120;
            this.lvwSystemRingTone.Dock = DockStyle.Fill;
            this.lvwSystemRingTone.FullRowSelect = true;
            this.lvwSystemRingTone.HideSelection = false;
            this.lvwSystemRingTone.MultiSelect = false;
            this.lvwSystemRingTone.Name = "lvwSystemRingTone";
            this.lvwSystemRingTone.SmallImageList = this.ImageList;
            this.lvwSystemRingTone.View = View.Details;
            this.lvwSystemRingTone.SelectedIndexChanged += new System.EventHandler(this.lvwSystemRingTone_SelectedIndexChanged);
            this.pnlSystemRingToneToolbar.Controls.Add(this.pbRingTone);
            this.pnlSystemRingToneToolbar.Controls.Add(this.lblDescriptionInfo);
            this.pnlSystemRingToneToolbar.Controls.Add(this.btnBackup);
            this.pnlSystemRingToneToolbar.Controls.Add(this.btnReplace);
            this.pnlSystemRingToneToolbar.Controls.Add(this.btnSystemSetCallRing);
            this.pnlSystemRingToneToolbar.Controls.Add(this.btnSystemSetMessageTone);
            this.pnlSystemRingToneToolbar.Dock = DockStyle.Bottom;
            this.pnlSystemRingToneToolbar.Name = "pnlSystemRingToneToolbar";
            this.pnlSystemRingToneToolbar.Size = new Size(590, 96);
            this.pbRingTone.Bounds = new Rectangle(6, 6, 48, 48);
            this.pbRingTone.Name = "pbRingTone";
            this.pbRingTone.SizeMode = PictureBoxSizeMode.StretchImage;
            this.lblDescriptionInfo.Bounds = new Rectangle(60, 6, 520, 52);
            this.lblDescriptionInfo.Name = "lblDescriptionInfo";
            this.btnBackup.Bounds = new Rectangle(6, 64, 70, 24);
            this.btnBackup.Name = "btnBackup";
            this.btnBackup.Text = "备份";
            this.btnBackup.Click += new System.EventHandler(this.btnBackup_Click);
            this.btnReplace.Bounds = new Rectangle(82, 64, 70, 24);
            this.btnReplace.Name = "btnReplace";
            this.btnReplace.Text = "替换";
            this.btnReplace.Click += new System.EventHandler(this.btnReplace_Click);
            this.btnSystemSetCallRing.Bounds = new Rectangle(340, 64, 110, 24);
            this.btnSystemSetCallRing.Name = "btnSystemSetCallRing";
            this.btnSystemSetCallRing.Text = "设为来电铃声";
            this.btnSystemSetCallRing.Click += new System.EventHandler(this.btnSystemSetCallRing_Click);
            this.btnSystemSetMessageTone.Bounds = new Rectangle(456, 64, 110, 24);
            this.btnSystemSetMessageTone.Name = "btnSystemSetMessageTone";
            this.btnSystemSetMessageTone.Text = "设为短信铃声";
            this.btnSystemSetMessageTone.Click += new System.EventHandler(this.btnSystemSetMessageTone_Click);
            // 
            // the current tones and the form's buttons under the panels
            // 
            this.lblCallRingName.Bounds = new Rectangle(10, 484, 70, 20);
            this.lblCallRingName.Name = "lblCallRingName";
            this.lblCallRingName.Text = "来电铃声：";
            this.lblCallRingValue.Bounds = new Rectangle(80, 484, 200, 20);
            this.lblCallRingValue.Name = "lblCallRingValue";
            this.lblMessageToneName.Bounds = new Rectangle(290, 484, 70, 20);
            this.lblMessageToneName.Name = "lblMessageToneName";
            this.lblMessageToneName.Text = "短信铃声：";
            this.lblMessageToneValue.Bounds = new Rectangle(360, 484, 200, 20);
            this.lblMessageToneValue.Name = "lblMessageToneValue";
            this.btnMake.Bounds = new Rectangle(584, 480, 80, 28);
            this.btnMake.Name = "btnMake";
            this.btnMake.Text = "制作铃声";
            this.btnMake.Click += new System.EventHandler(this.btnMake_Click);
            this.btnExit.Bounds = new Rectangle(670, 480, 80, 28);
            this.btnExit.Name = "btnExit";
            this.btnExit.Text = "退出";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            foreach (Control bottom in new Control[] { this.lblCallRingName, this.lblCallRingValue, this.lblMessageToneName, this.lblMessageToneValue })
                bottom.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnMake.Anchor = this.btnExit.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            // 
            // RingsForm
            // 
            this.ClientSize = new Size(760, 516);
            this.Controls.Add(this.LayoutPanelContainer);
            this.Controls.Add(this.lblCallRingName);
            this.Controls.Add(this.lblCallRingValue);
            this.Controls.Add(this.lblMessageToneName);
            this.Controls.Add(this.lblMessageToneValue);
            this.Controls.Add(this.btnMake);
            this.Controls.Add(this.btnExit);
            this.Name = "RingsForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "铃声管理";
            this.Load += new System.EventHandler(this.RingsForm_Load);
            this.FormClosing += new FormClosingEventHandler(this.RingsForm_FormClosing);
            this.LayoutPanelContainer.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlNetRingTone.ResumeLayout(false);
            this.pnlUserRingTone.ResumeLayout(false);
            this.pnlSystemRingTone.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
