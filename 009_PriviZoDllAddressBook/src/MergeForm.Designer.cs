namespace PriviZo.Dll.AddressBook {
    partial class MergeForm {
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.ndSkinEngine1 = new DalneVik.Engine.NdSkinEngine(this.components);
            this.lblTop = new System.Windows.Forms.Label();
            this.rbNew = new DalneVik.PelriRix.NdRadioButton();
            this.rbCover = new DalneVik.PelriRix.NdRadioButton();
            this.rbSkip = new DalneVik.PelriRix.NdRadioButton();
            this.rbEdit = new DalneVik.PelriRix.NdRadioButton();
            this.pnlContactInfo = new System.Windows.Forms.Panel();
            this.lblSourceDis = new System.Windows.Forms.Label();
            this.lvwSource = new System.Windows.Forms.ListView();
            this.property = new System.Windows.Forms.ColumnHeader();
            this.value = new System.Windows.Forms.ColumnHeader();
            this.lblDestinationDis = new System.Windows.Forms.Label();
            this.lvwDestination = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.btnMove = new DalneVik.PelriRix.NdButton();
            this.btnDelete = new DalneVik.PelriRix.NdButton();
            this.btnRestore = new DalneVik.PelriRix.NdButton();
            this.lblMove = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.listView1 = new System.Windows.Forms.ListView();
            this.ilstState = new System.Windows.Forms.ImageList(this.components);
            this.chkSkipSame = new DalneVik.PelriRix.NdCheckBox();
            this.chkNoBother = new DalneVik.PelriRix.NdCheckBox();
            this.btnOk = new DalneVik.PelriRix.NdButton();
            this.pnlContactInfo.SuspendLayout();
            this.SuspendLayout();
            this.ndSkinEngine1.Form = this;
            // 
            // ilstState：CompareType 的图标（空、导入的有、手机上的有、相同、不同）
            // 
            this.ilstState.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.ilstState.ImageSize = new System.Drawing.Size(12, 12);
            this.ilstState.Images.Add(StateImage(System.Drawing.Color.Transparent));
            this.ilstState.Images.Add(StateImage(System.Drawing.Color.RoyalBlue));
            this.ilstState.Images.Add(StateImage(System.Drawing.Color.Orange));
            this.ilstState.Images.Add(StateImage(System.Drawing.Color.ForestGreen));
            this.ilstState.Images.Add(StateImage(System.Drawing.Color.Red));
            // 
            // lblTop 与处理方式
            // 
            this.lblTop.Location = new System.Drawing.Point(12, 10);
            this.lblTop.Name = "lblTop";
            this.lblTop.Size = new System.Drawing.Size(560, 20);
            this.lblTop.Text = "手机中已有同名的联系人，请选择处理方式：";
            System.Windows.Forms.RadioButton[] radios = { this.rbNew, this.rbCover, this.rbSkip, this.rbEdit };
            string[] texts = { "新建联系人", "覆盖手机上的联系人", "跳过", "逐项编辑" };
            for (int i = 0; i < radios.Length; i++) {
                radios[i].AutoSize = true;
                radios[i].Location = new System.Drawing.Point(12 + i * 140, 36);
                radios[i].Text = texts[i];
                radios[i].CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
                this.Controls.Add(radios[i]);
            }
            this.rbNew.Name = "rbNew";
            this.rbCover.Name = "rbCover";
            this.rbSkip.Name = "rbSkip";
            this.rbEdit.Name = "rbEdit";
            // 
            // pnlContactInfo：左为导入的联系人，右为手机上的联系人
            // 
            this.pnlContactInfo.Location = new System.Drawing.Point(12, 64);
            this.pnlContactInfo.Name = "pnlContactInfo";
            this.pnlContactInfo.Size = new System.Drawing.Size(560, 300);
            this.lblSourceDis.Location = new System.Drawing.Point(0, 0);
            this.lblSourceDis.Name = "lblSourceDis";
            this.lblSourceDis.Size = new System.Drawing.Size(230, 18);
            this.lblSourceDis.Text = "导入的联系人";
            this.lblDestinationDis.Location = new System.Drawing.Point(330, 0);
            this.lblDestinationDis.Name = "lblDestinationDis";
            this.lblDestinationDis.Size = new System.Drawing.Size(230, 18);
            this.lblDestinationDis.Text = "手机上的联系人";
            this.property.Text = "项目";
            this.property.Width = 70;
            this.value.Text = "内容";
            this.value.Width = 150;
            this.columnHeader1.Text = "项目";
            this.columnHeader1.Width = 70;
            this.columnHeader2.Text = "内容";
            this.columnHeader2.Width = 150;
            this.lvwSource.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.property, this.value });
            this.lvwSource.Location = new System.Drawing.Point(0, 20);
            this.lvwSource.Name = "lvwSource";
            this.lvwDestination.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.columnHeader1, this.columnHeader2 });
            this.lvwDestination.Location = new System.Drawing.Point(330, 20);
            this.lvwDestination.Name = "lvwDestination";
            foreach (System.Windows.Forms.ListView list in new System.Windows.Forms.ListView[] { this.lvwSource, this.lvwDestination }) {
                list.FullRowSelect = true;
                list.HideSelection = false;
                list.Size = new System.Drawing.Size(230, 250);
                list.SmallImageList = this.ilstState;
                list.View = System.Windows.Forms.View.Details;
            }
            this.lblMove.Location = new System.Drawing.Point(238, 40);
            this.lblMove.Name = "lblMove";
            this.lblMove.Size = new System.Drawing.Size(84, 18);
            this.lblMove.Text = "合并到右边";
            this.lblMove.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnMove.Location = new System.Drawing.Point(240, 62);
            this.btnMove.Name = "btnMove";
            this.btnMove.Size = new System.Drawing.Size(80, 26);
            this.btnMove.SkinControlText = "移动 >>";
            this.btnMove.Click += new System.EventHandler(this.btnMove_Click);
            this.btnDelete.Location = new System.Drawing.Point(240, 100);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(80, 26);
            this.btnDelete.SkinControlText = "删除";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            this.btnRestore.Location = new System.Drawing.Point(240, 138);
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Size = new System.Drawing.Size(80, 26);
            this.btnRestore.SkinControlText = "恢复";
            this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
            this.label1.Location = new System.Drawing.Point(0, 276);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 20);
            this.label1.Text = "图例：";
            this.listView1.Location = new System.Drawing.Point(40, 274);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(520, 24);
            this.listView1.SmallImageList = this.ilstState;
            this.listView1.View = System.Windows.Forms.View.List;
            this.listView1.Items.Add("导入的有", 1);
            this.listView1.Items.Add("手机上的有", 2);
            this.listView1.Items.Add("相同", 3);
            this.listView1.Items.Add("不同", 4);
            this.pnlContactInfo.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblSourceDis, this.lvwSource, this.lblDestinationDis,
                this.lvwDestination, this.lblMove, this.btnMove, this.btnDelete, this.btnRestore, this.label1, this.listView1 });
            // 
            // 选项与确定
            // 
            this.chkSkipSame.AutoSize = true;
            this.chkSkipSame.Location = new System.Drawing.Point(12, 376);
            this.chkSkipSame.Name = "chkSkipSame";
            this.chkSkipSame.Text = "忽略完全相同的联系人";
            this.chkNoBother.AutoSize = true;
            this.chkNoBother.Location = new System.Drawing.Point(190, 376);
            this.chkNoBother.Name = "chkNoBother";
            this.chkNoBother.Text = "以后都这样处理，不再提示";
            this.btnOk.Location = new System.Drawing.Point(497, 372);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 26);
            this.btnOk.SkinControlText = "确定";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // MergeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 410);
            this.Controls.Add(this.lblTop);
            this.Controls.Add(this.pnlContactInfo);
            this.Controls.Add(this.chkSkipSame);
            this.Controls.Add(this.chkNoBother);
            this.Controls.Add(this.btnOk);
            this.Name = "MergeForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "联系人冲突";
            this.pnlContactInfo.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
