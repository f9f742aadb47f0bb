namespace PriviZo.Dll.AddressBook {
    partial class CategoriesForm {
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
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxCategories = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lvwList = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.btnOK = new DalneVik.PelriRix.NdButton();
            this.btnCancel = new DalneVik.PelriRix.NdButton();
            this.btnGroupEdit = new DalneVik.PelriRix.NdButton();
            this.SuspendLayout();
            this.ndSkinEngine1.Form = this;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(260, 18);
            this.label1.Text = "所属分组：";
            this.textBoxCategories.Location = new System.Drawing.Point(12, 32);
            this.textBoxCategories.Name = "textBoxCategories";
            this.textBoxCategories.ReadOnly = true;
            this.textBoxCategories.Size = new System.Drawing.Size(260, 21);
            this.label2.Location = new System.Drawing.Point(12, 62);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(260, 18);
            this.label2.Text = "勾选联系人所属的分组：";
            this.columnHeader1.Text = "分组";
            this.columnHeader1.Width = 236;
            this.lvwList.CheckBoxes = true;
            this.lvwList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.columnHeader1 });
            this.lvwList.FullRowSelect = true;
            this.lvwList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvwList.Location = new System.Drawing.Point(12, 82);
            this.lvwList.Name = "lvwList";
            this.lvwList.Size = new System.Drawing.Size(260, 180);
            this.lvwList.View = System.Windows.Forms.View.Details;
            this.lvwList.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvwList_ItemChecked);
            this.btnGroupEdit.Location = new System.Drawing.Point(12, 272);
            this.btnGroupEdit.Name = "btnGroupEdit";
            this.btnGroupEdit.Size = new System.Drawing.Size(80, 26);
            this.btnGroupEdit.SkinControlText = "编辑分组";
            this.btnGroupEdit.Click += new System.EventHandler(this.btnGroupEdit_Click);
            this.btnOK.Location = new System.Drawing.Point(116, 272);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 26);
            this.btnOK.SkinControlText = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.Location = new System.Drawing.Point(197, 272);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 26);
            this.btnCancel.SkinControlText = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 310);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxCategories);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lvwList);
            this.Controls.Add(this.btnGroupEdit);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Name = "CategoriesForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选择分组";
            this.Load += new System.EventHandler(this.CategoriesForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CategoriesForm_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
