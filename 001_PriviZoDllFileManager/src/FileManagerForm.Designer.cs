using PriviZo.Dll.FileManager.Properties;

namespace PriviZo.Dll.FileManager
{
    partial class FileManagerForm
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ndSkinEngine = new DalneVik.Engine.NdSkinEngine(this.components);
            this.pnlMenuBar = new DalneVik.PelriRix.NdPanel();
            this.btnBack = new DalneVik.PelriRix.NdButton();
            this.btnBackList = new DalneVik.PelriRix.NdButton();
            this.btnForward = new DalneVik.PelriRix.NdButton();
            this.btnForwardList = new DalneVik.PelriRix.NdButton();
            this.btnUp = new DalneVik.PelriRix.NdButton();
            this.btnRefresh = new DalneVik.PelriRix.NdButton();
            this.btnNew = new DalneVik.PelriRix.NdButton();
            this.btnRemove = new DalneVik.PelriRix.NdButton();
            this.btnView = new DalneVik.PelriRix.NdButton();
            this.btnFavorite = new DalneVik.PelriRix.NdButton();
            this.btnSearch = new DalneVik.PelriRix.NdButton();
            this.btnExit = new DalneVik.PelriRix.NdButton();
            this.cmbAddress = new System.Windows.Forms.ComboBox();
            this.btnGoto = new DalneVik.PelriRix.NdButton();
            this.imageSmall = new System.Windows.Forms.ImageList(this.components);
            this.smallImageList = new System.Windows.Forms.ImageList(this.components);
            this.largeImageList = new System.Windows.Forms.ImageList(this.components);
            this.treeImageList = new System.Windows.Forms.ImageList(this.components);
            this.imageFolders = new System.Windows.Forms.ImageList(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tvwFileTree = new System.Windows.Forms.TreeView();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.lvwFileList = new FileListView();
            this.pnl_Info = new DalneVik.PelriRix.NdPanel();
            this.picBox = new System.Windows.Forms.PictureBox();
            this.pnl_FileInfo = new System.Windows.Forms.Panel();
            this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.rtBoxFileName = new System.Windows.Forms.RichTextBox();
            this.rtBoxExt = new System.Windows.Forms.RichTextBox();
            this.rtBoxSize = new System.Windows.Forms.RichTextBox();
            this.rtBoxCreateTime = new System.Windows.Forms.RichTextBox();
            this.rtBoxWriteTime = new System.Windows.Forms.RichTextBox();
            this.rtBoxAccessTime = new System.Windows.Forms.RichTextBox();
            this.lblInfo = new System.Windows.Forms.Label();
            this.TimerCheck = new System.Windows.Forms.Timer(this.components);
            this.mNewContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mLstContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mFavoriteContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mViewContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mBackContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mForwardContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.pnlMenuBar.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.pnl_Info.SuspendLayout();
            this.pnl_FileInfo.SuspendLayout();
            this.flowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMenuBar
            // 
            this.pnlMenuBar.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.btnBack, this.btnBackList, this.btnForward, this.btnForwardList, this.btnUp, this.btnRefresh,
                this.btnNew, this.btnRemove, this.btnView, this.btnFavorite, this.btnSearch, this.btnExit,
                this.cmbAddress, this.btnGoto});
            this.pnlMenuBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMenuBar.Name = "pnlMenuBar";
            this.pnlMenuBar.Size = new System.Drawing.Size(900, 66);
            this.pnlMenuBar.TabIndex = 0;
            // 
            // toolbar buttons
            // 
            this.SetToolButton(this.btnBack, "后退", Resources.Back, 4, 64);
            this.SetToolButton(this.btnBackList, "▼", null, 68, 18);
            this.SetToolButton(this.btnForward, "前进", Resources.Forward, 88, 64);
            this.SetToolButton(this.btnForwardList, "▼", null, 152, 18);
            this.SetToolButton(this.btnUp, "向上", Resources.f_Up, 176, 64);
            this.SetToolButton(this.btnRefresh, "刷新", Resources.f_Refresh, 242, 64);
            this.SetToolButton(this.btnNew, "新建", Resources.f_UpLoad, 312, 64);
            this.SetToolButton(this.btnRemove, "删除", Resources.f_Remove, 378, 64);
            this.SetToolButton(this.btnView, "视图", Resources.View, 444, 64);
            this.SetToolButton(this.btnFavorite, "收藏夹", Resources.f_Favorite, 514, 76);
            this.SetToolButton(this.btnSearch, "搜索", Resources.f_Search, 592, 64);
            this.SetToolButton(this.btnExit, "退出", null, 828, 64);
            this.btnExit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.toolTip.SetToolTip(this.btnBack, "后退");
            this.toolTip.SetToolTip(this.btnBackList, "最近访问的位置");
            this.toolTip.SetToolTip(this.btnForward, "前进");
            this.toolTip.SetToolTip(this.btnForwardList, "最近访问的位置");
            this.toolTip.SetToolTip(this.btnUp, "上一级文件夹");
            this.toolTip.SetToolTip(this.btnRefresh, "刷新");
            this.toolTip.SetToolTip(this.btnNew, "新建文件夹、上传文件");
            this.toolTip.SetToolTip(this.btnRemove, "删除选中的项目");
            this.toolTip.SetToolTip(this.btnView, "查看方式");
            this.toolTip.SetToolTip(this.btnFavorite, "收藏夹");
            this.toolTip.SetToolTip(this.btnSearch, "搜索文件");
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            this.btnBackList.Click += new System.EventHandler(this.btnBackList_Click);
            this.btnForward.Click += new System.EventHandler(this.btnForward_Click);
            this.btnForwardList.Click += new System.EventHandler(this.btnForwardList_Click);
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            this.btnFavorite.Click += new System.EventHandler(this.btnFavorite_Click);
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // cmbAddress
            // 
            this.cmbAddress.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cmbAddress.Location = new System.Drawing.Point(4, 38);
            this.cmbAddress.Name = "cmbAddress";
            this.cmbAddress.Size = new System.Drawing.Size(820, 22);
            this.cmbAddress.TabIndex = 12;
            this.cmbAddress.SelectedIndexChanged += new System.EventHandler(this.cmbAddress_SelectedIndexChanged);
            this.cmbAddress.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbAddress_KeyDown);
            // 
            // btnGoto
            // 
            this.SetToolButton(this.btnGoto, "转到", Resources.f_goto, 828, 64);
            this.btnGoto.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnGoto.Top = 36;
            this.btnGoto.Click += new System.EventHandler(this.btnGoto_Click);
            // 
            // image lists
            // 
            this.imageSmall.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageSmall.ImageSize = new System.Drawing.Size(16, 16);
            this.smallImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.smallImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.largeImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.largeImageList.ImageSize = new System.Drawing.Size(32, 32);
            this.treeImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.treeImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.imageFolders.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageFolders.ImageSize = new System.Drawing.Size(32, 32);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 220F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tvwFileTree, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlRight, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // tvwFileTree
            // 
            this.tvwFileTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvwFileTree.HideSelection = false;
            this.tvwFileTree.ImageList = this.treeImageList;
            this.tvwFileTree.Name = "tvwFileTree";
            this.tvwFileTree.TabIndex = 0;
            this.tvwFileTree.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvwFileTree_BeforeExpand);
            this.tvwFileTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwFileTree_AfterSelect);
            // 
            // pnlRight
            // 
            this.pnlRight.Controls.Add(this.lvwFileList);
            this.pnlRight.Controls.Add(this.pnl_Info);
            this.pnlRight.Controls.Add(this.lblInfo);
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.TabIndex = 1;
            // 
            // lvwFileList
            // 
            this.lvwFileList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwFileList.LargeImageList = this.largeImageList;
            this.lvwFileList.SmallImageList = this.smallImageList;
            this.lvwFileList.Name = "lvwFileList";
            this.lvwFileList.TabIndex = 0;
            this.lvwFileList.DoubleClick += new System.EventHandler(this.lvwFileList_DoubleClick);
            this.lvwFileList.SelectedIndexChanged += new System.EventHandler(this.lvwFileList_SelectedIndexChanged);
            this.lvwFileList.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.lvwFileList_AfterLabelEdit);
            this.lvwFileList.DragEnter += new System.Windows.Forms.DragEventHandler(this.lvwFileList_DragEnter);
            this.lvwFileList.DragDrop += new System.Windows.Forms.DragEventHandler(this.lvwFileList_DragDrop);
            this.lvwFileList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvwFileList_MouseUp);
            // 
            // pnl_Info
            // 
            this.pnl_Info.Controls.Add(this.pnl_FileInfo);
            this.pnl_Info.Controls.Add(this.picBox);
            this.pnl_Info.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnl_Info.Name = "pnl_Info";
            this.pnl_Info.Size = new System.Drawing.Size(220, 400);
            this.pnl_Info.TabIndex = 1;
            // 
            // picBox
            // 
            this.picBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.picBox.Name = "picBox";
            this.picBox.Size = new System.Drawing.Size(220, 170);
            this.picBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picBox.TabStop = false;
            // 
            // pnl_FileInfo
            // 
            this.pnl_FileInfo.Controls.Add(this.flowLayoutPanel);
            this.pnl_FileInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_FileInfo.Name = "pnl_FileInfo";
            // 
            // flowLayoutPanel
            // 
            this.flowLayoutPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.rtBoxFileName, this.rtBoxExt, this.rtBoxSize, this.rtBoxCreateTime, this.rtBoxWriteTime, this.rtBoxAccessTime});
            this.flowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel.WrapContents = false;
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            foreach (System.Windows.Forms.RichTextBox box in new System.Windows.Forms.RichTextBox[] {
                this.rtBoxFileName, this.rtBoxExt, this.rtBoxSize, this.rtBoxCreateTime, this.rtBoxWriteTime, this.rtBoxAccessTime})
            {
                box.BorderStyle = System.Windows.Forms.BorderStyle.None;
                box.ReadOnly = true;
                box.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
                box.Size = new System.Drawing.Size(205, 20);
            }
            this.rtBoxFileName.Size = new System.Drawing.Size(205, 36);
            // 
            // lblInfo
            // 
            this.lblInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(680, 22);
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TimerCheck
            // 
            this.TimerCheck.Interval = 1000;
            this.TimerCheck.Tick += new System.EventHandler(this.TimerCheck_Tick);
            // 
            // context menus
            // 
            this.mNewContextMenuStrip.Items.Add("新建文件夹", null, new System.EventHandler(this.tsmiNewFolder_Click));
            this.mNewContextMenuStrip.Items.Add("上传文件...", Resources.f_UpLoad, new System.EventHandler(this.tsmiUpload_Click));
            this.mLstContextMenuStrip.Items.Add("下载到电脑...", null, new System.EventHandler(this.tsmiDownload_Click));
            this.mLstContextMenuStrip.Items.Add("上传文件...", Resources.f_UpLoad, new System.EventHandler(this.tsmiUpload_Click));
            this.mLstContextMenuStrip.Items.Add("新建文件夹", null, new System.EventHandler(this.tsmiNewFolder_Click));
            this.mLstContextMenuStrip.Items.Add("重命名", null, new System.EventHandler(this.tsmiRename_Click));
            this.mLstContextMenuStrip.Items.Add("删除", Resources.f_Remove, new System.EventHandler(this.btnRemove_Click));
            this.mLstContextMenuStrip.Items.Add("刷新", Resources.f_Refresh, new System.EventHandler(this.btnRefresh_Click));
            this.AddViewItem("大图标", System.Windows.Forms.View.LargeIcon);
            this.AddViewItem("小图标", System.Windows.Forms.View.SmallIcon);
            this.AddViewItem("列表", System.Windows.Forms.View.List);
            this.AddViewItem("详细信息", System.Windows.Forms.View.Details);
            // 
            // FileManagerForm
            // 
            this.ClientSize = new System.Drawing.Size(900, 600);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.pnlMenuBar);
            this.MinimumSize = new System.Drawing.Size(640, 400);
            this.Name = "FileManagerForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "文件管理";
            this.Load += new System.EventHandler(this.FileManagerForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FileManagerForm_FormClosing);
            this.pnlMenuBar.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.pnlRight.ResumeLayout(false);
            this.pnl_Info.ResumeLayout(false);
            this.pnl_FileInfo.ResumeLayout(false);
            this.flowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void SetToolButton(DalneVik.PelriRix.NdButton button, string text, System.Drawing.Image image, int x, int width)
        {
            button.Image = image;
            button.Location = new System.Drawing.Point(x, 4);
            button.Size = new System.Drawing.Size(width, 28);
            button.Text = text;
            button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        }

        private void AddViewItem(string text, System.Windows.Forms.View view)
        {
            System.Windows.Forms.ToolStripMenuItem item = new System.Windows.Forms.ToolStripMenuItem(text, null, new System.EventHandler(this.tsmiView_Click));
            item.Tag = view;
            item.Checked = view == System.Windows.Forms.View.Details;
            this.mViewContextMenuStrip.Items.Add(item);
        }

        #endregion
    }
}
