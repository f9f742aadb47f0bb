namespace MobileSyncGuide
{
    partial class MobileExportForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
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

        private void InitializeComponent()
        {
            this.lblGuide = new System.Windows.Forms.Label();
            this.picBoxPhone = new System.Windows.Forms.PictureBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.chkAddressBook = new System.Windows.Forms.CheckBox();
            this.chkCallLog = new System.Windows.Forms.CheckBox();
            this.chkSMS = new System.Windows.Forms.CheckBox();
            this.chkCalendar = new System.Windows.Forms.CheckBox();
            this.lblMain = new System.Windows.Forms.Label();
            this.pgbMain = new System.Windows.Forms.ProgressBar();
            this.lblSub = new System.Windows.Forms.Label();
            this.pgbSub = new System.Windows.Forms.ProgressBar();
            this.lblMessage = new System.Windows.Forms.Label();
            this.btnNext = new M8ImportSyncGuide.ndButton();
            this.btnCancel = new M8ImportSyncGuide.ndButton();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxPhone)).BeginInit();
            this.SuspendLayout();
            // 
            // lblGuide
            // 
            this.lblGuide.AutoSize = true;
            this.lblGuide.Location = new System.Drawing.Point(20, 20);
            this.lblGuide.Name = "lblGuide";
            this.lblGuide.Size = new System.Drawing.Size(400, 17);
            this.lblGuide.Text = "%Text.ExportGuide%";
            // 
            // picBoxPhone
            // 
            this.picBoxPhone.Image = global::M8ImportSyncGuide.Properties.Resources.M8off;
            this.picBoxPhone.Location = new System.Drawing.Point(20, 60);
            this.picBoxPhone.Name = "picBoxPhone";
            this.picBoxPhone.Size = new System.Drawing.Size(79, 87);
            this.picBoxPhone.TabStop = false;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(110, 100);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(400, 17);
            this.lblStatus.Text = "无设备连接";
            // 
            // chkAddressBook
            // 
            this.chkAddressBook.AutoSize = true;
            this.chkAddressBook.Location = new System.Drawing.Point(20, 170);
            this.chkAddressBook.Name = "chkAddressBook";
            this.chkAddressBook.Size = new System.Drawing.Size(100, 16);
            this.chkAddressBook.Tag = MobileSyncGuide.ExportOption.AddressBook;
            this.chkAddressBook.Text = "%Text.AddressBook%";
            this.chkAddressBook.UseVisualStyleBackColor = true;
            // 
            // chkCallLog
            // 
            this.chkCallLog.AutoSize = true;
            this.chkCallLog.Location = new System.Drawing.Point(140, 170);
            this.chkCallLog.Name = "chkCallLog";
            this.chkCallLog.Size = new System.Drawing.Size(100, 16);
            this.chkCallLog.Tag = MobileSyncGuide.ExportOption.CallLog;
            this.chkCallLog.Text = "%Text.CallLog%";
            this.chkCallLog.UseVisualStyleBackColor = true;
            // 
            // chkSMS
            // 
            this.chkSMS.AutoSize = true;
            this.chkSMS.Location = new System.Drawing.Point(260, 170);
            this.chkSMS.Name = "chkSMS";
            this.chkSMS.Size = new System.Drawing.Size(100, 16);
            this.chkSMS.Tag = MobileSyncGuide.ExportOption.SMS;
            this.chkSMS.Text = "%Text.SMS%";
            this.chkSMS.UseVisualStyleBackColor = true;
            // 
            // chkCalendar
            // 
            this.chkCalendar.AutoSize = true;
            this.chkCalendar.Location = new System.Drawing.Point(380, 170);
            this.chkCalendar.Name = "chkCalendar";
            this.chkCalendar.Size = new System.Drawing.Size(100, 16);
            this.chkCalendar.Tag = MobileSyncGuide.ExportOption.Calendar;
            this.chkCalendar.Text = "%Text.Calendar%";
            this.chkCalendar.UseVisualStyleBackColor = true;
            // 
            // lblMain
            // 
            this.lblMain.AutoSize = true;
            this.lblMain.Location = new System.Drawing.Point(20, 210);
            this.lblMain.Name = "lblMain";
            this.lblMain.Size = new System.Drawing.Size(400, 17);
            this.lblMain.Text = "";
            // 
            // pgbMain
            // 
            this.pgbMain.Location = new System.Drawing.Point(20, 235);
            this.pgbMain.Name = "pgbMain";
            this.pgbMain.Size = new System.Drawing.Size(500, 18);
            this.pgbMain.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // lblSub
            // 
            this.lblSub.AutoSize = true;
            this.lblSub.Location = new System.Drawing.Point(20, 265);
            this.lblSub.Name = "lblSub";
            this.lblSub.Size = new System.Drawing.Size(400, 17);
            this.lblSub.Text = "";
            // 
            // pgbSub
            // 
            this.pgbSub.Location = new System.Drawing.Point(20, 290);
            this.pgbSub.Name = "pgbSub";
            this.pgbSub.Size = new System.Drawing.Size(500, 18);
            this.pgbSub.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.ForeColor = System.Drawing.Color.Blue;
            this.lblMessage.Location = new System.Drawing.Point(20, 320);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(400, 17);
            this.lblMessage.Text = "";
            // 
            // btnNext
            // 
            this.btnNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNext.Location = new System.Drawing.Point(320, 345);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(90, 30);
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.Location = new System.Drawing.Point(430, 345);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 30);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // MobileExportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(544, 392);
            this.Controls.Add(this.lblGuide);
            this.Controls.Add(this.picBoxPhone);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.chkAddressBook);
            this.Controls.Add(this.chkCallLog);
            this.Controls.Add(this.chkSMS);
            this.Controls.Add(this.chkCalendar);
            this.Controls.Add(this.lblMain);
            this.Controls.Add(this.pgbMain);
            this.Controls.Add(this.lblSub);
            this.Controls.Add(this.pgbSub);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnCancel);
            this.Name = "MobileExportForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "%Text.ExportTitle%";
            ((System.ComponentModel.ISupportInitialize)(this.picBoxPhone)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblGuide;
        private System.Windows.Forms.PictureBox picBoxPhone;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.CheckBox chkAddressBook;
        private System.Windows.Forms.CheckBox chkCallLog;
        private System.Windows.Forms.CheckBox chkSMS;
        private System.Windows.Forms.CheckBox chkCalendar;
        private System.Windows.Forms.Label lblMain;
        private System.Windows.Forms.ProgressBar pgbMain;
        private System.Windows.Forms.Label lblSub;
        private System.Windows.Forms.ProgressBar pgbSub;
        private System.Windows.Forms.Label lblMessage;
        private M8ImportSyncGuide.ndButton btnNext;
        private M8ImportSyncGuide.ndButton btnCancel;
    }
}
