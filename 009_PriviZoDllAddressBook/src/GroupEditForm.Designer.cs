namespace PriviZo.Dll.AddressBook {
    partial class GroupEditForm {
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
            this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAdd = new DalneVik.PelriRix.NdButton();
            this.btnOk = new DalneVik.PelriRix.NdButton();
            this.btnClose = new DalneVik.PelriRix.NdButton();
            this.errorTip = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorTip)).BeginInit();
            this.SuspendLayout();
            this.ndSkinEngine1.Form = this;
            this.flowLayoutPanel.AutoScroll = true;
            this.flowLayoutPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel.Location = new System.Drawing.Point(12, 12);
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            this.flowLayoutPanel.Size = new System.Drawing.Size(290, 240);
            this.flowLayoutPanel.WrapContents = false;
            this.btnAdd.Location = new System.Drawing.Point(12, 262);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 26);
            this.btnAdd.SkinControlText = "添加分组";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            this.btnOk.Location = new System.Drawing.Point(146, 262);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 26);
            this.btnOk.SkinControlText = "确定";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.btnClose.Location = new System.Drawing.Point(227, 262);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 26);
            this.btnClose.SkinControlText = "取消";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.errorTip.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorTip.ContainerControl = this;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(324, 300);
            this.Controls.Add(this.flowLayoutPanel);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnClose);
            this.Name = "GroupEditForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "编辑分组";
            this.Load += new System.EventHandler(this.GroupEditForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorTip)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
