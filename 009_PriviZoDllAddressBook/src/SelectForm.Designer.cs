namespace PriviZo.Dll.AddressBook {
    partial class SelectForm {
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
            this.lblTitle = new System.Windows.Forms.Label();
            this.rbtnAll = new DalneVik.PelriRix.NdRadioButton();
            this.rbtnSelected = new DalneVik.PelriRix.NdRadioButton();
            this.rbtnReselect = new DalneVik.PelriRix.NdRadioButton();
            this.lvwListAll = new System.Windows.Forms.ListView();
            this.clnh1 = new System.Windows.Forms.ColumnHeader();
            this.clnh2 = new System.Windows.Forms.ColumnHeader();
            this.clnh3 = new System.Windows.Forms.ColumnHeader();
            this.clnh4 = new System.Windows.Forms.ColumnHeader();
            this.lvwListSelected = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.lvwListReselected = new System.Windows.Forms.ListView();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.btnOk = new DalneVik.PelriRix.NdButton();
            this.btnCancel = new DalneVik.PelriRix.NdButton();
            this.SuspendLayout();
            this.ndSkinEngine1.Form = this;
            this.lblTitle.Location = new System.Drawing.Point(12, 10);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(440, 20);
            this.lblTitle.Text = "选择联系人";
            this.rbtnAll.AutoSize = true;
            this.rbtnAll.Location = new System.Drawing.Point(12, 36);
            this.rbtnAll.Name = "rbtnAll";
            this.rbtnAll.Text = "全部联系人";
            this.rbtnAll.CheckedChanged += new System.EventHandler(this.rbtn_CheckedChanged);
            this.rbtnSelected.AutoSize = true;
            this.rbtnSelected.Location = new System.Drawing.Point(130, 36);
            this.rbtnSelected.Name = "rbtnSelected";
            this.rbtnSelected.Text = "选中的联系人";
            this.rbtnSelected.CheckedChanged += new System.EventHandler(this.rbtn_CheckedChanged);
            this.rbtnReselect.AutoSize = true;
            this.rbtnReselect.Location = new System.Drawing.Point(260, 36);
            this.rbtnReselect.Name = "rbtnReselect";
            this.rbtnReselect.Text = "重新选择";
            this.rbtnReselect.CheckedChanged += new System.EventHandler(this.rbtn_CheckedChanged);
            System.Windows.Forms.ListView[] lists = { this.lvwListAll, this.lvwListSelected, this.lvwListReselected };
            System.Windows.Forms.ColumnHeader[] headers = { this.clnh1, this.clnh2, this.clnh3, this.clnh4, this.columnHeader1, this.columnHeader2,
                this.columnHeader3, this.columnHeader4, this.columnHeader5, this.columnHeader6, this.columnHeader7, this.columnHeader8 };
            string[] texts = { "姓名", "手机", "住宅电话", "工作电话" };
            for (int i = 0; i < lists.Length; i++) {
                for (int j = 0; j < 4; j++) {
                    headers[i * 4 + j].Text = texts[j];
                    headers[i * 4 + j].Width = 105;
                    lists[i].Columns.Add(headers[i * 4 + j]);
                }
                lists[i].FullRowSelect = true;
                lists[i].Location = new System.Drawing.Point(12, 62);
                lists[i].Size = new System.Drawing.Size(440, 260);
                lists[i].View = System.Windows.Forms.View.Details;
                this.Controls.Add(lists[i]);
            }
            this.lvwListAll.Name = "lvwListAll";
            this.lvwListSelected.Name = "lvwListSelected";
            this.lvwListReselected.Name = "lvwListReselected";
            this.lvwListReselected.CheckBoxes = true;
            this.btnOk.Location = new System.Drawing.Point(296, 332);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 26);
            this.btnOk.SkinControlText = "确定";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.btnCancel.Location = new System.Drawing.Point(377, 332);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 26);
            this.btnCancel.SkinControlText = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(464, 370);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.rbtnAll);
            this.Controls.Add(this.rbtnSelected);
            this.Controls.Add(this.rbtnReselect);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Name = "SelectForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选择联系人";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
