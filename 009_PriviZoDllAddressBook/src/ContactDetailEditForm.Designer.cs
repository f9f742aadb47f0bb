namespace PriviZo.Dll.AddressBook {
    partial class ContactDetailEditForm {
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            if (disposing) {
                AddFieldMenu.Dispose();
                LabelSelectionMenu.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.ndSkinEngine1 = new DalneVik.Engine.NdSkinEngine(this.components);
            this.errorTip = new System.Windows.Forms.ErrorProvider(this.components);
            this.ndPnlContainer = new System.Windows.Forms.Panel();
            this.ndPnlBottom = new DalneVik.PelriRix.NdPanel();
            this.btnAddDetail = new DalneVik.PelriRix.NdButton();
            this.pboxPhoto = new System.Windows.Forms.PictureBox();
            this.btnAddImage = new DalneVik.PelriRix.NdButton();
            this.btnEdit = new DalneVik.PelriRix.NdButton();
            this.btnRemove = new DalneVik.PelriRix.NdButton();
            this.btnAddImageSmall = new DalneVik.PelriRix.NdButton();
            this.tlpContainer = new System.Windows.Forms.TableLayoutPanel();
            this.flpContainer = new System.Windows.Forms.FlowLayoutPanel();
            this.lblLastName = new System.Windows.Forms.Label();
            this.txtLastName = new DalneVik.PelriRix.NdTextBox();
            this.lblFirstName = new System.Windows.Forms.Label();
            this.txtFirstName = new DalneVik.PelriRix.NdTextBox();
            this.lblFillAs = new System.Windows.Forms.Label();
            this.txtFillAs = new DalneVik.PelriRix.NdTextBox();
            this.lblCompany = new System.Windows.Forms.Label();
            this.txtCompany = new DalneVik.PelriRix.NdTextBox();
            this.labelMobileTelephoneNumberTitle = new System.Windows.Forms.Label();
            this.txtMobileNum = new DalneVik.PelriRix.NdTextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnSendMobile = new DalneVik.PelriRix.NdButton();
            this.lblHomeNum = new System.Windows.Forms.Label();
            this.txtHomeNum = new DalneVik.PelriRix.NdTextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnSendHome = new DalneVik.PelriRix.NdButton();
            this.lblWorkNum = new System.Windows.Forms.Label();
            this.txtWorkNum = new DalneVik.PelriRix.NdTextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnSendWork = new DalneVik.PelriRix.NdButton();
            this.lblFixNum = new System.Windows.Forms.Label();
            this.txtFixNum = new DalneVik.PelriRix.NdTextBox();
            this.lblCategories = new System.Windows.Forms.Label();
            this.txtCategories = new DalneVik.PelriRix.NdTextBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.btnSelectCategories = new DalneVik.PelriRix.NdButton();
            this.lblBirthDay = new System.Windows.Forms.Label();
            this.txtBirthday = new DalneVik.PelriRix.NdTextBox();
            this.panel6 = new System.Windows.Forms.Panel();
            this.btnDatePick = new DalneVik.PelriRix.NdButton();
            this.lblRingtone = new System.Windows.Forms.Label();
            this.txtRing = new DalneVik.PelriRix.NdTextBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.btnSelectRing = new DalneVik.PelriRix.NdButton();
            this.btnClearRing = new DalneVik.PelriRix.NdButton();
            this.lblNote = new System.Windows.Forms.Label();
            this.txtNote = new DalneVik.PelriRix.NdTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorTip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pboxPhoto)).BeginInit();
            this.ndPnlContainer.SuspendLayout();
            this.tlpContainer.SuspendLayout();
            this.SuspendLayout();
            this.errorTip.ContainerControl = this;
            // 
            // ndPnlContainer：上方为头像，其下为固定信息和附加信息，可滚动
            // 
            this.ndPnlContainer.AutoScroll = true;
            this.ndPnlContainer.Controls.Add(this.flpContainer);
            this.ndPnlContainer.Controls.Add(this.tlpContainer);
            this.ndPnlContainer.Controls.Add(this.btnAddImageSmall);
            this.ndPnlContainer.Controls.Add(this.pboxPhoto);
            this.ndPnlContainer.Controls.Add(this.btnAddImage);
            this.ndPnlContainer.Controls.Add(this.btnEdit);
            this.ndPnlContainer.Controls.Add(this.btnRemove);
            this.ndPnlContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ndPnlContainer.Name = "ndPnlContainer";
            this.ndPnlContainer.Padding = new System.Windows.Forms.Padding(0, 128, 16, 0);
            this.pboxPhoto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pboxPhoto.Location = new System.Drawing.Point(12, 10);
            this.pboxPhoto.Name = "pboxPhoto";
            this.pboxPhoto.Size = new System.Drawing.Size(96, 96);
            this.pboxPhoto.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pboxPhoto.DoubleClick += new System.EventHandler(this.pboxPhoto_DoubleClick);
            this.btnAddImageSmall.Location = new System.Drawing.Point(86, 84);
            this.btnAddImageSmall.Name = "btnAddImageSmall";
            this.btnAddImageSmall.Size = new System.Drawing.Size(22, 22);
            this.btnAddImageSmall.SkinControlText = "+";
            this.btnAddImageSmall.Click += new System.EventHandler(this.btnAddImageSmall_Click);
            this.btnAddImage.Location = new System.Drawing.Point(120, 10);
            this.btnAddImage.Name = "btnAddImage";
            this.btnAddImage.Size = new System.Drawing.Size(84, 26);
            this.btnAddImage.SkinControlText = "添加头像";
            this.btnAddImage.Click += new System.EventHandler(this.btnAddImage_Click);
            this.btnEdit.Location = new System.Drawing.Point(120, 42);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(84, 26);
            this.btnEdit.SkinControlText = "编辑头像";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            this.btnRemove.Location = new System.Drawing.Point(120, 74);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(84, 26);
            this.btnRemove.SkinControlText = "删除头像";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // tlpContainer：标签 | 内容 | 按钮
            // 
            this.tlpContainer.ColumnCount = 3;
            this.tlpContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 76F));
            this.tlpContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpContainer.Name = "tlpContainer";
            this.tlpContainer.RowCount = 12;
            for (int i = 0; i < 11; i++)
                this.tlpContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 64F));
            this.tlpContainer.Size = new System.Drawing.Size(444, 394);
            this.lblLastName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLastName.Name = "lblLastName";
            this.lblLastName.Text = "姓：";
            this.lblLastName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tlpContainer.Controls.Add(this.lblLastName, 0, 0);
            this.txtLastName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLastName.Name = "txtLastName";
            this.txtLastName.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.tlpContainer.Controls.Add(this.txtLastName, 1, 0);
            this.lblFirstName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFirstName.Name = "lblFirstName";
            this.lblFirstName.Text = "名：";
            this.lblFirstName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tlpContainer.Controls.Add(this.lblFirstName, 0, 1);
            this.txtFirstName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtFirstName.Name = "txtFirstName";
            this.txtFirstName.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.tlpContainer.Controls.Add(this.txtFirstName, 1, 1);
            this.lblFillAs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFillAs.Name = "lblFillAs";
            this.lblFillAs.Text = "显示为：";
            this.lblFillAs.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tlpContainer.Controls.Add(this.lblFillAs, 0, 2);
            this.txtFillAs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtFillAs.Name = "txtFillAs";
            this.txtFillAs.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.tlpContainer.Controls.Add(this.txtFillAs, 1, 2);
            this.lblCompany.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Text = "公司：";
            this.lblCompany.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tlpContainer.Controls.Add(this.lblCompany, 0, 3);
            this.txtCompany.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtCompany.Name = "txtCompany";
            this.txtCompany.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.tlpContainer.Controls.Add(this.txtCompany, 1, 3);
            this.labelMobileTelephoneNumberTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelMobileTelephoneNumberTitle.Name = "labelMobileTelephoneNumberTitle";
            this.labelMobileTelephoneNumberTitle.Text = "手机：";
            this.labelMobileTelephoneNumberTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tlpContainer.Controls.Add(this.labelMobileTelephoneNumberTitle, 0, 4);
            this.txtMobileNum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMobileNum.Name = "txtMobileNum";
            this.txtMobileNum.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.tlpContainer.Controls.Add(this.txtMobileNum, 1, 4);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Name = "panel1";
            this.tlpContainer.Controls.Add(this.panel1, 2, 4);
            this.panel1.Controls.Add(this.btnSendMobile);
            this.btnSendMobile.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnSendMobile.Name = "btnSendMobile";
            this.btnSendMobile.Size = new System.Drawing.Size(64, 24);
            this.btnSendMobile.SkinControlText = "发短信";
            this.btnSendMobile.Click += new System.EventHandler(this.btnSendMobile_Click);
            this.lblHomeNum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHomeNum.Name = "lblHomeNum";
            this.lblHomeNum.Text = "住宅电话：";
            this.lblHomeNum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tlpContainer.Controls.Add(this.lblHomeNum, 0, 5);
            this.txtHomeNum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtHomeNum.Name = "txtHomeNum";
            this.txtHomeNum.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.tlpContainer.Controls.Add(this.txtHomeNum, 1, 5);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Name = "panel2";
            this.tlpContainer.Controls.Add(this.panel2, 2, 5);
            this.panel2.Controls.Add(this.btnSendHome);
            this.btnSendHome.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnSendHome.Name = "btnSendHome";
            this.btnSendHome.Size = new System.Drawing.Size(64, 24);
            this.btnSendHome.SkinControlText = "发短信";
            this.btnSendHome.Click += new System.EventHandler(this.btnSendHome_Click);
            this.lblWorkNum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWorkNum.Name = "lblWorkNum";
            this.lblWorkNum.Text = "工作电话：";
            this.lblWorkNum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tlpContainer.Controls.Add(this.lblWorkNum, 0, 6);
            this.txtWorkNum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtWorkNum.Name = "txtWorkNum";
            this.txtWorkNum.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.tlpContainer.Controls.Add(this.txtWorkNum, 1, 6);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Name = "panel3";
            this.tlpContainer.Controls.Add(this.panel3, 2, 6);
            this.panel3.Controls.Add(this.btnSendWork);
            this.btnSendWork.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnSendWork.Name = "btnSendWork";
            this.btnSendWork.Size = new System.Drawing.Size(64, 24);
            this.btnSendWork.SkinControlText = "发短信";
            this.btnSendWork.Click += new System.EventHandler(this.btnSendWork_Click);
            this.lblFixNum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFixNum.Name = "lblFixNum";
            this.lblFixNum.Text = "传真：";
            this.lblFixNum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tlpContainer.Controls.Add(this.lblFixNum, 0, 7);
            this.txtFixNum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtFixNum.Name = "txtFixNum";
            this.txtFixNum.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.tlpContainer.Controls.Add(this.txtFixNum, 1, 7);
            this.lblCategories.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCategories.Name = "lblCategories";
            this.lblCategories.Text = "分组：";
            this.lblCategories.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tlpContainer.Controls.Add(this.lblCategories, 0, 8);
            this.txtCategories.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtCategories.Name = "txtCategories";
            this.txtCategories.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.tlpContainer.Controls.Add(this.txtCategories, 1, 8);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Name = "panel5";
            this.tlpContainer.Controls.Add(this.panel5, 2, 8);
            this.panel5.Controls.Add(this.btnSelectCategories);
            this.btnSelectCategories.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnSelectCategories.Name = "btnSelectCategories";
            this.btnSelectCategories.Size = new System.Drawing.Size(64, 24);
            this.btnSelectCategories.SkinControlText = "选择";
            this.btnSelectCategories.Click += new System.EventHandler(this.btnSelectCategories_Click);
            this.lblBirthDay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblBirthDay.Name = "lblBirthDay";
            this.lblBirthDay.Text = "生日：";
            this.lblBirthDay.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tlpContainer.Controls.Add(this.lblBirthDay, 0, 9);
            this.txtBirthday.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtBirthday.Name = "txtBirthday";
            this.txtBirthday.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.tlpContainer.Controls.Add(this.txtBirthday, 1, 9);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Name = "panel6";
            this.tlpContainer.Controls.Add(this.panel6, 2, 9);
            this.panel6.Controls.Add(this.btnDatePick);
            this.btnDatePick.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnDatePick.Name = "btnDatePick";
            this.btnDatePick.Size = new System.Drawing.Size(64, 24);
            this.btnDatePick.SkinControlText = "选择";
            this.btnDatePick.Click += new System.EventHandler(this.btnDatePick_Click);
            this.lblRingtone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRingtone.Name = "lblRingtone";
            this.lblRingtone.Text = "铃声：";
            this.lblRingtone.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tlpContainer.Controls.Add(this.lblRingtone, 0, 10);
            this.txtRing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtRing.Name = "txtRing";
            this.txtRing.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.tlpContainer.Controls.Add(this.txtRing, 1, 10);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Name = "panel4";
            this.tlpContainer.Controls.Add(this.panel4, 2, 10);
            this.panel4.Controls.Add(this.btnClearRing);
            this.btnClearRing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnClearRing.Name = "btnClearRing";
            this.btnClearRing.Size = new System.Drawing.Size(48, 24);
            this.btnClearRing.SkinControlText = "清除";
            this.btnClearRing.Click += new System.EventHandler(this.btnClearRing_Click);
            this.panel4.Controls.Add(this.btnSelectRing);
            this.btnSelectRing.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnSelectRing.Name = "btnSelectRing";
            this.btnSelectRing.Size = new System.Drawing.Size(48, 24);
            this.btnSelectRing.SkinControlText = "选择";
            this.btnSelectRing.Click += new System.EventHandler(this.btnSelectRing_Click);
            this.lblNote.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNote.Name = "lblNote";
            this.lblNote.Text = "备注：";
            this.lblNote.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tlpContainer.Controls.Add(this.lblNote, 0, 11);
            this.txtNote.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNote.Name = "txtNote";
            this.txtNote.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.tlpContainer.Controls.Add(this.txtNote, 1, 11);
            this.txtNote.Multiline = true;
            this.txtRing.ReadOnly = true;
            // 
            // flpContainer：附加信息，每行一个 ContactItem
            // 
            this.flpContainer.AutoSize = true;
            this.flpContainer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flpContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this.flpContainer.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flpContainer.Name = "flpContainer";
            this.flpContainer.WrapContents = false;
            this.flpContainer.Resize += new System.EventHandler(this.flpContainer_Resize);
            // 
            // ndPnlBottom
            // 
            this.ndPnlBottom.Controls.Add(this.btnAddDetail);
            this.ndPnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ndPnlBottom.Name = "ndPnlBottom";
            this.ndPnlBottom.Size = new System.Drawing.Size(460, 36);
            this.btnAddDetail.Location = new System.Drawing.Point(12, 5);
            this.btnAddDetail.Name = "btnAddDetail";
            this.btnAddDetail.Size = new System.Drawing.Size(110, 26);
            this.btnAddDetail.SkinControlText = "添加更多信息";
            this.btnAddDetail.Click += new System.EventHandler(this.btnAddDetail_Click);
            // 
            // ContactDetailEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(460, 480);
            this.Controls.Add(this.ndPnlContainer);
            this.Controls.Add(this.ndPnlBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ContactDetailEditForm";
            this.Text = "联系人详细信息";
            ((System.ComponentModel.ISupportInitialize)(this.errorTip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pboxPhoto)).EndInit();
            this.tlpContainer.ResumeLayout(false);
            this.ndPnlContainer.ResumeLayout(false);
            this.ndPnlContainer.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
