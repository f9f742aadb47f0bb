using System;
using System.Windows.Forms;
using DalneVik;
using DalneVik.Engine;
using DalneVik.PelriRix;
using M8Device.PocketOutlook;
using M8Device.SysConfig;
using System.Threading;
using PriviZo.Dll.AddressBook.Properties;
using PriviZo.Dll.AddressBook;
using M8Common;
using M8Device;
using M8Device.PIM;

namespace PriviZo.Dll.AddressBook
{
    #region 联系人管理窗口

    public partial class ContactManagementForm: QuariNexForm
    {
        #region 变量

        /// <summary>
        /// 联系人管理组件
        /// </summary>
        private M8Device.PocketOutlook.ContactCollection m_contactManage = null;

        /// <summary>
        /// 分组信息 包括分组类型和分组名称
        /// </summary>
        GroupItemInfo m_groupInfo = new GroupItemInfo();

        /// <summary>
        /// 状态
        /// </summary>
        private States cState = States.IsNormal;

        /// <summary>
        /// 状态是否可用
        /// </summary>
        private bool useable = false;        

        /// <summary>
        /// 人员列表
        /// </summary>
        private ListView lvwContacts;

        /// <summary>
        /// 是否发生改变
        /// </summary>
        private bool isChanged = false;

        /// <summary>
        /// 是否是添加联系人
        /// </summary>
        private bool isAddContact = false;

        private ColumnHeader BusinessTelephoneNumber;

        private ColumnHeader HomeTelephoneNumber;

        private ColumnHeader MobileTelephoneNumber;

        private ColumnHeader CompanyName;

        private ColumnHeader FileAs;

        private M8Device.PocketOutlook.Contact m_contact = null;

        /// <summary>
        /// Starts empty and is replaced by the current search text.
        /// </summary>
        private string m_filterStr = string.Empty;

        private NdSkinEngine ndSkinEngine1;	   

        //导入 (是否取消导入)
        private bool isCancelImport = false;

        //导入 （正在导入）
        private bool isLoading = false;

        /// <summary>
        /// Starts as an empty string.
        /// </summary>
        private string m_Satate = string.Empty;

        //冲突处理类型
        private ConflictHandleType m_conflictHandleType = default(ConflictHandleType);

        //忽略相同联系人
        private bool m_isSkipSame = false;

        //不再提示
        private bool m_isNoBother = false;        

        private NdTreeView tvwTree;

        private ListViewColumnSorter lvwColumnSorter = null;

        /// <summary>
        /// When true, pinyin matching uses only first letters.
        /// </summary>
        private bool m_onlyFirstPY = false;

        /// <summary>
        /// Marks that a long operation is running.
        /// </summary>
        private bool mIsBusy = false;

        private System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

        private System.ComponentModel.IContainer components = null;

        private NdButton btnClose;
        private Panel ndPnlBottom;
        private NdPanel pnlControl;
        private Label lblDisplay;
        private NdButton btnCancel;
        private NdButton btnSave;
        private NdButton btnAdd;
        private NdButton btnDelete;
        private NdRadioButton rbnDetail;
        private NdRadioButton rbnSimple;
        private SplitContainer scContact;
        internal ImageList imgArrow;
        private NdButton btnNext;
        private NdButton btnPrev;
        private NdButton btnCollapsed;
        private NdPanel pnlTop;
        private NdSmartPanel pnlState;
        private Label lblState;
        private NdProgressBar prbState;
        private Panel pnlLeft;
        private NdButton btnMore;
        private ContextMenuStrip MoreMenu;
        private ToolStripMenuItem menuRefresh;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem menuGroupEdit;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem menuSelectAll;
        private ToolStripMenuItem menuSelectNone;
        private ToolStripMenuItem menuReselect;
        private NdSearchBox txtSearch;
        private TableLayoutPanel tableLayoutPanel1;
        private IndexLabel indexLabel1;
        private NdPanel pnlInfo;
        private Label lblInfo;
        private NdButton btnExport;
        private NdButton btnImport;
        private ContextMenuStrip ExportMenu;
        private ContextMenuStrip ImportMenu;
        private ToolStripMenuItem tsmi_ExportToOutlook;
        private ToolStripMenuItem tsmi_ExportToXml;
        private ToolStripMenuItem tsmi_ImportFromOutlook;
        private ToolStripMenuItem tsmi_ImportFromXml;
        private ToolStripMenuItem tsmi_ExportToVCard;
        private ToolStripMenuItem tsmi_ExportToExcel;

        #endregion

        #region 构造函数

        public ContactManagementForm()
        {            
            InitializeComponent();

            //设置默认显示为简单模式
            rbnSimple.Checked = true;          

        }

        /// <summary>
        /// Opens the form in add mode with detail view selected, and builds an unsaved contact that
        /// holds the given numbers as home phones. A null phoneNumber throws on the Contains call
        /// below.
        /// </summary>
        public ContactManagementForm(string phoneNumber):this()
        {                       
            // Set after the parameterless constructor has run, so these values replace the
            // simple-mode default chosen there.
            isAddContact = true;
            rbnDetail.Checked = true;

            //输入的电话号码
            m_contact = new M8Device.PocketOutlook.Contact();

            #region 根据list显示

            // The number is split only on ';'. For example "123;456" gives two home phones, "123;"
            // gives "123" plus an empty entry, and a string with no ';' is added as one phone
            // unchanged.
            if (phoneNumber.Contains(";"))
            {
                string[] phoneNumbers=phoneNumber.Split(';');

                foreach (string number in phoneNumbers)
                {
                    // Every part goes in under the same home-phone label, including empty parts
                    // from doubled or trailing semicolons.
                    m_contact.AddPhone(M8_CONTACT_LABEL.CE_CONTACT_LABEL_HOMEPHONE, number);
                }
            }                    
            else
	        {
                m_contact.AddPhone(M8_CONTACT_LABEL.CE_CONTACT_LABEL_HOMEPHONE,phoneNumber);                
	        } 
    
            #endregion
        }        
       
        #endregion

        #region 事件

        #region 联系人管理组件
       
        /// <summary>
        /// 分组发生改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_contactManage_GroupChanged(object sender, EventArgs e)
        {
            // The group tree is rebuilt from scratch whenever the contact collection reports a
            // group change.
            InitTree();
        }      

        
        #endregion

        #region 添加，保存，取消，删除
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            Add();
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            DeleteContact();
        }

        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }      

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            Save();
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Cancel();
        }

        /// <summary>
        /// 添加联系人
        /// </summary>
        private void Add()
        {          
            // Calls the overload with a null contact, which starts a new contact with nothing
            // prefilled.
            Add((M8Device.PocketOutlook.Contact)null);
        }
        #endregion        
        #endregion

        
    }
    #endregion
}
