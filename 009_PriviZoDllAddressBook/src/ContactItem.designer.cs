namespace PriviZo.Dll.AddressBook {
    partial class ContactItem {
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.ndSkinEngine1 = new DalneVik.Engine.NdSkinEngine();
            this.tlp_Container = new System.Windows.Forms.TableLayoutPanel();
            this.ndTxt = new DalneVik.PelriRix.NdTextBox();
            this.ndBtnDelete = new DalneVik.PelriRix.NdButton();
            this.ndBtnEx = new DalneVik.PelriRix.NdButton();
            this.ndBtnLabel = new DalneVik.PelriRix.NdButton();
            this.tlp_Container.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlp_Container
            // 
            this.tlp_Container.ColumnCount = 4;
            this.tlp_Container.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_Container.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 80F));
            this.tlp_Container.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_Container.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_Container.Controls.Add(this.ndTxt, 1, 0);
            this.tlp_Container.Controls.Add(this.ndBtnDelete, 2, 0);
            this.tlp_Container.Controls.Add(this.ndBtnEx, 3, 0);
            this.tlp_Container.Controls.Add(this.ndBtnLabel, 0, 0);
            this.tlp_Container.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_Container.Location = new System.Drawing.Point(0, 0);
            this.tlp_Container.Name = "tlp_Container";
            this.tlp_Container.RowCount = 1;
            this.tlp_Container.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_Container.Size = new System.Drawing.Size(349, 30);
            this.tlp_Container.TabIndex = 0;
            // 
            // ndTxt
            // 
            this.ndTxt.BackColor = System.Drawing.Color.Transparent;
            this.ndTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ndTxt.Location = new System.Drawing.Point(95, 3);
            this.ndTxt.Multiline = true;
            this.ndTxt.Name = "ndTxt";
            this.ndTxt.Size = new System.Drawing.Size(219, 24);
            this.ndTxt.TabIndex = 0;
            this.ndTxt.TextChanged += new System.EventHandler(this.ndTxt_TextChanged);
            // 
            // ndBtnDelete
            // 
            this.ndBtnDelete.BackColor = System.Drawing.Color.Transparent;
            this.ndBtnDelete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ndBtnDelete.Location = new System.Drawing.Point(320, 3);
            this.ndBtnDelete.Name = "ndBtnDelete";
            this.ndBtnDelete.Size = new System.Drawing.Size(26, 24);
            this.ndBtnDelete.TabIndex = 1;
            this.ndBtnDelete.TextColor = System.Drawing.Color.Transparent;
            this.ndBtnDelete.Visible = false;
            this.ndBtnDelete.Click += new System.EventHandler(this.ndBtnDelete_Click);
            // 
            // ndBtnEx
            // 
            this.ndBtnEx.BackColor = System.Drawing.Color.Transparent;
            this.ndBtnEx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ndBtnEx.Location = new System.Drawing.Point(352, 3);
            this.ndBtnEx.Name = "ndBtnEx";
            this.ndBtnEx.Size = new System.Drawing.Size(26, 24);
            this.ndBtnEx.TabIndex = 2;
            this.ndBtnEx.TextColor = System.Drawing.Color.Transparent;
            this.ndBtnEx.Visible = false;
            this.ndBtnEx.Click += new System.EventHandler(this.ndBtnEx_Click);
            // 
            // ndBtnLabel
            // 
            this.ndBtnLabel.BackColor = System.Drawing.Color.Transparent;
            this.ndBtnLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ndBtnLabel.Location = new System.Drawing.Point(3, 3);
            this.ndBtnLabel.Name = "ndBtnLabel";
            this.ndBtnLabel.Size = new System.Drawing.Size(26, 24);
            this.ndBtnLabel.TabIndex = 3;
            this.ndBtnLabel.TextColor = System.Drawing.Color.Transparent;
            this.ndBtnLabel.Visible = false;
            this.ndBtnLabel.Click += new System.EventHandler(this.ndBtnLabel_Click);
            // 
            // ContactItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlp_Container);
            this.Name = "ContactItem";
            this.Size = new System.Drawing.Size(349, 30);
            this.tlp_Container.ResumeLayout(false);
            this.tlp_Container.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DalneVik.PelriRix.NdButton ndBtnLabel;
        private DalneVik.PelriRix.NdTextBox ndTxt;
        private System.Windows.Forms.TableLayoutPanel tlp_Container;
        private DalneVik.PelriRix.NdButton ndBtnDelete;
        private DalneVik.PelriRix.NdButton ndBtnEx;
        private DalneVik.Engine.NdSkinEngine ndSkinEngine1;
        private System.ComponentModel.IContainer components = null;
    }
}
