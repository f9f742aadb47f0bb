namespace M8ImportSyncGuide
{
    partial class M8ImportForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.ndSkinEngine1 = new DalneVik.Engine.NdSkinEngine();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnl_Step_2 = new System.Windows.Forms.Panel();
            this.pgbSub = new System.Windows.Forms.ProgressBar();
            this.btnCancel = new DalneVik.PelriRix.NdButton();
            this.btnNext = new DalneVik.PelriRix.NdButton();
            this.lblMessage = new System.Windows.Forms.Label();
            this.lblSub = new System.Windows.Forms.Label();
            this.lblMain = new System.Windows.Forms.Label();
            this.pgbMain = new System.Windows.Forms.ProgressBar();
            this.pnl_Step_1 = new System.Windows.Forms.Panel();
            this.lblStatus = new System.Windows.Forms.Label();
            this.chkUpdateNet = new System.Windows.Forms.CheckBox();
            this.picBoxiPhone = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnMinimize = new DalneVik.PelriRix.NdButton();
            this.pnlMain.SuspendLayout();
            this.pnl_Step_2.SuspendLayout();
            this.pnl_Step_1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxiPhone)).BeginInit();
            this.SuspendLayout();
            // 
            // ndSkinEngine1
            // 
            this.ndSkinEngine1.Form = this;
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnl_Step_2);
            this.pnlMain.Controls.Add(this.pnl_Step_1);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 31);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(792, 535);
            this.pnlMain.TabIndex = 2;
            // 
            // pnl_Step_2
            // 
            this.pnl_Step_2.BackColor = System.Drawing.Color.White;
            this.pnl_Step_2.Controls.Add(this.pgbSub);
            this.pnl_Step_2.Controls.Add(this.btnCancel);
            this.pnl_Step_2.Controls.Add(this.btnNext);
            this.pnl_Step_2.Controls.Add(this.lblMessage);
            this.pnl_Step_2.Controls.Add(this.lblSub);
            this.pnl_Step_2.Controls.Add(this.lblMain);
            this.pnl_Step_2.Controls.Add(this.pgbMain);
            this.pnl_Step_2.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnl_Step_2.Location = new System.Drawing.Point(259, 0);
            this.pnl_Step_2.Name = "pnl_Step_2";
            this.pnl_Step_2.Size = new System.Drawing.Size(533, 535);
            this.pnl_Step_2.TabIndex = 1;
            // 
            // pgbSub
            // 
            this.pgbSub.Location = new System.Drawing.Point(112, 278);
            this.pgbSub.Name = "pgbSub";
            this.pgbSub.Size = new System.Drawing.Size(311, 18);
            this.pgbSub.Step = 1;
            this.pgbSub.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pgbSub.TabIndex = 9;
            // 
            // btnCancel
            // 
            this.btnCancel.AlphaBlendMode = DalneVik.PelriRix.NdSkinAlphaBlendMode.Blend;
            this.btnCancel.AutoSize = true;
            this.btnCancel.BackColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(201)))), ((int)(((byte)(242)))));
            this.btnCancel.BackColorFrom = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(201)))), ((int)(((byte)(242)))));
            this.btnCancel.BackColorTo = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(201)))), ((int)(((byte)(242)))));
            this.btnCancel.BaseColor = System.Drawing.Color.Empty;
            this.btnCancel.ButtonBaseColor = System.Drawing.Color.Empty;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.DisableColor = System.Drawing.Color.Silver;
            this.btnCancel.DisableImage = null;
            this.btnCancel.DisableImageAlpha = 0.2F;
            this.btnCancel.EnableImage = null;
            this.btnCancel.EnableImageAlpha = 1F;
            this.btnCancel.EnableTextColor = System.Drawing.Color.White;
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(363, 394);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NoColor1 = System.Drawing.Color.Empty;
            this.btnCancel.NoColor2 = System.Drawing.Color.Empty;
            this.btnCancel.Radius = 9;
            this.btnCancel.Size = new System.Drawing.Size(90, 36);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "%Text.Stop%";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnCancel.Paint += new System.Windows.Forms.PaintEventHandler(this.btnCancel_Paint);
            // 
            // btnNext
            // 
            this.btnNext.AlphaBlendMode = DalneVik.PelriRix.NdSkinAlphaBlendMode.Blend;
            this.btnNext.AutoSize = true;
            this.btnNext.BackColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(201)))), ((int)(((byte)(242)))));
            this.btnNext.BackColorFrom = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(201)))), ((int)(((byte)(242)))));
            this.btnNext.BackColorTo = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(201)))), ((int)(((byte)(242)))));
            this.btnNext.BaseColor = System.Drawing.Color.Empty;
            this.btnNext.ButtonBaseColor = System.Drawing.Color.Empty;
            this.btnNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNext.DisableColor = System.Drawing.Color.Silver;
            this.btnNext.DisableImage = null;
            this.btnNext.DisableImageAlpha = 0F;
            this.btnNext.EnableImage = null;
            this.btnNext.EnableImageAlpha = 1F;
            this.btnNext.EnableTextColor = System.Drawing.Color.White;
            this.btnNext.Font = new System.Drawing.Font("微软雅黑", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNext.ForeColor = System.Drawing.Color.White;
            this.btnNext.Location = new System.Drawing.Point(246, 394);
            this.btnNext.Name = "btnNext";
            this.btnNext.NoColor1 = System.Drawing.Color.Empty;
            this.btnNext.NoColor2 = System.Drawing.Color.Empty;
            this.btnNext.Radius = 9;
            this.btnNext.Size = new System.Drawing.Size(90, 36);
            this.btnNext.TabIndex = 5;
            this.btnNext.Text = "%Text.Back%";
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            this.btnNext.Paint += new System.Windows.Forms.PaintEventHandler(this.btnNext_Paint);
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.BackColor = System.Drawing.Color.White;
            this.lblMessage.Font = new System.Drawing.Font("微软雅黑", 10F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMessage.ForeColor = System.Drawing.Color.Blue;
            this.lblMessage.Location = new System.Drawing.Point(109, 335);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(49, 17);
            this.lblMessage.TabIndex = 4;
            this.lblMessage.Text = "Mesage";
            this.lblMessage.Click += new System.EventHandler(this.lblMessage_Click);
            // 
            // lblSub
            // 
            this.lblSub.AutoSize = true;
            this.lblSub.BackColor = System.Drawing.Color.White;
            this.lblSub.Font = new System.Drawing.Font("微软雅黑", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSub.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.lblSub.Location = new System.Drawing.Point(112, 240);
            this.lblSub.Name = "lblSub";
            this.lblSub.Size = new System.Drawing.Size(54, 19);
            this.lblSub.TabIndex = 3;
            this.lblSub.Text = "Progress";
            this.lblSub.Click += new System.EventHandler(this.lblSub_Click);
            // 
            // lblMain
            // 
            this.lblMain.AutoSize = true;
            this.lblMain.BackColor = System.Drawing.Color.White;
            this.lblMain.Font = new System.Drawing.Font("微软雅黑", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMain.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.lblMain.Location = new System.Drawing.Point(111, 205);
            this.lblMain.Name = "lblMain";
            this.lblMain.Size = new System.Drawing.Size(168, 19);
            this.lblMain.TabIndex = 2;
            this.lblMain.Text = "%Text.Importrecommend%";
            this.lblMain.Click += new System.EventHandler(this.lblMain_Click);
            // 
            // pgbMain
            // 
            this.pgbMain.Location = new System.Drawing.Point(112, 312);
            this.pgbMain.Name = "pgbMain";
            this.pgbMain.Size = new System.Drawing.Size(311, 18);
            this.pgbMain.Step = 1;
            this.pgbMain.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pgbMain.TabIndex = 0;
            // 
            // pnl_Step_1
            // 
            this.pnl_Step_1.Controls.Add(this.lblStatus);
            this.pnl_Step_1.Controls.Add(this.chkUpdateNet);
            this.pnl_Step_1.Controls.Add(this.picBoxiPhone);
            this.pnl_Step_1.Controls.Add(this.label3);
            this.pnl_Step_1.Controls.Add(this.label2);
            this.pnl_Step_1.Controls.Add(this.label1);
            this.pnl_Step_1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnl_Step_1.Location = new System.Drawing.Point(0, 0);
            this.pnl_Step_1.Name = "pnl_Step_1";
            this.pnl_Step_1.Size = new System.Drawing.Size(561, 535);
            this.pnl_Step_1.TabIndex = 0;
            this.pnl_Step_1.Paint += new System.Windows.Forms.PaintEventHandler(this.pnl_Step_1_Paint);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblStatus.Font = new System.Drawing.Font("微软雅黑", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblStatus.Location = new System.Drawing.Point(106, 185);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(81, 20);
            this.lblStatus.TabIndex = 5;
            this.lblStatus.Text = "无设备连接";
            // 
            // chkUpdateNet
            // 
            this.chkUpdateNet.AutoSize = true;
            this.chkUpdateNet.Enabled = false;
            this.chkUpdateNet.ForeColor = System.Drawing.ColorTranslator.FromHtml("#4C4C4C");
            this.chkUpdateNet.Location = new System.Drawing.Point(247, 482);
            this.chkUpdateNet.Name = "chkUpdateNet";
            this.chkUpdateNet.Size = new System.Drawing.Size(222, 16);
            this.chkUpdateNet.TabIndex = 3;
            this.chkUpdateNet.Text = "%Text.LeaveWarningMessage%";
            this.chkUpdateNet.UseVisualStyleBackColor = true;
            this.chkUpdateNet.CheckedChanged += new System.EventHandler(this.chkUpdateNet_CheckedChanged);
            // 
            // picBoxiPhone
            // 
            this.picBoxiPhone.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picBoxiPhone.Image = global::M8ImportSyncGuide.Properties.Resources.M8off;
            this.picBoxiPhone.Location = new System.Drawing.Point(110, 110);
            this.picBoxiPhone.Name = "picBoxiPhone";
            this.picBoxiPhone.Size = new System.Drawing.Size(79, 87);
            this.picBoxiPhone.TabIndex = 2;
            this.picBoxiPhone.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.ColorTranslator.FromHtml("#616161");
            this.label3.Location = new System.Drawing.Point(247, 470);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(395, 12);
            this.label3.TabIndex = 1;
            this.label3.Text = "%Text.ExportWarningLable3%";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.ColorTranslator.FromHtml("#616161");
            this.label2.Location = new System.Drawing.Point(246, 440);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(239, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "%Text.NextSyncWarningLable2%";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("SimSun", 10.5F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.ColorTranslator.FromHtml("#616161");
            this.label1.Location = new System.Drawing.Point(250, 41);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(87, 14);
            this.label1.TabIndex = 1;
            this.label1.Text = "%Text.Title%";
            // 
            // btnMinimize
            // 
            this.btnMinimize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMinimize.Location = new System.Drawing.Point(760, 4);
            this.btnMinimize.Name = "btnMinimize";
            this.btnMinimize.Size = new System.Drawing.Size(24, 20);
            this.btnMinimize.TabIndex = 3;
            this.btnMinimize.Text = "_";
            this.btnMinimize.Click += new System.EventHandler(this.btnMinimize_Click);
            // 
            // M8ImportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 566);
            this.Controls.Add(this.btnMinimize);
            this.Controls.Add(this.pnlMain);
            this.Name = "M8ImportForm";
            this.Text = "%Text.M8importTitel%";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.M8ImportForm_FormClosing);
            this.pnlMain.ResumeLayout(false);
            this.pnl_Step_2.ResumeLayout(false);
            this.pnl_Step_2.PerformLayout();
            this.pnl_Step_1.ResumeLayout(false);
            this.pnl_Step_1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxiPhone)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DalneVik.Engine.NdSkinEngine ndSkinEngine1;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel pnl_Step_1;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.CheckBox chkUpdateNet;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.PictureBox picBoxiPhone;
        private System.Windows.Forms.Panel pnl_Step_2;
        private System.Windows.Forms.Label lblMain;
        private System.Windows.Forms.Label lblSub;
        private System.Windows.Forms.ProgressBar pgbMain;
        private DalneVik.PelriRix.NdButton btnNext;
        private DalneVik.PelriRix.NdButton btnCancel;
        private System.Windows.Forms.ProgressBar pgbSub;
        private DalneVik.PelriRix.NdButton btnMinimize;
    }
}
