using PriviZo.Dll.FileManager.Properties;

namespace PriviZo.Dll.FileManager
{
    partial class EditFavorForm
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
            this.ndSkinEngine1 = new DalneVik.Engine.NdSkinEngine(this.components);
            this.lvwList = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.imgArrow = new System.Windows.Forms.ImageList(this.components);
            this.btnNew = new DalneVik.PelriRix.NdButton();
            this.btnSeparator = new DalneVik.PelriRix.NdButton();
            this.btnEdit = new DalneVik.PelriRix.NdButton();
            this.btnDelete = new DalneVik.PelriRix.NdButton();
            this.btnUp = new DalneVik.PelriRix.NdButton();
            this.btnDown = new DalneVik.PelriRix.NdButton();
            this.btnOk = new DalneVik.PelriRix.NdButton();
            this.btnCancel = new DalneVik.PelriRix.NdButton();
            this.SuspendLayout();
            // 
            // imgArrow
            // 
            this.imgArrow.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imgArrow.ImageSize = new System.Drawing.Size(8, 8);
            this.imgArrow.Images.Add(Resources.Arrow);
            // 
            // lvwList
            // 
            this.lvwList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.columnHeader1, this.columnHeader2 });
            this.lvwList.FullRowSelect = true;
            this.lvwList.HideSelection = false;
            this.lvwList.Location = new System.Drawing.Point(12, 12);
            this.lvwList.MultiSelect = false;
            this.lvwList.Name = "lvwList";
            this.lvwList.Size = new System.Drawing.Size(400, 280);
            this.lvwList.SmallImageList = this.imgArrow;
            this.lvwList.TabIndex = 0;
            this.lvwList.View = System.Windows.Forms.View.Details;
            this.lvwList.SelectedIndexChanged += new System.EventHandler(this.lvwList_SelectedIndexChanged);
            this.lvwList.DoubleClick += new System.EventHandler(this.btnEdit_Click);
            this.columnHeader1.Text = "名称";
            this.columnHeader1.Width = 140;
            this.columnHeader2.Text = "路径";
            this.columnHeader2.Width = 250;
            // 
            // buttons
            // 
            this.SetButton(this.btnNew, "新建", 12, this.btnNew_Click);
            this.SetButton(this.btnSeparator, "分隔线", 44, this.btnSeparator_Click);
            this.SetButton(this.btnEdit, "编辑", 76, this.btnEdit_Click);
            this.SetButton(this.btnDelete, "删除", 108, this.btnDelete_Click);
            this.SetButton(this.btnUp, "上移", 140, this.btnUp_Click);
            this.SetButton(this.btnDown, "下移", 172, this.btnDown_Click);
            this.SetButton(this.btnOk, "确定", 234, this.btnOk_Click);
            this.SetButton(this.btnCancel, "取消", 266, this.btnCancel_Click);
            // 
            // EditFavorForm
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(516, 304);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.lvwList, this.btnNew, this.btnSeparator, this.btnEdit, this.btnDelete, this.btnUp, this.btnDown, this.btnOk, this.btnCancel});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditFavorForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "整理收藏夹";
            this.ResumeLayout(false);
        }

        private void SetButton(DalneVik.PelriRix.NdButton button, string text, int y, System.EventHandler click)
        {
            button.Location = new System.Drawing.Point(424, y);
            button.Size = new System.Drawing.Size(80, 26);
            button.Text = text;
            button.Click += click;
        }

        #endregion
    }
}
