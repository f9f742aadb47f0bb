using PriviZo.Dll.FileManager.Properties;

namespace PriviZo.Dll.FileManager
{
    partial class SearchForm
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
            this.ndSkinEngine = new DalneVik.Engine.NdSkinEngine(this.components);
            this.ndtxtSearch = new DalneVik.PelriRix.NdSearchBox();
            this.nd_btn_Go = new DalneVik.PelriRix.NdButton();
            this.lv_iPhone = new System.Windows.Forms.ListView();
            this.lblState = new System.Windows.Forms.Label();
            this.btn_Location = new DalneVik.PelriRix.NdButton();
            this.btn_exit = new DalneVik.PelriRix.NdButton();
            this.imgArrow = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // ndtxtSearch
            // 
            this.ndtxtSearch.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ndtxtSearch.Location = new System.Drawing.Point(12, 12);
            this.ndtxtSearch.Name = "ndtxtSearch";
            this.ndtxtSearch.Size = new System.Drawing.Size(458, 26);
            this.ndtxtSearch.TabIndex = 0;
            this.ndtxtSearch.OnSearchClick += new System.EventHandler(this.ndtxtSearch_OnSearchClick);
            // 
            // nd_btn_Go
            // 
            this.nd_btn_Go.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.nd_btn_Go.Image = Resources.f_Search;
            this.nd_btn_Go.Location = new System.Drawing.Point(478, 12);
            this.nd_btn_Go.Name = "nd_btn_Go";
            this.nd_btn_Go.Size = new System.Drawing.Size(74, 26);
            this.nd_btn_Go.TabIndex = 1;
            this.nd_btn_Go.Text = "搜索";
            this.nd_btn_Go.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.nd_btn_Go.Click += new System.EventHandler(this.nd_btn_Go_Click);
            // 
            // lv_iPhone
            // 
            this.lv_iPhone.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lv_iPhone.Columns.Add("名称", 150);
            this.lv_iPhone.Columns.Add("所在文件夹", 200);
            this.lv_iPhone.Columns.Add("大小", 70, System.Windows.Forms.HorizontalAlignment.Right);
            this.lv_iPhone.Columns.Add("修改时间", 120);
            this.lv_iPhone.FullRowSelect = true;
            this.lv_iPhone.HideSelection = false;
            this.lv_iPhone.Location = new System.Drawing.Point(12, 46);
            this.lv_iPhone.MultiSelect = false;
            this.lv_iPhone.Name = "lv_iPhone";
            this.lv_iPhone.Size = new System.Drawing.Size(540, 300);
            this.lv_iPhone.TabIndex = 2;
            this.lv_iPhone.View = System.Windows.Forms.View.Details;
            this.lv_iPhone.SelectedIndexChanged += new System.EventHandler(this.lv_iPhone_SelectedIndexChanged);
            this.lv_iPhone.DoubleClick += new System.EventHandler(this.btn_Location_Click);
            // 
            // lblState
            // 
            this.lblState.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblState.AutoEllipsis = true;
            this.lblState.Location = new System.Drawing.Point(12, 356);
            this.lblState.Name = "lblState";
            this.lblState.Size = new System.Drawing.Size(360, 22);
            this.lblState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btn_Location
            // 
            this.btn_Location.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btn_Location.Location = new System.Drawing.Point(380, 354);
            this.btn_Location.Name = "btn_Location";
            this.btn_Location.Size = new System.Drawing.Size(90, 26);
            this.btn_Location.TabIndex = 3;
            this.btn_Location.Text = "打开位置";
            this.btn_Location.Click += new System.EventHandler(this.btn_Location_Click);
            // 
            // btn_exit
            // 
            this.btn_exit.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btn_exit.Location = new System.Drawing.Point(478, 354);
            this.btn_exit.Name = "btn_exit";
            this.btn_exit.Size = new System.Drawing.Size(74, 26);
            this.btn_exit.TabIndex = 4;
            this.btn_exit.Text = "关闭";
            this.btn_exit.Click += new System.EventHandler(this.btn_exit_Click);
            // 
            // imgArrow
            // 
            this.imgArrow.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imgArrow.ImageSize = new System.Drawing.Size(8, 8);
            this.imgArrow.Images.Add(Resources.Arrow);
            // 
            // SearchForm
            // 
            this.ClientSize = new System.Drawing.Size(564, 390);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.ndtxtSearch, this.nd_btn_Go, this.lv_iPhone, this.lblState, this.btn_Location, this.btn_exit});
            this.MinimumSize = new System.Drawing.Size(480, 300);
            this.Name = "SearchForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "搜索文件";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SearchForm_FormClosing);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
