namespace PriviZo.Dll.CallerLocation
{
    partial class CallerLocationForm
    {
        private System.ComponentModel.IContainer components = null;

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
            this.ndSkinEngine1 = new DalneVik.Engine.NdSkinEngine();
            this.lblTelNumber = new DalneVik.PelriRix.NdLabel();
            this.lblLocation = new DalneVik.PelriRix.NdLabel();
            this.lblCarriers = new DalneVik.PelriRix.NdLabel();
            this.lblAreaCode = new DalneVik.PelriRix.NdLabel();
            this.lblZipCode = new DalneVik.PelriRix.NdLabel();
            this.txtLocation = new DalneVik.PelriRix.NdTextBox();
            this.txtCarriers = new DalneVik.PelriRix.NdTextBox();
            this.txtAreaCode = new DalneVik.PelriRix.NdTextBox();
            this.txtZipCode = new DalneVik.PelriRix.NdTextBox();
            this.btnExit = new DalneVik.PelriRix.NdButton();
            this.ndSearch = new DalneVik.PelriRix.NdSearchBox();
            this.SuspendLayout();
            // 
            // ndSkinEngine1
            // 
            this.ndSkinEngine1.AllowSystemMenu = false;
            this.ndSkinEngine1.ControlConvertMode = DalneVik.Engine.ControlConvertMode.CreateHandle;
            this.ndSkinEngine1.EnableSkin = true;
            this.ndSkinEngine1.LabelConvertMode = DalneVik.Engine.LabelConvertMode.CreateHandle;
            this.ndSkinEngine1.MetroFormShadow = true;
            this.ndSkinEngine1.SkinControlPicture = DalneVik.Engine.SkinControlPicture.FormControl;
            // 
            // lblTelNumber
            // 
            this.lblTelNumber.AutoSize = true;
            this.lblTelNumber.BackColor = System.Drawing.Color.Transparent;
            this.lblTelNumber.Env = DalneVik.Engine.NameEnv.FormControl;
            this.lblTelNumber.Location = new System.Drawing.Point(22, 53);
            this.lblTelNumber.LTMode = DalneVik.Engine.LTDisplayMode.EnableSkin;
            this.lblTelNumber.Name = "lblTelNumber";
            this.lblTelNumber.NdForeColor = System.Drawing.Color.Gray;
            this.lblTelNumber.Size = new System.Drawing.Size(67, 17);
            this.lblTelNumber.TabIndex = 1;
            this.lblTelNumber.Text = "电话号码：";
            // 
            // lblLocation
            // 
            this.lblLocation.AutoSize = true;
            this.lblLocation.BackColor = System.Drawing.Color.Transparent;
            this.lblLocation.Env = DalneVik.Engine.NameEnv.FormControl;
            this.lblLocation.Location = new System.Drawing.Point(22, 103);
            this.lblLocation.LTMode = DalneVik.Engine.LTDisplayMode.EnableSkin;
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.NdForeColor = System.Drawing.Color.Black;
            this.lblLocation.Size = new System.Drawing.Size(67, 17);
            this.lblLocation.TabIndex = 2;
            this.lblLocation.Text = "归    属：";
            // 
            // lblCarriers
            // 
            this.lblCarriers.AutoSize = true;
            this.lblCarriers.BackColor = System.Drawing.Color.Transparent;
            this.lblCarriers.Env = DalneVik.Engine.NameEnv.FormControl;
            this.lblCarriers.Location = new System.Drawing.Point(22, 153);
            this.lblCarriers.LTMode = DalneVik.Engine.LTDisplayMode.EnableSkin;
            this.lblCarriers.Name = "lblCarriers";
            this.lblCarriers.NdForeColor = System.Drawing.Color.Black;
            this.lblCarriers.Size = new System.Drawing.Size(67, 17);
            this.lblCarriers.TabIndex = 3;
            this.lblCarriers.Text = "运 营 商：";
            // 
            // lblAreaCode
            // 
            this.lblAreaCode.AutoSize = true;
            this.lblAreaCode.BackColor = System.Drawing.Color.Transparent;
            this.lblAreaCode.Env = DalneVik.Engine.NameEnv.FormControl;
            this.lblAreaCode.Location = new System.Drawing.Point(320, 103);
            this.lblAreaCode.LTMode = DalneVik.Engine.LTDisplayMode.EnableSkin;
            this.lblAreaCode.Name = "lblAreaCode";
            this.lblAreaCode.NdForeColor = System.Drawing.Color.Black;
            this.lblAreaCode.Size = new System.Drawing.Size(67, 17);
            this.lblAreaCode.TabIndex = 4;
            this.lblAreaCode.Text = "区    号：";
            // 
            // lblZipCode
            // 
            this.lblZipCode.AutoSize = true;
            this.lblZipCode.BackColor = System.Drawing.Color.Transparent;
            this.lblZipCode.Env = DalneVik.Engine.NameEnv.FormControl;
            this.lblZipCode.Location = new System.Drawing.Point(320, 153);
            this.lblZipCode.LTMode = DalneVik.Engine.LTDisplayMode.EnableSkin;
            this.lblZipCode.Name = "lblZipCode";
            this.lblZipCode.NdForeColor = System.Drawing.Color.Black;
            this.lblZipCode.Size = new System.Drawing.Size(67, 17);
            this.lblZipCode.TabIndex = 5;
            this.lblZipCode.Text = "邮    编：";
            // 
            // txtLocation
            // 
            this.txtLocation.BackColor = System.Drawing.SystemColors.Window;
            this.txtLocation.Env = DalneVik.Engine.NameEnv.FormControl;
            this.txtLocation.Location = new System.Drawing.Point(94, 99);
            this.txtLocation.Name = "txtLocation";
            this.txtLocation.Size = new System.Drawing.Size(201, 23);
            this.txtLocation.TabIndex = 6;
            // 
            // txtCarriers
            // 
            this.txtCarriers.BackColor = System.Drawing.SystemColors.Window;
            this.txtCarriers.Env = DalneVik.Engine.NameEnv.FormControl;
            this.txtCarriers.Location = new System.Drawing.Point(94, 150);
            this.txtCarriers.Name = "txtCarriers";
            this.txtCarriers.Size = new System.Drawing.Size(201, 23);
            this.txtCarriers.TabIndex = 7;
            // 
            // txtAreaCode
            // 
            this.txtAreaCode.BackColor = System.Drawing.SystemColors.Window;
            this.txtAreaCode.Env = DalneVik.Engine.NameEnv.FormControl;
            this.txtAreaCode.Location = new System.Drawing.Point(405, 100);
            this.txtAreaCode.Name = "txtAreaCode";
            this.txtAreaCode.Size = new System.Drawing.Size(160, 23);
            this.txtAreaCode.TabIndex = 8;
            // 
            // txtZipCode
            // 
            this.txtZipCode.BackColor = System.Drawing.SystemColors.Window;
            this.txtZipCode.Env = DalneVik.Engine.NameEnv.FormControl;
            this.txtZipCode.Location = new System.Drawing.Point(405, 150);
            this.txtZipCode.Name = "txtZipCode";
            this.txtZipCode.Size = new System.Drawing.Size(160, 23);
            this.txtZipCode.TabIndex = 9;
            // 
            // btnExit
            // 
            this.btnExit.Env = DalneVik.Engine.NameEnv.FormControl;
            this.btnExit.Location = new System.Drawing.Point(487, 198);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(52, 25);
            this.btnExit.TabIndex = 11;
            this.btnExit.Text = "退 出";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // ndSearch
            // 
            this.ndSearch.Env = DalneVik.Engine.NameEnv.FormControl;
            this.ndSearch.Location = new System.Drawing.Point(94, 49);
            this.ndSearch.Name = "ndSearch";
            this.ndSearch.Size = new System.Drawing.Size(371, 25);
            this.ndSearch.TabIndex = 0;
            this.ndSearch.OnSearchClick += new System.EventHandler(this.ndSearch_OnSearchClick);
            this.ndSearch.OnClearTextClick += new System.EventHandler(this.ndSearch_OnClearTextClick);
            // 
            // CallerLocationForm
            // 
            this.ClientSize = new System.Drawing.Size(580, 247);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.txtZipCode);
            this.Controls.Add(this.txtAreaCode);
            this.Controls.Add(this.txtCarriers);
            this.Controls.Add(this.txtLocation);
            this.Controls.Add(this.lblZipCode);
            this.Controls.Add(this.lblAreaCode);
            this.Controls.Add(this.lblCarriers);
            this.Controls.Add(this.lblLocation);
            this.Controls.Add(this.lblTelNumber);
            this.Controls.Add(this.ndSearch);
            this.Name = "CallerLocationForm";
            this.Text = "查询本机号码";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CallerLocationForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DalneVik.Engine.NdSkinEngine ndSkinEngine1;
        private DalneVik.PelriRix.NdLabel lblTelNumber;
        private DalneVik.PelriRix.NdLabel lblLocation;
        private DalneVik.PelriRix.NdLabel lblCarriers;
        private DalneVik.PelriRix.NdLabel lblAreaCode;
        private DalneVik.PelriRix.NdLabel lblZipCode;
        private DalneVik.PelriRix.NdTextBox txtLocation;
        private DalneVik.PelriRix.NdTextBox txtCarriers;
        private DalneVik.PelriRix.NdTextBox txtAreaCode;
        private DalneVik.PelriRix.NdTextBox txtZipCode;
        private DalneVik.PelriRix.NdButton btnExit;
        private DalneVik.PelriRix.NdSearchBox ndSearch;
    }
}
