namespace PriviZo.Dll.AddressBook {
    partial class AddressEditForm {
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
            this.lblStreet = new System.Windows.Forms.Label();
            this.lblCity = new System.Windows.Forms.Label();
            this.lblState = new System.Windows.Forms.Label();
            this.lblZip = new System.Windows.Forms.Label();
            this.lblCountry = new System.Windows.Forms.Label();
            this.txtStreet = new DalneVik.PelriRix.NdTextBox();
            this.txtCity = new DalneVik.PelriRix.NdTextBox();
            this.txtState = new DalneVik.PelriRix.NdTextBox();
            this.txtZip = new DalneVik.PelriRix.NdTextBox();
            this.cbbCountry = new System.Windows.Forms.ComboBox();
            this.btnOk = new DalneVik.PelriRix.NdButton();
            this.btnClose = new DalneVik.PelriRix.NdButton();
            this.SuspendLayout();
            this.ndSkinEngine1.Form = this;
            // 
            // 标签与输入框：街道、城市、省/州、邮编、国家
            // 
            System.Windows.Forms.Label[] labels = { this.lblStreet, this.lblCity, this.lblState, this.lblZip, this.lblCountry };
            string[] texts = { "街道：", "城市：", "省/州：", "邮编：", "国家/地区：" };
            System.Windows.Forms.Control[] boxes = { this.txtStreet, this.txtCity, this.txtState, this.txtZip, this.cbbCountry };
            for (int i = 0; i < labels.Length; i++) {
                labels[i].Location = new System.Drawing.Point(12, 18 + i * 32);
                labels[i].Size = new System.Drawing.Size(76, 20);
                labels[i].Text = texts[i];
                labels[i].TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                boxes[i].Location = new System.Drawing.Point(92, 16 + i * 32);
                boxes[i].Size = new System.Drawing.Size(220, 23);
                boxes[i].TabIndex = i;
                this.Controls.Add(labels[i]);
                this.Controls.Add(boxes[i]);
            }
            this.lblStreet.Name = "lblStreet";
            this.lblCity.Name = "lblCity";
            this.lblState.Name = "lblState";
            this.lblZip.Name = "lblZip";
            this.lblCountry.Name = "lblCountry";
            this.txtStreet.Name = "txtStreet";
            this.txtCity.Name = "txtCity";
            this.txtState.Name = "txtState";
            this.txtZip.Name = "txtZip";
            this.cbbCountry.Name = "cbbCountry";
            this.cbbCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            // 
            // btnOk、btnClose
            // 
            this.btnOk.Location = new System.Drawing.Point(156, 182);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 26);
            this.btnOk.SkinControlText = "确定";
            this.btnOk.TabIndex = 5;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.btnClose.Location = new System.Drawing.Point(237, 182);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 26);
            this.btnClose.SkinControlText = "关闭";
            this.btnClose.TabIndex = 6;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnClose);
            // 
            // AddressEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(330, 222);
            this.Name = "AddressEditForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "编辑地址";
            this.Load += new System.EventHandler(this.AddressEditForm_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
