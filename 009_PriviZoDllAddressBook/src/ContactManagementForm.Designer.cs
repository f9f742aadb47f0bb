using PriviZo.Dll.AddressBook.Properties;

namespace PriviZo.Dll.AddressBook
{
    partial class ContactManagementForm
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
            if (disposing)
            {
                timer.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ndSkinEngine1 = new DalneVik.Engine.NdSkinEngine(this.components);
            this.imgArrow = new System.Windows.Forms.ImageList(this.components);
            this.pnlTop = new DalneVik.PelriRix.NdPanel();
            this.btnAdd = new DalneVik.PelriRix.NdButton();
            this.btnDelete = new DalneVik.PelriRix.NdButton();
            this.btnImport = new DalneVik.PelriRix.NdButton();
            this.btnExport = new DalneVik.PelriRix.NdButton();
            this.btnMore = new DalneVik.PelriRix.NdButton();
            this.rbnSimple = new DalneVik.PelriRix.NdRadioButton();
            this.rbnDetail = new DalneVik.PelriRix.NdRadioButton();
            this.txtSearch = new DalneVik.PelriRix.NdSearchBox();
            this.pnlInfo = new DalneVik.PelriRix.NdPanel();
            this.lblInfo = new System.Windows.Forms.Label();
            this.scContact = new System.Windows.Forms.SplitContainer();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.tvwTree = new DalneVik.PelriRix.NdTreeView();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lvwContacts = new System.Windows.Forms.ListView();
            this.FileAs = new System.Windows.Forms.ColumnHeader();
            this.CompanyName = new System.Windows.Forms.ColumnHeader();
            this.MobileTelephoneNumber = new System.Windows.Forms.ColumnHeader();
            this.HomeTelephoneNumber = new System.Windows.Forms.ColumnHeader();
            this.BusinessTelephoneNumber = new System.Windows.Forms.ColumnHeader();
            this.indexLabel1 = new DalneVik.PelriRix.IndexLabel();
            this.pnlState = new DalneVik.PelriRix.NdSmartPanel();
            this.lblState = new System.Windows.Forms.Label();
            this.prbState = new DalneVik.PelriRix.NdProgressBar();
            this.ndPnlBottom = new System.Windows.Forms.Panel();
            this.pnlControl = new DalneVik.PelriRix.NdPanel();
            this.btnCollapsed = new DalneVik.PelriRix.NdButton();
            this.btnPrev = new DalneVik.PelriRix.NdButton();
            this.btnNext = new DalneVik.PelriRix.NdButton();
            this.lblDisplay = new System.Windows.Forms.Label();
            this.btnSave = new DalneVik.PelriRix.NdButton();
            this.btnCancel = new DalneVik.PelriRix.NdButton();
            this.btnClose = new DalneVik.PelriRix.NdButton();
            this.MoreMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ImportMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ExportMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuGroupEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSelectNone = new System.Windows.Forms.ToolStripMenuItem();
            this.menuReselect = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_ImportFromOutlook = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_ImportFromXml = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_ExportToOutlook = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_ExportToXml = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_ExportToVCard = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_ExportToExcel = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.scContact)).BeginInit();
            this.scContact.Panel1.SuspendLayout();
            this.scContact.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.ndPnlBottom.SuspendLayout();
            this.pnlControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // imgArrow：左栏收起、展开
            // 
            this.imgArrow.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imgArrow.ImageSize = new System.Drawing.Size(16, 16);
            this.imgArrow.Images.Add(Resources.Collapsing);
            this.imgArrow.Images.Add(Resources.Expanding);
            // 
            // pnlTop：工具栏
            // 
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(900, 40);
            this.btnAdd.Location = new System.Drawing.Point(8, 7);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(70, 26);
            this.btnAdd.SkinControlText = "添加";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            this.pnlTop.Controls.Add(this.btnAdd);
            this.btnDelete.Location = new System.Drawing.Point(84, 7);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(70, 26);
            this.btnDelete.SkinControlText = "删除";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            this.pnlTop.Controls.Add(this.btnDelete);
            this.btnImport.Location = new System.Drawing.Point(160, 7);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(70, 26);
            this.btnImport.SkinControlText = "导入";
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            this.pnlTop.Controls.Add(this.btnImport);
            this.btnExport.Location = new System.Drawing.Point(236, 7);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(70, 26);
            this.btnExport.SkinControlText = "导出";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            this.pnlTop.Controls.Add(this.btnExport);
            this.btnMore.Location = new System.Drawing.Point(312, 7);
            this.btnMore.Name = "btnMore";
            this.btnMore.Size = new System.Drawing.Size(70, 26);
            this.btnMore.SkinControlText = "更多";
            this.btnMore.Image = Resources.Arrow;
            this.btnMore.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.btnMore.Click += new System.EventHandler(this.btnMore_Click);
            this.pnlTop.Controls.Add(this.btnMore);
            this.rbnSimple.AutoSize = true;
            this.rbnSimple.Location = new System.Drawing.Point(400, 11);
            this.rbnSimple.Name = "rbnSimple";
            this.rbnSimple.Text = "简单视图";
            this.rbnSimple.CheckedChanged += new System.EventHandler(this.rbnSimple_CheckedChanged);
            this.pnlTop.Controls.Add(this.rbnSimple);
            this.rbnDetail.AutoSize = true;
            this.rbnDetail.Location = new System.Drawing.Point(510, 11);
            this.rbnDetail.Name = "rbnDetail";
            this.rbnDetail.Text = "详细视图";
            this.rbnDetail.CheckedChanged += new System.EventHandler(this.rbnDetail_CheckedChanged);
            this.pnlTop.Controls.Add(this.rbnDetail);
            this.txtSearch.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.txtSearch.Location = new System.Drawing.Point(692, 8);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(200, 25);
            this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
            this.txtSearch.OnSearchClick += new System.EventHandler(this.timer_Tick);
            this.txtSearch.OnClearTextClick += new System.EventHandler(this.timer_Tick);
            this.pnlTop.Controls.Add(this.txtSearch);
            // 
            // pnlInfo：提示信息
            // 
            this.pnlInfo.BackColor = System.Drawing.Color.LightYellow;
            this.pnlInfo.Controls.Add(this.lblInfo);
            this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Size = new System.Drawing.Size(900, 26);
            this.pnlInfo.Visible = false;
            this.lblInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // scContact：左为分组和列表，右为联系人视图
            // 
            this.scContact.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scContact.Name = "scContact";
            this.scContact.Panel1.Controls.Add(this.pnlLeft);
            this.scContact.Size = new System.Drawing.Size(900, 510);
            this.scContact.SplitterDistance = 440;
            this.pnlLeft.Controls.Add(this.tableLayoutPanel1);
            this.pnlLeft.Controls.Add(this.tvwTree);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLeft.Name = "pnlLeft";
            this.tvwTree.Dock = System.Windows.Forms.DockStyle.Left;
            this.tvwTree.HideSelection = false;
            this.tvwTree.Name = "tvwTree";
            this.tvwTree.Size = new System.Drawing.Size(120, 510);
            this.tvwTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwTree_AfterSelect);
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tableLayoutPanel1.Controls.Add(this.lvwContacts, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.indexLabel1, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.lvwContacts.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.FileAs, this.CompanyName, this.MobileTelephoneNumber, this.HomeTelephoneNumber, this.BusinessTelephoneNumber });
            this.FileAs.Text = "姓名";
            this.FileAs.Width = 100;
            this.CompanyName.Text = "公司";
            this.CompanyName.Width = 90;
            this.MobileTelephoneNumber.Text = "手机";
            this.MobileTelephoneNumber.Width = 100;
            this.HomeTelephoneNumber.Text = "住宅电话";
            this.HomeTelephoneNumber.Width = 100;
            this.BusinessTelephoneNumber.Text = "工作电话";
            this.BusinessTelephoneNumber.Width = 100;
            this.lvwContacts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwContacts.FullRowSelect = true;
            this.lvwContacts.HideSelection = false;
            this.lvwContacts.Name = "lvwContacts";
            this.lvwContacts.View = System.Windows.Forms.View.Details;
            this.lvwContacts.SelectedIndexChanged += new System.EventHandler(this.lvwContacts_SelectedIndexChanged);
            this.lvwContacts.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvwContacts_ColumnClick);
            this.indexLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.indexLabel1.Name = "indexLabel1";
            this.indexLabel1.IndexClick += new System.EventHandler(this.indexLabel1_IndexClick);
            // 
            // pnlState：读取进度
            // 
            this.pnlState.Controls.Add(this.lblState);
            this.pnlState.Controls.Add(this.prbState);
            this.pnlState.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlState.Name = "pnlState";
            this.pnlState.Size = new System.Drawing.Size(900, 24);
            this.pnlState.Visible = false;
            this.lblState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblState.Name = "lblState";
            this.lblState.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.lblState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.prbState.Dock = System.Windows.Forms.DockStyle.Right;
            this.prbState.Name = "prbState";
            this.prbState.Size = new System.Drawing.Size(200, 24);
            // 
            // ndPnlBottom：翻页、计数、保存、取消、关闭
            // 
            this.ndPnlBottom.Controls.Add(this.pnlControl);
            this.ndPnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ndPnlBottom.Name = "ndPnlBottom";
            this.ndPnlBottom.Size = new System.Drawing.Size(900, 44);
            this.pnlControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlControl.Name = "pnlControl";
            this.pnlControl.Size = new System.Drawing.Size(900, 44);
            this.btnCollapsed.Location = new System.Drawing.Point(8, 9);
            this.btnCollapsed.Name = "btnCollapsed";
            this.btnCollapsed.Size = new System.Drawing.Size(26, 26);
            this.btnCollapsed.SkinControlText = "";
            this.btnCollapsed.ImageList = this.imgArrow;
            this.btnCollapsed.ImageIndex = 0;
            this.btnCollapsed.Click += new System.EventHandler(this.btnCollapsed_Click);
            this.pnlControl.Controls.Add(this.btnCollapsed);
            this.btnPrev.Location = new System.Drawing.Point(40, 9);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(70, 26);
            this.btnPrev.SkinControlText = "上一个";
            this.btnPrev.Image = Resources.Prev;
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            this.pnlControl.Controls.Add(this.btnPrev);
            this.btnNext.Location = new System.Drawing.Point(116, 9);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(70, 26);
            this.btnNext.SkinControlText = "下一个";
            this.btnNext.Image = Resources.Next;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            this.pnlControl.Controls.Add(this.btnNext);
            this.lblDisplay.AutoSize = true;
            this.lblDisplay.Location = new System.Drawing.Point(200, 16);
            this.lblDisplay.Name = "lblDisplay";
            this.pnlControl.Controls.Add(this.lblDisplay);
            this.btnSave.Location = new System.Drawing.Point(664, 9);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(70, 26);
            this.btnSave.SkinControlText = "保存";
            this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.pnlControl.Controls.Add(this.btnSave);
            this.btnCancel.Location = new System.Drawing.Point(740, 9);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(70, 26);
            this.btnCancel.SkinControlText = "取消";
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.pnlControl.Controls.Add(this.btnCancel);
            this.btnClose.Location = new System.Drawing.Point(816, 9);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(70, 26);
            this.btnClose.SkinControlText = "关闭";
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.pnlControl.Controls.Add(this.btnClose);
            // 
            // 更多、导入、导出菜单
            // 
            this.menuRefresh.Name = "menuRefresh";
            this.menuRefresh.Text = "刷新";
            this.menuRefresh.Click += new System.EventHandler(this.menuRefresh_Click);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.menuGroupEdit.Name = "menuGroupEdit";
            this.menuGroupEdit.Text = "编辑分组";
            this.menuGroupEdit.Click += new System.EventHandler(this.menuGroupEdit_Click);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.menuSelectAll.Name = "menuSelectAll";
            this.menuSelectAll.Text = "全选";
            this.menuSelectAll.Click += new System.EventHandler(this.menuSelectAll_Click);
            this.menuSelectNone.Name = "menuSelectNone";
            this.menuSelectNone.Text = "全不选";
            this.menuSelectNone.Click += new System.EventHandler(this.menuSelectNone_Click);
            this.menuReselect.Name = "menuReselect";
            this.menuReselect.Text = "反选";
            this.menuReselect.Click += new System.EventHandler(this.menuReselect_Click);
            this.MoreMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.menuRefresh, this.toolStripSeparator1, this.menuGroupEdit, this.toolStripSeparator2, this.menuSelectAll, this.menuSelectNone, this.menuReselect });
            this.MoreMenu.Name = "MoreMenu";
            this.tsmi_ImportFromOutlook.Name = "tsmi_ImportFromOutlook";
            this.tsmi_ImportFromOutlook.Click += new System.EventHandler(this.tsmi_ImportFromOutlook_Click);
            this.tsmi_ImportFromOutlook.Text = "从 Outlook 导入";
            this.tsmi_ImportFromXml.Name = "tsmi_ImportFromXml";
            this.tsmi_ImportFromXml.Click += new System.EventHandler(this.tsmi_ImportFromXml_Click);
            this.tsmi_ImportFromXml.Text = "从 XML 文件导入";
            this.ImportMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsmi_ImportFromOutlook, this.tsmi_ImportFromXml });
            this.ImportMenu.Name = "ImportMenu";
            this.tsmi_ExportToOutlook.Name = "tsmi_ExportToOutlook";
            this.tsmi_ExportToOutlook.Click += new System.EventHandler(this.tsmi_ExportToOutlook_Click);
            this.tsmi_ExportToOutlook.Text = "导出到 Outlook";
            this.tsmi_ExportToXml.Name = "tsmi_ExportToXml";
            this.tsmi_ExportToXml.Click += new System.EventHandler(this.tsmi_ExportToXml_Click);
            this.tsmi_ExportToXml.Text = "导出到 XML 文件";
            this.tsmi_ExportToVCard.Name = "tsmi_ExportToVCard";
            this.tsmi_ExportToVCard.Click += new System.EventHandler(this.tsmi_ExportToVCard_Click);
            this.tsmi_ExportToVCard.Text = "导出到 vCard 文件";
            this.tsmi_ExportToExcel.Name = "tsmi_ExportToExcel";
            this.tsmi_ExportToExcel.Click += new System.EventHandler(this.tsmi_ExportToExcel_Click);
            this.tsmi_ExportToExcel.Text = "导出到 Excel 文件";
            this.ExportMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsmi_ExportToOutlook, this.tsmi_ExportToXml, this.tsmi_ExportToVCard, this.tsmi_ExportToExcel });
            this.ExportMenu.Name = "ExportMenu";
            // 
            // ContactManagementForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 620);
            this.Controls.Add(this.scContact);
            this.Controls.Add(this.pnlInfo);
            this.Controls.Add(this.pnlState);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.ndPnlBottom);
            this.MinimumSize = new System.Drawing.Size(760, 480);
            this.Name = "ContactManagementForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "通讯录";
            this.Load += new System.EventHandler(this.ContactManagementForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ContactManagementForm_FormClosing);
            this.scContact.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scContact)).EndInit();
            this.scContact.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlLeft.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ndPnlBottom.ResumeLayout(false);
            this.pnlControl.ResumeLayout(false);
            this.pnlControl.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
