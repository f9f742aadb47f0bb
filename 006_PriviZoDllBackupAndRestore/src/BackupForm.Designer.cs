using System.Drawing;
using System.Windows.Forms;
using DalneVik.Engine;
using DalneVik.PelriRix;
using PriviZo.Dll.BackupAndRestore.Properties;

namespace PriviZo.Dll.BackupAndRestore
{
    partial class BackupForm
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
            this.ndSkinEngine1 = new NdSkinEngine(this.components);
            this.btnClose = new NdButton();
            this.btnSupportReSelect = new NdButton();
            this.btnSupportSelectNone = new NdButton();
            this.btnSupportSelectAll = new NdButton();
            this.btnBackup = new NdButton();
            this.pnlMain = new NdPanel();
            this.pnlSupport = new NdPanel();
            this.lblSupport = new Label();
            this.lvwSupport = new ListView();
            this.colSupportItems = new ColumnHeader();
            this.pnlSupportSelect = new NdPanel();
            this.pnlBack = new NdPanel();
            this.lvwBack = new ListView();
            this.colBackItems = new ColumnHeader();
            this.pnlBackSelect = new NdPanel();
            this.lblBack = new Label();
            this.btnLeftToRight = new NdButton();
            this.btnRightToLeft = new NdButton();
            this.lblMenu = new Label();
            this.txtMenu = new NdTextBox();
            this.btnBackReSelect = new NdButton();
            this.btnBackSelectNone = new NdButton();
            this.btnBackSelectAll = new NdButton();
            this.imageList1 = new ImageList(this.components);
            this.pnlMain.SuspendLayout();
            this.pnlSupport.SuspendLayout();
            this.pnlSupportSelect.SuspendLayout();
            this.pnlBack.SuspendLayout();
            this.pnlBackSelect.SuspendLayout();
            this.SuspendLayout();
            // 
            // ndSkinEngine1
            // 
            this.ndSkinEngine1.Form = this;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new Size(32, 32);
            this.imageList1.Images.Add("Contact", Resources.Contact);
            this.imageList1.Images.Add("SMS", Resources.SMS);
            this.imageList1.Images.Add("CallLog", Resources.CallLog);
            this.imageList1.Images.Add("Calendar", Resources.Calendar);
            this.imageList1.Images.Add("Ring", Resources.Ring);
            this.imageList1.Images.Add("WallPaper", Resources.WallPaper);
            this.imageList1.Images.Add("Book", Resources.Book);
            this.imageList1.Images.Add("Theme", Resources.Theme);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlSupport);
            this.pnlMain.Controls.Add(this.btnLeftToRight);
            this.pnlMain.Controls.Add(this.btnRightToLeft);
            this.pnlMain.Controls.Add(this.pnlBack);
            this.pnlMain.Controls.Add(this.lblMenu);
            this.pnlMain.Controls.Add(this.txtMenu);
            this.pnlMain.Controls.Add(this.btnBackup);
            this.pnlMain.Controls.Add(this.btnClose);
            this.pnlMain.Dock = DockStyle.Fill;
            this.pnlMain.Name = "pnlMain";
            // 
            // pnlSupport
            // 
            this.pnlSupport.Controls.Add(this.lvwSupport);
            this.pnlSupport.Controls.Add(this.lblSupport);
            this.pnlSupport.Controls.Add(this.pnlSupportSelect);
            this.pnlSupport.Location = new Point(12, 12);
            this.pnlSupport.Name = "pnlSupport";
            this.pnlSupport.Size = new Size(220, 320);
            // 
            // lblSupport
            // 
            this.lblSupport.Dock = DockStyle.Top;
            this.lblSupport.Name = "lblSupport";
            this.lblSupport.Size = new Size(220, 22);
            this.lblSupport.Text = "可备份项目";
            this.lblSupport.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lvwSupport
            // 
            this.lvwSupport.Columns.AddRange(new ColumnHeader[] { this.colSupportItems });
            this.lvwSupport.Dock = DockStyle.Fill;
            this.lvwSupport.FullRowSelect = true;
            this.lvwSupport.HideSelection = false;
            this.lvwSupport.Name = "lvwSupport";
            this.lvwSupport.SmallImageList = this.imageList1;
            this.lvwSupport.View = View.Details;
            this.colSupportItems.Text = "项目";
            this.colSupportItems.Width = 190;
            // 
            // pnlSupportSelect
            // 
            this.pnlSupportSelect.Controls.Add(this.btnSupportSelectAll);
            this.pnlSupportSelect.Controls.Add(this.btnSupportSelectNone);
            this.pnlSupportSelect.Controls.Add(this.btnSupportReSelect);
            this.pnlSupportSelect.Dock = DockStyle.Bottom;
            this.pnlSupportSelect.Name = "pnlSupportSelect";
            this.pnlSupportSelect.Size = new Size(220, 34);
            this.btnSupportSelectAll.Location = new Point(4, 5);
            this.btnSupportSelectAll.Size = new Size(66, 24);
            this.btnSupportSelectAll.Text = "全选";
            this.btnSupportSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            this.btnSupportSelectNone.Location = new Point(76, 5);
            this.btnSupportSelectNone.Size = new Size(66, 24);
            this.btnSupportSelectNone.Text = "清空";
            this.btnSupportSelectNone.Click += new System.EventHandler(this.btnSelectNone_Click);
            this.btnSupportReSelect.Location = new Point(148, 5);
            this.btnSupportReSelect.Size = new Size(66, 24);
            this.btnSupportReSelect.Text = "重置";
            this.btnSupportReSelect.Click += new System.EventHandler(this.btnReSelect_Click);
            // 
            // btnLeftToRight / btnRightToLeft
            // 
            this.btnLeftToRight.Location = new Point(242, 130);
            this.btnLeftToRight.Name = "btnLeftToRight";
            this.btnLeftToRight.Size = new Size(40, 28);
            this.btnLeftToRight.Text = ">>";
            this.btnLeftToRight.Click += new System.EventHandler(this.btnLeftToRight_Click);
            this.btnRightToLeft.Location = new Point(242, 170);
            this.btnRightToLeft.Name = "btnRightToLeft";
            this.btnRightToLeft.Size = new Size(40, 28);
            this.btnRightToLeft.Text = "<<";
            this.btnRightToLeft.Click += new System.EventHandler(this.btnRightToLeft_Click);
            // 
            // pnlBack
            // 
            this.pnlBack.Controls.Add(this.lvwBack);
            this.pnlBack.Controls.Add(this.lblBack);
            this.pnlBack.Controls.Add(this.pnlBackSelect);
            this.pnlBack.Location = new Point(292, 12);
            this.pnlBack.Name = "pnlBack";
            this.pnlBack.Size = new Size(220, 320);
            // 
            // lblBack
            // 
            this.lblBack.Dock = DockStyle.Top;
            this.lblBack.Name = "lblBack";
            this.lblBack.Size = new Size(220, 22);
            this.lblBack.Text = "准备备份项目";
            this.lblBack.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lvwBack
            // 
            this.lvwBack.Columns.AddRange(new ColumnHeader[] { this.colBackItems });
            this.lvwBack.Dock = DockStyle.Fill;
            this.lvwBack.FullRowSelect = true;
            this.lvwBack.HideSelection = false;
            this.lvwBack.Name = "lvwBack";
            this.lvwBack.SmallImageList = this.imageList1;
            this.lvwBack.View = View.Details;
            this.colBackItems.Text = "项目";
            this.colBackItems.Width = 190;
            // 
            // pnlBackSelect
            // 
            this.pnlBackSelect.Controls.Add(this.btnBackSelectAll);
            this.pnlBackSelect.Controls.Add(this.btnBackSelectNone);
            this.pnlBackSelect.Controls.Add(this.btnBackReSelect);
            this.pnlBackSelect.Dock = DockStyle.Bottom;
            this.pnlBackSelect.Name = "pnlBackSelect";
            this.pnlBackSelect.Size = new Size(220, 34);
            this.btnBackSelectAll.Location = new Point(4, 5);
            this.btnBackSelectAll.Size = new Size(66, 24);
            this.btnBackSelectAll.Text = "全选";
            this.btnBackSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            this.btnBackSelectNone.Location = new Point(76, 5);
            this.btnBackSelectNone.Size = new Size(66, 24);
            this.btnBackSelectNone.Text = "清空";
            this.btnBackSelectNone.Click += new System.EventHandler(this.btnSelectNone_Click);
            this.btnBackReSelect.Location = new Point(148, 5);
            this.btnBackReSelect.Size = new Size(66, 24);
            this.btnBackReSelect.Text = "重置";
            this.btnBackReSelect.Click += new System.EventHandler(this.btnReSelect_Click);
            // 
            // lblMenu / txtMenu
            // 
            this.lblMenu.Location = new Point(12, 340);
            this.lblMenu.Name = "lblMenu";
            this.lblMenu.Size = new Size(100, 20);
            this.lblMenu.Text = "备忘";
            this.txtMenu.Location = new Point(12, 362);
            this.txtMenu.Multiline = true;
            this.txtMenu.Name = "txtMenu";
            this.txtMenu.Size = new Size(500, 56);
            // 
            // btnBackup / btnClose
            // 
            this.btnBackup.Location = new Point(526, 12);
            this.btnBackup.Name = "btnBackup";
            this.btnBackup.Size = new Size(80, 28);
            this.btnBackup.Text = "备份";
            this.btnBackup.Click += new System.EventHandler(this.btnBackup_Click);
            this.btnClose.Location = new Point(526, 390);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(80, 28);
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // BackupForm
            // 
            this.ClientSize = new Size(620, 432);
            this.Controls.Add(this.pnlMain);
            this.Name = "BackupForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "备份";
            this.Load += new System.EventHandler(this.BackupForm_Load);
            this.pnlSupportSelect.ResumeLayout(false);
            this.pnlSupport.ResumeLayout(false);
            this.pnlBackSelect.ResumeLayout(false);
            this.pnlBack.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
