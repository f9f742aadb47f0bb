namespace PriviZo.Dll.AddressBook {
    partial class ContactEditForm {
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.pboxPhoto = new System.Windows.Forms.PictureBox();
            this.btnAddImage = new DalneVik.PelriRix.NdButton();
            this.btnEdit = new DalneVik.PelriRix.NdButton();
            this.btnRemove = new DalneVik.PelriRix.NdButton();
            this.btnAddImageSmall = new DalneVik.PelriRix.NdButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.txtNote = new System.Windows.Forms.TextBox();
            this.lblLastName = new System.Windows.Forms.Label();
            this.lblFirstName = new System.Windows.Forms.Label();
            this.labelCompanyTitle = new System.Windows.Forms.Label();
            this.labelMobileTelephoneNumberTitle = new System.Windows.Forms.Label();
            this.labelHomeTelephoneNumberTitle = new System.Windows.Forms.Label();
            this.labelBusinessTelephoneNumberTitle = new System.Windows.Forms.Label();
            this.labelFaxNumberTitle = new System.Windows.Forms.Label();
            this.labelContactBodyTitle = new System.Windows.Forms.Label();
            this.txtLastName = new DalneVik.PelriRix.NdTextBox();
            this.txtFirstName = new DalneVik.PelriRix.NdTextBox();
            this.txtCompany = new DalneVik.PelriRix.NdTextBox();
            this.txtMobileNum = new DalneVik.PelriRix.NdTextBox();
            this.txtHomeNum = new DalneVik.PelriRix.NdTextBox();
            this.txtWorkNum = new DalneVik.PelriRix.NdTextBox();
            this.txtFixNum = new DalneVik.PelriRix.NdTextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnSendMobile = new DalneVik.PelriRix.NdButton();
            this.panel4 = new System.Windows.Forms.Panel();
            this.btnSendHome = new DalneVik.PelriRix.NdButton();
            this.panel5 = new System.Windows.Forms.Panel();
            this.btnSendWork = new DalneVik.PelriRix.NdButton();
            ((System.ComponentModel.ISupportInitialize)(this.pboxPhoto)).BeginInit();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1：头像
            // 
            this.panel1.Controls.Add(this.btnAddImageSmall);
            this.panel1.Controls.Add(this.pboxPhoto);
            this.panel1.Controls.Add(this.btnAddImage);
            this.panel1.Controls.Add(this.btnEdit);
            this.panel1.Controls.Add(this.btnRemove);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(460, 118);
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
            // tableLayoutPanel1：标签 | 内容 | 发短信
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 76F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 8;
            for (int i = 0; i < 7; i++)
                this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.lblLastName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLastName.Name = "lblLastName";
            this.lblLastName.Text = "姓：";
            this.lblLastName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tableLayoutPanel1.Controls.Add(this.lblLastName, 0, 0);
            this.lblFirstName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFirstName.Name = "lblFirstName";
            this.lblFirstName.Text = "名：";
            this.lblFirstName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tableLayoutPanel1.Controls.Add(this.lblFirstName, 0, 1);
            this.labelCompanyTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelCompanyTitle.Name = "labelCompanyTitle";
            this.labelCompanyTitle.Text = "公司：";
            this.labelCompanyTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tableLayoutPanel1.Controls.Add(this.labelCompanyTitle, 0, 2);
            this.labelMobileTelephoneNumberTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelMobileTelephoneNumberTitle.Name = "labelMobileTelephoneNumberTitle";
            this.labelMobileTelephoneNumberTitle.Text = "手机：";
            this.labelMobileTelephoneNumberTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tableLayoutPanel1.Controls.Add(this.labelMobileTelephoneNumberTitle, 0, 3);
            this.labelHomeTelephoneNumberTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelHomeTelephoneNumberTitle.Name = "labelHomeTelephoneNumberTitle";
            this.labelHomeTelephoneNumberTitle.Text = "住宅电话：";
            this.labelHomeTelephoneNumberTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tableLayoutPanel1.Controls.Add(this.labelHomeTelephoneNumberTitle, 0, 4);
            this.labelBusinessTelephoneNumberTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelBusinessTelephoneNumberTitle.Name = "labelBusinessTelephoneNumberTitle";
            this.labelBusinessTelephoneNumberTitle.Text = "工作电话：";
            this.labelBusinessTelephoneNumberTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tableLayoutPanel1.Controls.Add(this.labelBusinessTelephoneNumberTitle, 0, 5);
            this.labelFaxNumberTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelFaxNumberTitle.Name = "labelFaxNumberTitle";
            this.labelFaxNumberTitle.Text = "传真：";
            this.labelFaxNumberTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tableLayoutPanel1.Controls.Add(this.labelFaxNumberTitle, 0, 6);
            this.labelContactBodyTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelContactBodyTitle.Name = "labelContactBodyTitle";
            this.labelContactBodyTitle.Text = "备注：";
            this.labelContactBodyTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tableLayoutPanel1.Controls.Add(this.labelContactBodyTitle, 0, 7);
            this.txtLastName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLastName.Name = "txtLastName";
            this.txtLastName.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.tableLayoutPanel1.Controls.Add(this.txtLastName, 1, 0);
            this.txtFirstName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtFirstName.Name = "txtFirstName";
            this.txtFirstName.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.tableLayoutPanel1.Controls.Add(this.txtFirstName, 1, 1);
            this.txtCompany.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtCompany.Name = "txtCompany";
            this.txtCompany.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.tableLayoutPanel1.Controls.Add(this.txtCompany, 1, 2);
            this.txtMobileNum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMobileNum.Name = "txtMobileNum";
            this.txtMobileNum.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.tableLayoutPanel1.Controls.Add(this.txtMobileNum, 1, 3);
            this.txtHomeNum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtHomeNum.Name = "txtHomeNum";
            this.txtHomeNum.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.tableLayoutPanel1.Controls.Add(this.txtHomeNum, 1, 4);
            this.txtWorkNum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtWorkNum.Name = "txtWorkNum";
            this.txtWorkNum.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.tableLayoutPanel1.Controls.Add(this.txtWorkNum, 1, 5);
            this.txtFixNum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtFixNum.Name = "txtFixNum";
            this.txtFixNum.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.tableLayoutPanel1.Controls.Add(this.txtFixNum, 1, 6);
            this.panel3.Controls.Add(this.btnSendMobile);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Name = "panel3";
            this.btnSendMobile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSendMobile.Name = "btnSendMobile";
            this.btnSendMobile.SkinControlText = "发短信";
            this.btnSendMobile.Click += new System.EventHandler(this.btnSendMobile_Click);
            this.tableLayoutPanel1.Controls.Add(this.panel3, 2, 3);
            this.panel4.Controls.Add(this.btnSendHome);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Name = "panel4";
            this.btnSendHome.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSendHome.Name = "btnSendHome";
            this.btnSendHome.SkinControlText = "发短信";
            this.btnSendHome.Click += new System.EventHandler(this.btnSendHome_Click);
            this.tableLayoutPanel1.Controls.Add(this.panel4, 2, 4);
            this.panel5.Controls.Add(this.btnSendWork);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Name = "panel5";
            this.btnSendWork.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSendWork.Name = "btnSendWork";
            this.btnSendWork.SkinControlText = "发短信";
            this.btnSendWork.Click += new System.EventHandler(this.btnSendWork_Click);
            this.tableLayoutPanel1.Controls.Add(this.panel5, 2, 5);
            // 
            // panel2：备注
            // 
            this.panel2.Controls.Add(this.txtNote);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Name = "panel2";
            this.tableLayoutPanel1.Controls.Add(this.panel2, 1, 7);
            this.tableLayoutPanel1.SetColumnSpan(this.panel2, 2);
            this.txtNote.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNote.Multiline = true;
            this.txtNote.Name = "txtNote";
            this.txtNote.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtNote.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // ContactEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(460, 480);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ContactEditForm";
            this.Text = "联系人";
            ((System.ComponentModel.ISupportInitialize)(this.pboxPhoto)).EndInit();
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
