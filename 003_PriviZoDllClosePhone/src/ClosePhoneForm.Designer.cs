namespace PriviZo.Dll.ClosePhone
{
    partial class ClosePhoneForm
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
            this.ndSkinEngine1 = new DalneVik.Engine.NdSkinEngine();
            this.pnl_Func1 = new DalneVik.PelriRix.NdPanel();
            this.btn_shutdown = new DalneVik.PelriRix.NdButton();
            this.lblShutdown = new System.Windows.Forms.Label();
            this.pnl_Func2 = new DalneVik.PelriRix.NdPanel();
            this.btn_reboot = new DalneVik.PelriRix.NdButton();
            this.lblReboot = new System.Windows.Forms.Label();
            this.btn_Confirm = new DalneVik.PelriRix.NdButton();
            this.lblConfirm = new System.Windows.Forms.Label();
            this.pnl_Func1.SuspendLayout();
            this.pnl_Func2.SuspendLayout();
            this.SuspendLayout();
            // 
            // ndSkinEngine1
            // 
            this.ndSkinEngine1.EnableSkin = true;
            this.ndSkinEngine1.Form = this;
            // 
            // pnl_Func1
            // 
            this.pnl_Func1.Controls.Add(this.btn_shutdown);
            this.pnl_Func1.Controls.Add(this.lblShutdown);
            this.pnl_Func1.Location = new System.Drawing.Point(20, 20);
            this.pnl_Func1.Name = "pnl_Func1";
            this.pnl_Func1.Size = new System.Drawing.Size(150, 110);
            this.pnl_Func1.TabIndex = 0;
            this.pnl_Func1.Click += new System.EventHandler(this.btn_shutdown_Click);
            // 
            // btn_shutdown
            // 
            this.btn_shutdown.Location = new System.Drawing.Point(35, 10);
            this.btn_shutdown.Name = "btn_shutdown";
            this.btn_shutdown.Size = new System.Drawing.Size(80, 60);
            this.btn_shutdown.TabIndex = 0;
            this.btn_shutdown.Text = "关 机";
            this.btn_shutdown.Click += new System.EventHandler(this.btn_shutdown_Click);
            // 
            // lblShutdown
            // 
            this.lblShutdown.Location = new System.Drawing.Point(0, 80);
            this.lblShutdown.Name = "lblShutdown";
            this.lblShutdown.Size = new System.Drawing.Size(150, 20);
            this.lblShutdown.TabIndex = 1;
            this.lblShutdown.Text = "关闭手机";
            this.lblShutdown.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblShutdown.Click += new System.EventHandler(this.btn_shutdown_Click);
            // 
            // pnl_Func2
            // 
            this.pnl_Func2.Controls.Add(this.btn_reboot);
            this.pnl_Func2.Controls.Add(this.lblReboot);
            this.pnl_Func2.Location = new System.Drawing.Point(190, 20);
            this.pnl_Func2.Name = "pnl_Func2";
            this.pnl_Func2.Size = new System.Drawing.Size(150, 110);
            this.pnl_Func2.TabIndex = 1;
            this.pnl_Func2.Click += new System.EventHandler(this.btn_reboot_Click);
            // 
            // btn_reboot
            // 
            this.btn_reboot.Location = new System.Drawing.Point(35, 10);
            this.btn_reboot.Name = "btn_reboot";
            this.btn_reboot.Size = new System.Drawing.Size(80, 60);
            this.btn_reboot.TabIndex = 0;
            this.btn_reboot.Text = "重 启";
            this.btn_reboot.Click += new System.EventHandler(this.btn_reboot_Click);
            // 
            // lblReboot
            // 
            this.lblReboot.Location = new System.Drawing.Point(0, 80);
            this.lblReboot.Name = "lblReboot";
            this.lblReboot.Size = new System.Drawing.Size(150, 20);
            this.lblReboot.TabIndex = 1;
            this.lblReboot.Text = "重新启动手机";
            this.lblReboot.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblReboot.Click += new System.EventHandler(this.btn_reboot_Click);
            // 
            // lblConfirm
            // 
            this.lblConfirm.Location = new System.Drawing.Point(20, 148);
            this.lblConfirm.Name = "lblConfirm";
            this.lblConfirm.Size = new System.Drawing.Size(220, 20);
            this.lblConfirm.TabIndex = 2;
            // 
            // btn_Confirm
            // 
            this.btn_Confirm.Location = new System.Drawing.Point(260, 144);
            this.btn_Confirm.Name = "btn_Confirm";
            this.btn_Confirm.Size = new System.Drawing.Size(80, 28);
            this.btn_Confirm.TabIndex = 3;
            this.btn_Confirm.Text = "确 定";
            this.btn_Confirm.Click += new System.EventHandler(this.btn_Confirm_Click);
            // 
            // ClosePhoneForm
            // 
            this.AcceptButton = this.btn_Confirm;
            this.ClientSize = new System.Drawing.Size(360, 190);
            this.Controls.Add(this.pnl_Func1);
            this.Controls.Add(this.pnl_Func2);
            this.Controls.Add(this.lblConfirm);
            this.Controls.Add(this.btn_Confirm);
            this.Name = "ClosePhoneForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "关机/重启";
            this.Load += new System.EventHandler(this.ClosePhoneForm_Load);
            this.pnl_Func1.ResumeLayout(false);
            this.pnl_Func2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
