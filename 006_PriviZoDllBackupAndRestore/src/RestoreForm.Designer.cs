using System.Drawing;
using System.Windows.Forms;
using DalneVik.Engine;
using DalneVik.PelriRix;
using PriviZo.Dll.BackupAndRestore.Properties;

namespace PriviZo.Dll.BackupAndRestore
{
    partial class RestoreForm
    {
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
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
            this.components = new System.ComponentModel.Container();
            this.ndSkinEngine = new NdSkinEngine(this.components);
            this.tableLayoutPanel = new TableLayoutPanel();
            this.btnOpen = new NdButton();
            this.btnRestore = new NdButton();
            this.btnClose = new NdButton();
            this.txtMemo = new NdTextBox();
            this.lblMemo = new Label();
            this.lblTitle = new Label();
            this.pnl_ListView = new Panel();
            this.pnlLeft = new Panel();
            this.pbContact = new PictureBox();
            this.chkContact = new CheckBox();
            this.pbSMS = new PictureBox();
            this.chkSMS = new CheckBox();
            this.pbCallLog = new PictureBox();
            this.chkCallLog = new CheckBox();
            this.pbCalendar = new PictureBox();
            this.chkCalendar = new CheckBox();
            this.pbRing = new PictureBox();
            this.chkRing = new CheckBox();
            this.pbWallPaper = new PictureBox();
            this.chkWallPaper = new CheckBox();
            this.pbBook = new PictureBox();
            this.chkBook = new CheckBox();
            this.pbTheme = new PictureBox();
            this.chkTheme = new CheckBox();
            this.pbDestopItems = new PictureBox();
            this.chkDestopItems = new CheckBox();
            this.lvContact = new ListView();
            this.colFileAs = new ColumnHeader();
            this.colCompany = new ColumnHeader();
            this.colMobile = new ColumnHeader();
            this.colEmail = new ColumnHeader();
            this.lvCallLog = new ListView();
            this.colCalllogTime = new ColumnHeader();
            this.colCalllogPhoneNum = new ColumnHeader();
            this.colCalllogContact = new ColumnHeader();
            this.colcallDuration = new ColumnHeader();
            this.lvCalendar = new ListView();
            this.colStart = new ColumnHeader();
            this.colEnd = new ColumnHeader();
            this.colSubject = new ColumnHeader();
            this.lvSMS = new ListView();
            this.colTime = new ColumnHeader();
            this.colSmsContact = new ColumnHeader();
            this.colContent = new ColumnHeader();
            this.colState = new ColumnHeader();
            this.tableLayoutPanel.SuspendLayout();
            this.pnl_ListView.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // ndSkinEngine
            // 
            this.ndSkinEngine.Form = this;
            // 
            // pnlLeft
            // 
            this.pnlLeft.Dock = DockStyle.Left;
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new Size(150, 440);
            this.pbContact.Image = Resources.Contact;
            this.pbContact.Location = new Point(8, 8);
            this.pbContact.Name = "pbContact";
            this.pbContact.Size = new Size(32, 32);
            this.chkContact.Enabled = false;
            this.chkContact.Location = new Point(46, 14);
            this.chkContact.Name = "chkContact";
            this.chkContact.Size = new Size(100, 20);
            this.chkContact.Text = "联系人";
            this.pnlLeft.Controls.Add(this.pbContact);
            this.pnlLeft.Controls.Add(this.chkContact);
            this.pbContact.Click += new System.EventHandler(this.pbList_Click);
            this.pbSMS.Image = Resources.SMS;
            this.pbSMS.Location = new Point(8, 48);
            this.pbSMS.Name = "pbSMS";
            this.pbSMS.Size = new Size(32, 32);
            this.chkSMS.Enabled = false;
            this.chkSMS.Location = new Point(46, 54);
            this.chkSMS.Name = "chkSMS";
            this.chkSMS.Size = new Size(100, 20);
            this.chkSMS.Text = "短信";
            this.pnlLeft.Controls.Add(this.pbSMS);
            this.pnlLeft.Controls.Add(this.chkSMS);
            this.pbSMS.Click += new System.EventHandler(this.pbList_Click);
            this.pbCallLog.Image = Resources.CallLog;
            this.pbCallLog.Location = new Point(8, 88);
            this.pbCallLog.Name = "pbCallLog";
            this.pbCallLog.Size = new Size(32, 32);
            this.chkCallLog.Enabled = false;
            this.chkCallLog.Location = new Point(46, 94);
            this.chkCallLog.Name = "chkCallLog";
            this.chkCallLog.Size = new Size(100, 20);
            this.chkCallLog.Text = "通话记录";
            this.pnlLeft.Controls.Add(this.pbCallLog);
            this.pnlLeft.Controls.Add(this.chkCallLog);
            this.pbCallLog.Click += new System.EventHandler(this.pbList_Click);
            this.pbCalendar.Image = Resources.Calendar;
            this.pbCalendar.Location = new Point(8, 128);
            this.pbCalendar.Name = "pbCalendar";
            this.pbCalendar.Size = new Size(32, 32);
            this.chkCalendar.Enabled = false;
            this.chkCalendar.Location = new Point(46, 134);
            this.chkCalendar.Name = "chkCalendar";
            this.chkCalendar.Size = new Size(100, 20);
            this.chkCalendar.Text = "日程";
            this.pnlLeft.Controls.Add(this.pbCalendar);
            this.pnlLeft.Controls.Add(this.chkCalendar);
            this.pbCalendar.Click += new System.EventHandler(this.pbList_Click);
            this.pbRing.Image = Resources.Ring;
            this.pbRing.Location = new Point(8, 168);
            this.pbRing.Name = "pbRing";
            this.pbRing.Size = new Size(32, 32);
            this.chkRing.Enabled = false;
            this.chkRing.Location = new Point(46, 174);
            this.chkRing.Name = "chkRing";
            this.chkRing.Size = new Size(100, 20);
            this.chkRing.Text = "铃声";
            this.pnlLeft.Controls.Add(this.pbRing);
            this.pnlLeft.Controls.Add(this.chkRing);
            this.pbWallPaper.Image = Resources.WallPaper;
            this.pbWallPaper.Location = new Point(8, 208);
            this.pbWallPaper.Name = "pbWallPaper";
            this.pbWallPaper.Size = new Size(32, 32);
            this.chkWallPaper.Enabled = false;
            this.chkWallPaper.Location = new Point(46, 214);
            this.chkWallPaper.Name = "chkWallPaper";
            this.chkWallPaper.Size = new Size(100, 20);
            this.chkWallPaper.Text = "壁纸";
            this.pnlLeft.Controls.Add(this.pbWallPaper);
            this.pnlLeft.Controls.Add(this.chkWallPaper);
            this.pbBook.Image = Resources.Book;
            this.pbBook.Location = new Point(8, 248);
            this.pbBook.Name = "pbBook";
            this.pbBook.Size = new Size(32, 32);
            this.chkBook.Enabled = false;
            this.chkBook.Location = new Point(46, 254);
            this.chkBook.Name = "chkBook";
            this.chkBook.Size = new Size(100, 20);
            this.chkBook.Text = "电子书";
            this.pnlLeft.Controls.Add(this.pbBook);
            this.pnlLeft.Controls.Add(this.chkBook);
            this.pbTheme.Image = Resources.Theme;
            this.pbTheme.Location = new Point(8, 288);
            this.pbTheme.Name = "pbTheme";
            this.pbTheme.Size = new Size(32, 32);
            this.chkTheme.Enabled = false;
            this.chkTheme.Location = new Point(46, 294);
            this.chkTheme.Name = "chkTheme";
            this.chkTheme.Size = new Size(100, 20);
            this.chkTheme.Text = "主题";
            this.pnlLeft.Controls.Add(this.pbTheme);
            this.pnlLeft.Controls.Add(this.chkTheme);
            this.pbDestopItems.Image = Resources.DestopItems;
            this.pbDestopItems.Location = new Point(8, 328);
            this.pbDestopItems.Name = "pbDestopItems";
            this.pbDestopItems.Size = new Size(32, 32);
            this.chkDestopItems.Enabled = false;
            this.chkDestopItems.Location = new Point(46, 334);
            this.chkDestopItems.Name = "chkDestopItems";
            this.chkDestopItems.Size = new Size(100, 20);
            this.chkDestopItems.Text = "桌面布局";
            this.pnlLeft.Controls.Add(this.pbDestopItems);
            this.pnlLeft.Controls.Add(this.chkDestopItems);
            // 
            // pnl_ListView
            // 
            this.tableLayoutPanel.SetColumnSpan(this.pnl_ListView, 4);
            this.pnl_ListView.Dock = DockStyle.Fill;
            this.pnl_ListView.Name = "pnl_ListView";
            this.lvContact.Columns.AddRange(new ColumnHeader[] { this.colFileAs, this.colCompany, this.colMobile, this.colEmail });
            this.lvContact.Dock = DockStyle.Fill;
            this.lvContact.FullRowSelect = true;
            this.lvContact.Name = "lvContact";
            this.lvContact.View = View.Details;
            this.lvContact.Visible = false;
            this.colFileAs.Text = "姓名";
            this.colFileAs.Width = 120;
            this.colCompany.Text = "公司";
            this.colCompany.Width = 120;
            this.colMobile.Text = "手机";
            this.colMobile.Width = 110;
            this.colEmail.Text = "电子邮件";
            this.colEmail.Width = 140;
            this.pnl_ListView.Controls.Add(this.lvContact);
            this.lvCallLog.Columns.AddRange(new ColumnHeader[] { this.colCalllogTime, this.colCalllogPhoneNum, this.colCalllogContact, this.colcallDuration });
            this.lvCallLog.Dock = DockStyle.Fill;
            this.lvCallLog.FullRowSelect = true;
            this.lvCallLog.Name = "lvCallLog";
            this.lvCallLog.View = View.Details;
            this.lvCallLog.Visible = false;
            this.colCalllogTime.Text = "时间";
            this.colCalllogTime.Width = 140;
            this.colCalllogPhoneNum.Text = "号码";
            this.colCalllogPhoneNum.Width = 110;
            this.colCalllogContact.Text = "联系人";
            this.colCalllogContact.Width = 110;
            this.colcallDuration.Text = "通话时长";
            this.colcallDuration.Width = 80;
            this.pnl_ListView.Controls.Add(this.lvCallLog);
            this.lvCalendar.Columns.AddRange(new ColumnHeader[] { this.colStart, this.colEnd, this.colSubject });
            this.lvCalendar.Dock = DockStyle.Fill;
            this.lvCalendar.FullRowSelect = true;
            this.lvCalendar.Name = "lvCalendar";
            this.lvCalendar.View = View.Details;
            this.lvCalendar.Visible = false;
            this.colStart.Text = "开始时间";
            this.colStart.Width = 140;
            this.colEnd.Text = "结束时间";
            this.colEnd.Width = 140;
            this.colSubject.Text = "主题";
            this.colSubject.Width = 200;
            this.pnl_ListView.Controls.Add(this.lvCalendar);
            this.lvSMS.Columns.AddRange(new ColumnHeader[] { this.colTime, this.colSmsContact, this.colContent, this.colState });
            this.lvSMS.Dock = DockStyle.Fill;
            this.lvSMS.FullRowSelect = true;
            this.lvSMS.Name = "lvSMS";
            this.lvSMS.View = View.Details;
            this.lvSMS.Visible = false;
            this.colTime.Text = "时间";
            this.colTime.Width = 140;
            this.colSmsContact.Text = "联系人";
            this.colSmsContact.Width = 110;
            this.colContent.Text = "内容";
            this.colContent.Width = 200;
            this.colState.Text = "状态";
            this.colState.Width = 60;
            this.pnl_ListView.Controls.Add(this.lvSMS);
            // 
            // lblTitle / lblMemo / txtMemo
            // 
            this.tableLayoutPanel.SetColumnSpan(this.lblTitle, 4);
            this.lblTitle.Dock = DockStyle.Fill;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Text = "请打开备份文件";
            this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            this.tableLayoutPanel.SetColumnSpan(this.lblMemo, 4);
            this.lblMemo.Dock = DockStyle.Fill;
            this.lblMemo.Name = "lblMemo";
            this.lblMemo.Text = "备忘";
            this.lblMemo.TextAlign = ContentAlignment.MiddleLeft;
            this.tableLayoutPanel.SetColumnSpan(this.txtMemo, 4);
            this.txtMemo.Dock = DockStyle.Fill;
            this.txtMemo.Multiline = true;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.ReadOnly = true;
            // 
            // btnOpen / btnRestore / btnClose
            // 
            this.btnOpen.Dock = DockStyle.Fill;
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Text = "打开";
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            this.btnRestore.Dock = DockStyle.Fill;
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Text = "恢复";
            this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
            this.btnClose.Dock = DockStyle.Fill;
            this.btnClose.Name = "btnClose";
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 4;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
            this.tableLayoutPanel.RowCount = 5;
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
            this.tableLayoutPanel.Controls.Add(this.lblTitle, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.pnl_ListView, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.lblMemo, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.txtMemo, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.btnOpen, 1, 4);
            this.tableLayoutPanel.Controls.Add(this.btnRestore, 2, 4);
            this.tableLayoutPanel.Controls.Add(this.btnClose, 3, 4);
            this.tableLayoutPanel.Dock = DockStyle.Fill;
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // RestoreForm
            // 
            this.ClientSize = new Size(720, 440);
            this.Controls.Add(this.tableLayoutPanel);
            this.Controls.Add(this.pnlLeft);
            this.Name = "RestoreForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "恢复";
            this.pnlLeft.ResumeLayout(false);
            this.pnl_ListView.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
