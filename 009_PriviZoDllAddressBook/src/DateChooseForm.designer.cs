namespace PriviZo.Dll.AddressBook {
    partial class DateChooseForm {

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.ndSkinEngine1 = new DalneVik.Engine.NdSkinEngine(this.components);
            this.mCalendar = new System.Windows.Forms.MonthCalendar();
            this.btnOk = new DalneVik.PelriRix.NdButton();
            this.btnClear = new DalneVik.PelriRix.NdButton();
            this.SuspendLayout();
            this.ndSkinEngine1.Form = this;
            // 
            // mCalendar
            // 
            this.mCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.mCalendar.Location = new System.Drawing.Point(4, 4);
            this.mCalendar.MaxDate = new System.DateTime(2030, 12, 31, 0, 0, 0, 0);
            this.mCalendar.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.mCalendar.Name = "mCalendar";
            this.mCalendar.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.Location = new System.Drawing.Point(4, 205);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(50, 23);
            this.btnOk.SkinControlText = "确定";
            this.btnOk.TabIndex = 1;
            this.btnOk.TextColor = System.Drawing.Color.Black;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnClear
            // 
            this.btnClear.BackColor = System.Drawing.Color.Transparent;
            this.btnClear.Location = new System.Drawing.Point(155, 205);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(40, 23);
            this.btnClear.SkinControlText = "清除";
            this.btnClear.TabIndex = 2;
            this.btnClear.TextColor = System.Drawing.Color.Black;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // DateChooseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 240);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.mCalendar);
            this.Name = "DateChooseForm";
            this.Text = "选择日期";
            this.ResumeLayout(false);
        }

        #endregion

        private DalneVik.Engine.NdSkinEngine ndSkinEngine1;
        private System.Windows.Forms.MonthCalendar mCalendar;
        private DalneVik.PelriRix.NdButton btnOk;
        private DalneVik.PelriRix.NdButton btnClear;
        private System.ComponentModel.IContainer components = null;
    }
}
