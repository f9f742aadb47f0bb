/*
 * Shows the phone's contacts as a group tree and a list filtered by search text, and hosts a
 * simple or a detailed view to show, add and edit the selected contact. It also deletes contacts
 * and imports or exports them. The cState field is the shared mode. Add, BeginEdit,
 * DataSourceChanged, Cancel and the background work change it, and SetState turns it into enabled
 * controls. Reading from the phone runs through LoadContacts, and imports and exports through
 * RunTransfer; both work on background threads and post their results back with BeginInvoke.
 * During a transfer the Cancel button only sets isCancelImport, and Progress returns that flag to
 * the worker. Load must run first because it assigns m_contactManage, which every list, tree and
 * transfer method uses.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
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
using System.IO;
using System.Text;
using MobileSyncGuide;
using PriviZo.SDK.Utility;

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

        /// <summary>
        /// Contact being added. The phone-number constructor builds it, LoadFinished passes it to
        /// Add, and ShowView hands it to a newly shown view while cState is IsAdding; saving and
        /// cancelling clear it.
        /// </summary>
        private M8Device.PocketOutlook.Contact m_contact = null;

        /// <summary>
        /// Trimmed search text set by timer_Tick; while it is empty IsMatch accepts every contact.
        /// </summary>
        private string m_filterStr = string.Empty;

        private NdSkinEngine ndSkinEngine1;	   

        //导入 (是否取消导入)
        private bool isCancelImport = false;

        //导入 （正在导入）
        private bool isLoading = false;

        /// <summary>
        /// Label of the running transfer step, set by RunTransfer; Progress puts it at the start of
        /// each progress line and the error message uses it too.
        /// </summary>
        private string m_Satate = string.Empty;

        //冲突处理类型
        private ConflictHandleType m_conflictHandleType = default(ConflictHandleType);

        //忽略相同联系人
        private bool m_isSkipSame = false;

        //不再提示
        private bool m_isNoBother = false;        

        /// <summary>
        /// Group tree rebuilt by InitTree; each node's Tag holds a GroupItemInfo that
        /// tvwTree_AfterSelect copies into m_groupInfo.
        /// </summary>
        private NdTreeView tvwTree;

        /// <summary>
        /// Installed on lvwContacts in Load; lvwContacts_ColumnClick changes its column and order,
        /// then re-sorts.
        /// </summary>
        private ListViewColumnSorter lvwColumnSorter = null;

        /// <summary>
        /// True when the search text is non-empty and made only of ASCII letters; IsMatch then also
        /// compares the pinyin initials of the name.
        /// </summary>
        private bool m_onlyFirstPY = false;

        /// <summary>
        /// True while LoadContacts or RunTransfer has a worker thread running. LoadContacts then
        /// refuses a second read, and btnCancel requests a cancel instead of dropping an edit.
        /// </summary>
        private bool mIsBusy = false;

        /// <summary>
        /// Debounce timer for the search box; Load sets its interval to 300 ms and each keystroke
        /// restarts it.
        /// </summary>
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
        /// <summary>
        /// Drop-down menus that btnExport_Click and btnImport_Click open under their buttons.
        /// </summary>
        private ContextMenuStrip ExportMenu;
        private ContextMenuStrip ImportMenu;
        private ToolStripMenuItem tsmi_ExportToOutlook;
        private ToolStripMenuItem tsmi_ExportToXml;
        private ToolStripMenuItem tsmi_ImportFromOutlook;
        private ToolStripMenuItem tsmi_ImportFromXml;
        private ToolStripMenuItem tsmi_ExportToVCard;
        private ToolStripMenuItem tsmi_ExportToExcel;

        /// <summary>
        /// 简单视图
        /// </summary>
        private ContactEditForm m_simpleView = null;

        /// <summary>
        /// 详细视图
        /// </summary>
        private ContactDetailEditForm m_detailView = null;

        /// <summary>
        /// 当前显示的视图
        /// </summary>
        private IContactView m_view = null;

        #endregion

        #region 构造函数

        /// <summary>
        /// When this changes the check state, rbnSimple_CheckedChanged creates and hosts the simple
        /// view and sets m_view, which ShowContact, Add and Save call into.
        /// </summary>
        public ContactManagementForm()
        {            
            InitializeComponent();

            //设置默认显示为简单模式
            rbnSimple.Checked = true;          

        }

        /// <summary>
        /// Opens the window to add a contact for the given number. Checking rbnDetail switches to
        /// the detail view, and LoadFinished passes the prefilled m_contact to Add once the phone's
        /// contacts are read.
        /// </summary>
        public ContactManagementForm(string phoneNumber):this()
        {                       
            isAddContact = true;
            rbnDetail.Checked = true;

            //输入的电话号码
            m_contact = new M8Device.PocketOutlook.Contact();

            #region 根据list显示

            // The number is split only on ';'. For example "123;456" gives two home phones, "123;"
            // gives "123" alone, and a string with no ';' is added as one phone unchanged.
            if (phoneNumber.Contains(";"))
            {
                string[] phoneNumbers=phoneNumber.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                foreach (string number in phoneNumbers)
                {
                    // Every part goes in under the same home-phone label; empty parts from doubled
                    // or trailing semicolons are skipped.
                    m_contact.AddPhone(M8_CONTACT_LABEL.HOME, number);
                }
            }                    
            else
	        {
                m_contact.AddPhone(M8_CONTACT_LABEL.HOME,phoneNumber);                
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
            // InitTree checks InvokeRequired itself, so this handler works whichever thread raises
            // GroupChanged.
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
            // 导入、导出时取消它们
            if (mIsBusy)
            {
                // This only flags the request. The worker sees it through the return value of
                // Progress and stops at its next step, so no edit is discarded here.
                isCancelImport = true;
                return;
            }
            Cancel();
        }

        /// <summary>
        /// 添加联系人
        /// </summary>
        private void Add()
        {          
            // With null the view starts empty, and isChanged stays false until BeginEdit reports a
            // change.
            Add(null);
        }

        /// <summary>
        /// 开始添加联系人：contact 不为空时以它预填
        /// </summary>
        private void Add(M8Device.PocketOutlook.Contact contact)
        {
            cState = States.IsAdding;
            // isChanged starts true only for a prefilled contact. Closing an untouched blank form
            // asks nothing, but a contact built from a phone number still prompts to save.
            isChanged = contact != null;
            // The view reports the first change through BeginEdit and commits through
            // DataSourceChanged; both callbacks are passed again with every new data source.
            m_view.SetDataSource(contact, DataSourceChanged, BeginEdit);
            SetState();
        }

        /// <summary>
        /// 保存：视图提交编辑后在 DataSourceChanged 中写入手机
        /// </summary>
        private void Save()
        {
            // The write happens in DataSourceChanged, which the view calls with the edited data.
            // That handler returns cState to IsNormal only on success, and FormClosing checks this
            // right after calling Save.
            m_view.SubmitEdit(false);
        }

        /// <summary>
        /// 取消：丢弃编辑，重新显示所选的联系人
        /// </summary>
        private void Cancel()
        {
            isChanged = false;
            m_contact = null;
            cState = States.IsNormal;
            // Refilling with the selected contact reloads the view from the stored contact,
            // dropping the values typed into the view.
            FillList(CurrentContact);
        }

        /// <summary>
        /// 确认后从手机删除所选的联系人
        /// </summary>
        private void DeleteContact()
        {
            if (lvwContacts.SelectedItems.Count == 0)
            {
                return;
            }
            if (ShowMessage(string.Format("确定要删除选中的 {0} 个联系人吗？", lvwContacts.SelectedItems.Count),
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            // The first selected index is remembered so the selection lands on the row that moves
            // into its place. With 5 rows, deleting rows 2 and 3 leaves 3 rows, and Min(2, 2)
            // selects the former row 4.
            int index = lvwContacts.SelectedIndices[0];
            int failed = 0;
            // The selection is copied into an ArrayList because removing rows changes
            // SelectedItems while it is being enumerated.
            foreach (ListViewItem row in new System.Collections.ArrayList(lvwContacts.SelectedItems))
            {
                bool isDeleted;
                try
                {
                    // A contact whose Delete returns false or throws stays in the list and is
                    // counted in failed.
                    isDeleted = ((M8Device.PocketOutlook.Contact)row.Tag).Delete();
                }
                catch (Exception)
                {
                    isDeleted = false;
                }
                if (isDeleted)
                {
                    lvwContacts.Items.Remove(row);
                }
                else
                {
                    failed++;
                }
            }
            if (lvwContacts.Items.Count > 0)
            {
                SelectRow(Math.Min(index, lvwContacts.Items.Count - 1));
            }
            else
            {
                // With the list empty the view is cleared; ShowContact also refreshes the buttons.
                ShowContact(null);
            }
            ShowCount();
            if (failed > 0)
            {
                ShowMessage(string.Format("有 {0} 个联系人没有删除，请检查手机的连接。", failed), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #endregion

        #region 窗口

        private void ContactManagementForm_Load(object sender, EventArgs e)
        {
            // The collection and the device are shared instances; FormClosing removes both
            // handlers added here.
            m_contactManage = ContactCollection.Instance;
            m_contactManage.GroupChanged += m_contactManage_GroupChanged;
            Device.Instance.Disconnect += Device_Disconnect;
            lvwColumnSorter = new ListViewColumnSorter();
            lvwContacts.ListViewItemSorter = lvwColumnSorter;
            // The sorter and the timer are set up before the connection check, so they exist even
            // when the window opens disconnected.
            timer.Interval = 300;
            timer.Tick += timer_Tick;
            if (!Device.Instance.IsConnected)
            {
                Disconnected();
                return;
            }
            LoadContacts();
        }

        /// <summary>
        /// 关闭：有未保存的修改时询问
        /// </summary>
        private void ContactManagementForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A prompt appears only for an add or edit in progress that has real changes.
            if (isChanged && (cState == States.IsAdding || cState == States.IsEditing))
            {
                DialogResult result = ShowMessage("联系人已修改，是否保存？", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    Save();
                }
                // If cState is still not IsNormal after Save, the name was empty or the write
                // failed, so a Yes keeps the window open. Cancel always keeps it open, and No
                // closes it and discards the edit.
                if (result == DialogResult.Cancel || cState != States.IsNormal && result == DialogResult.Yes)
                {
                    e.Cancel = true;
                    return;
                }
            }
            timer.Stop();
            // m_contactManage is null only when Load never ran, in which case neither handler was
            // attached.
            if (m_contactManage != null)
            {
                m_contactManage.GroupChanged -= m_contactManage_GroupChanged;
                Device.Instance.Disconnect -= Device_Disconnect;
            }
        }

        /// <summary>
        /// 手机断开（拔线或死机）
        /// </summary>
        private void Device_Disconnect()
        {
            // The event may come from a thread other than the form's. BeginInvoke posts
            // Disconnected to the UI thread, and the handle check skips a form that has no window
            // or is already disposed.
            if (IsHandleCreated && !IsDisposed)
            {
                BeginInvoke((MethodInvoker)Disconnected);
            }
        }

        private void Disconnected()
        {
            cState = States.IsDisconnect;
            ShowInfo("手机没有连接，不能读取或编辑联系人。");
            SetState();
        }

        /// <summary>
        /// 在后台从手机读取所有联系人，读完后填充分组和列表
        /// </summary>
        private void LoadContacts()
        {
            // A second refresh is ignored while a read or a transfer is running.
            if (mIsBusy)
            {
                return;
            }
            mIsBusy = true;
            // isLoading marks this read apart from transfers. SetState keeps Cancel disabled
            // during it because nothing in the read checks isCancelImport.
            isLoading = true;
            cState = States.IsExecuting;
            lblState.Text = "正在从手机读取联系人……";
            prbState.Style = ProgressBarStyle.Marquee;
            pnlState.Visible = true;
            SetState();
            Thread thread = new Thread(delegate()
            {
                try
                {
                    // A failed refresh is swallowed. LoadFinished then checks the connection and
                    // shows the disconnected message, or builds the tree from what the collection
                    // holds.
                    m_contactManage.Refresh();
                }
                catch (Exception)
                {
                }
                if (IsHandleCreated && !IsDisposed)
                {
                    BeginInvoke((MethodInvoker)LoadFinished);
                }
            });
            // A background thread does not keep the process alive after the window closes.
            thread.IsBackground = true;
            thread.Start();
        }

        private void LoadFinished()
        {
            mIsBusy = false;
            isLoading = false;
            pnlState.Visible = false;
            // The phone may have gone away during the read, so the connection is checked before
            // leaving the executing state.
            if (!Device.Instance.IsConnected)
            {
                Disconnected();
                return;
            }
            pnlInfo.Visible = false;
            cState = States.IsNormal;
            InitTree();
            if (isAddContact)
            {
                // The flag is cleared before Add so a later refresh does not reopen the prefilled
                // contact.
                isAddContact = false;
                Add(m_contact);
            }
        }

        /// <summary>
        /// 按状态启用或禁用各部分：编辑时只能保存或取消，执行中和断开时都不能用
        /// </summary>
        private void SetState()
        {
            // useable keeps the view panel and the view switches enabled while adding or editing.
            // The list, tree, search and toolbar are enabled only in IsNormal.
            useable = cState != States.IsExecuting && cState != States.IsDisconnect;
            bool isNormal = cState == States.IsNormal;
            bool isEditing = cState == States.IsAdding || cState == States.IsEditing;
            btnAdd.Enabled = isNormal;
            btnDelete.Enabled = isNormal && lvwContacts.SelectedItems.Count > 0;
            btnSave.Enabled = isEditing;
            // && binds before ||. Cancel is enabled while editing, or during a transfer (mIsBusy
            // without isLoading), where btnCancel_Click turns it into a cancel request.
            btnCancel.Enabled = isEditing || mIsBusy && !isLoading;
            btnImport.Enabled = isNormal;
            btnExport.Enabled = isNormal;
            btnMore.Enabled = isNormal;
            btnPrev.Enabled = isNormal;
            btnNext.Enabled = isNormal;
            tvwTree.Enabled = isNormal;
            lvwContacts.Enabled = isNormal;
            txtSearch.Enabled = isNormal;
            indexLabel1.Enabled = isNormal;
            rbnSimple.Enabled = useable;
            rbnDetail.Enabled = useable;
            scContact.Panel2.Enabled = useable;
        }

        private void ShowInfo(string message)
        {
            lblInfo.Text = message;
            pnlInfo.Visible = true;
        }

        private DialogResult ShowMessage(string message, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // The box is disposed once its modal loop returns; callers compare the result with OK,
            // Yes or Cancel.
            using (NdMessageBox box = new NdMessageBox(message, "通讯录", buttons, icon, MessageBoxDefaultButton.Button1))
            {
                return box.ShowDialog(this);
            }
        }
        #endregion

        #region 视图

        private void rbnSimple_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons raise CheckedChanged when the check moves, so only the newly
            // checked one switches the view.
            if (rbnSimple.Checked)
            {
                ShowView(false);
            }
        }

        private void rbnDetail_CheckedChanged(object sender, EventArgs e)
        {
            if (rbnDetail.Checked)
            {
                ShowView(true);
            }
        }

        /// <summary>
        /// 切换简单/详细视图；正在编辑的内容带到另一个视图中
        /// </summary>
        private void ShowView(bool isDetail)
        {
            // Each view is created on first use and kept afterwards, so switching back reuses the
            // same form and its data.
            if (isDetail && m_detailView == null)
            {
                m_detailView = new ContactDetailEditForm();
                HostView(m_detailView);
            }
            if (!isDetail && m_simpleView == null)
            {
                m_simpleView = new ContactEditForm();
                HostView(m_simpleView);
            }
            Form view = isDetail ? (Form)m_detailView : m_simpleView;
            if (m_view == view)
            {
                return;
            }
            // Without an edit the target view shows the stored contact: m_contact while adding,
            // otherwise the selected row. During an add or edit the old view's current data is
            // taken instead, so typed input carries over.
            M8Device.PocketOutlook.Contact data = cState == States.IsAdding ? m_contact : CurrentContact;
            if (m_view != null && (cState == States.IsAdding || cState == States.IsEditing))
            {
                data = m_view.GetDataSource();
            }
            ((Form)m_view ?? view).Visible = false;
            m_view = (IContactView)view;
            view.Visible = true;
            m_view.SetDataSource(data, DataSourceChanged, BeginEdit);
        }

        private void HostView(Form view)
        {
            // A Form can sit inside another control only as a non-top-level window; docking makes
            // it fill the right split panel.
            view.TopLevel = false;
            view.FormBorderStyle = FormBorderStyle.None;
            view.Dock = DockStyle.Fill;
            scContact.Panel2.Controls.Add(view);
        }

        /// <summary>
        /// 在视图中显示联系人
        /// </summary>
        private void ShowContact(M8Device.PocketOutlook.Contact contact)
        {
            m_view.SetDataSource(contact, DataSourceChanged, BeginEdit);
            SetState();
        }

        /// <summary>
        /// 视图开始编辑：没有选中联系人时即为添加
        /// </summary>
        private void BeginEdit(object sender, EventArgs e)
        {
            // The view calls this when the user starts changing it. From IsNormal it picks
            // IsAdding when no row is selected and IsEditing otherwise; an add already in progress
            // stays IsAdding.
            isChanged = true;
            if (cState == States.IsNormal)
            {
                cState = CurrentContact == null ? States.IsAdding : States.IsEditing;
            }
            SetState();
        }

        /// <summary>
        /// 视图提交了编辑：姓名不能为空；新联系人加入集合，已有的联系人取得新值，再写入手机。
        /// 写入失败时恢复原值，视图保持编辑态。
        /// </summary>
        private void DataSourceChanged(object sender, DataSourceChangingEventArgs e)
        {
            M8Device.PocketOutlook.Contact data = e.NewData;
            if (string.IsNullOrEmpty(data.DisplayAs))
            {
                // With e.Cancel set the view stays in edit mode, and cState and isChanged keep
                // their values.
                e.Cancel = true;
                ShowMessage("联系人的姓名不能为空，请填写姓名后再保存。", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            bool isAdding = cState == States.IsAdding;
            M8Device.PocketOutlook.Contact contact = isAdding ? data : CurrentContact;
            // backup is filled only when editing. On a failed add the rollback removes the contact
            // from the collection instead.
            M8Device.PocketOutlook.Contact backup = new M8Device.PocketOutlook.Contact();
            if (isAdding)
            {
                m_contactManage.Add(contact);
            }
            else
            {
                backup.Cover(contact);
                // The selected contact itself receives the values, so its list row and its Tag
                // keep pointing to the same object.
                contact.Cover(data, false);
            }
            bool isSaved;
            try
            {
                // An exception from Update counts as a failed write, the same as a false return.
                isSaved = contact.Update();
            }
            catch (Exception)
            {
                isSaved = false;
            }
            if (!isSaved)
            {
                if (isAdding)
                {
                    m_contactManage.Remove(contact);
                }
                else
                {
                    contact.Cover(backup, false);
                }
                e.Cancel = true;
                ShowMessage("联系人没有保存到手机，请检查手机的连接。", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            isChanged = false;
            m_contact = null;
            cState = States.IsNormal;
            // FillList reselects the saved contact. If it no longer fits the group or the search
            // text, the first row is selected instead.
            FillList(contact);
        }
        #endregion

        #region 分组和列表

        /// <summary>
        /// 建立分组树：所有联系人、手机上的各分组、其他（不属于任何分组），并重新选中原来的分组
        /// </summary>
        private void InitTree()
        {
            // A call from another thread is posted to the UI thread and returns at once.
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)InitTree);
                return;
            }
            // mono 清空、添加节点时会选中新节点（AfterSelect 改写 m_groupInfo），先记下原来的分组
            GroupItemInfo current = m_groupInfo;
            tvwTree.BeginUpdate();
            tvwTree.Nodes.Clear();
            // All contacts stays selected when the previous group is no longer found, for example
            // after the group was renamed or removed.
            TreeNode selected = tvwTree.Nodes.Add("所有联系人");
            selected.Tag = new GroupItemInfo(EnumGroupType.All);
            foreach (GroupInfo group in m_contactManage.GetGroups())
            {
                tvwTree.Nodes.Add(group.GroupName).Tag = new GroupItemInfo(EnumGroupType.Custom, group.GroupName);
            }
            tvwTree.Nodes.Add("其他").Tag = new GroupItemInfo(EnumGroupType.Others);
            foreach (TreeNode node in tvwTree.Nodes)
            {
                GroupItemInfo info = (GroupItemInfo)node.Tag;
                // Nodes match on both type and name; for All and Others both names are empty, so
                // the type alone decides.
                if (info.GroupType == current.GroupType && info.GroupName == current.GroupName)
                {
                    selected = node;
                }
            }
            tvwTree.EndUpdate();
            // Setting SelectedNode raises AfterSelect, which stores the group and refills the list
            // when no edit is in progress.
            tvwTree.SelectedNode = selected;
        }

        /// <summary>
        /// 选择分组：列表只显示其中的联系人；编辑中不换列表，保存或取消时再填充
        /// </summary>
        private void tvwTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The group is stored even during an edit, so the next save or cancel fills the list
            // for it.
            m_groupInfo = (GroupItemInfo)e.Node.Tag;
            if (cState == States.IsNormal)
            {
                FillList(CurrentContact);
            }
        }

        /// <summary>
        /// 联系人是否在分组中：“其他”为不属于任何分组
        /// </summary>
        private static bool IsInGroup(M8Device.PocketOutlook.Contact contact, GroupItemInfo group)
        {
            switch (group.GroupType)
            {
                case EnumGroupType.All:
                    return true;
                case EnumGroupType.Others:
                    return contact.IsBelongToGroup(string.Empty);
                default:
                    return contact.IsBelongToGroup(group.GroupName);
            }
        }

        /// <summary>
        /// 联系人是否符合搜索：姓名或号码包含搜索文字；只输入字母时也比较姓名的拼音首字母
        /// </summary>
        private bool IsMatch(M8Device.PocketOutlook.Contact contact)
        {
            // The name is matched ignoring case; phone numbers are matched with ordinal,
            // case-sensitive Contains.
            if (m_filterStr.Length == 0 || contact.DisplayAs.IndexOf(m_filterStr, StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return true;
            }
            foreach (PhoneProperty phone in contact.Phone)
            {
                if (phone.PhoneNumber != null && phone.PhoneNumber.Contains(m_filterStr))
                {
                    return true;
                }
            }
            // This applies only to letter-only input. For example, "zs" is upper-cased to "ZS" and
            // looked for in the initials returned by PinYin.GetFirstLetters.
            return m_onlyFirstPY && PinYin.GetFirstLetters(contact.DisplayAs).Contains(m_filterStr.ToUpperInvariant());
        }

        /// <summary>
        /// 按所选分组和搜索文字填充列表，并选中 select（不在列表中时选第一行）
        /// </summary>
        private void FillList(M8Device.PocketOutlook.Contact select)
        {
            // BeginUpdate and EndUpdate suspend redrawing while every row is rebuilt.
            lvwContacts.BeginUpdate();
            lvwContacts.Items.Clear();
            ListViewItem selectedRow = null;
            foreach (M8Device.PocketOutlook.Contact contact in m_contactManage)
            {
                if (IsInGroup(contact, m_groupInfo) && IsMatch(contact))
                {
                    // Cell order is name, company, mobile, home and work number. The Tag keeps the
                    // contact so that selection, deletion and export can reach it.
                    ListViewItem row = lvwContacts.Items.Add(new ListViewItem(new string[] { contact.DisplayAs, contact.CompanyName,
                        ContactEditForm.PhoneNumber(contact, M8_CONTACT_LABEL.MOBILE), ContactEditForm.PhoneNumber(contact, M8_CONTACT_LABEL.HOME),
                        ContactEditForm.PhoneNumber(contact, M8_CONTACT_LABEL.WORK) }));
                    row.Tag = contact;
                    // Matching is by reference, so only the same contact object is reselected.
                    if (contact == select)
                    {
                        selectedRow = row;
                    }
                }
            }
            lvwContacts.EndUpdate();
            ShowCount();
            if (selectedRow != null)
            {
                SelectRow(selectedRow.Index);
            }
            else if (lvwContacts.Items.Count > 0)
            {
                SelectRow(0);
            }
            else
            {
                ShowContact(null);
            }
        }

        private void ShowCount()
        {
            lblDisplay.Text = string.Format("共 {0} 个联系人", lvwContacts.Items.Count);
        }

        /// <summary>
        /// 只选中第 index 行
        /// </summary>
        private void SelectRow(int index)
        {
            // If the row is already the only selection, setting Selected raises no
            // SelectedIndexChanged, so the view is refreshed directly. Otherwise clearing and
            // selecting raises the event that shows the contact.
            ListViewItem row = lvwContacts.Items[index];
            if (row.Selected && lvwContacts.SelectedItems.Count == 1)
            {
                ShowContact(CurrentContact);
                return;
            }
            lvwContacts.SelectedItems.Clear();
            row.Selected = true;
            row.Focused = true;
            row.EnsureVisible();
        }

        /// <summary>
        /// 视图所显示的已有联系人：列表中选中的第一个
        /// </summary>
        private M8Device.PocketOutlook.Contact CurrentContact
        {
            // SelectedItems is in index order, so with several rows selected the topmost one
            // counts.
            get { return lvwContacts.SelectedItems.Count > 0 ? (M8Device.PocketOutlook.Contact)lvwContacts.SelectedItems[0].Tag : null; }
        }

        private void lvwContacts_SelectedIndexChanged(object sender, EventArgs e)
        {
            // During an add or edit the view keeps its data and selection changes are ignored.
            if (cState == States.IsNormal)
            {
                ShowContact(CurrentContact);
            }
        }

        /// <summary>
        /// 单击列头：同一列升降序切换，换列时升序
        /// </summary>
        private void lvwContacts_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // For example, clicking column 1 sorts it ascending and a second click sorts it
            // descending. A third click takes the else branch, because Order is no longer
            // Ascending, and sorts ascending again.
            if (e.Column == lvwColumnSorter.SortColumn && lvwColumnSorter.Order == SortOrder.Ascending)
            {
                lvwColumnSorter.Order = SortOrder.Descending;
            }
            else
            {
                lvwColumnSorter.SortColumn = e.Column;
                lvwColumnSorter.Order = SortOrder.Ascending;
            }
            lvwContacts.Sort();
        }

        private void btnPrev_Click(object sender, EventArgs e)
        {
            MoveSelection(-1);
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            MoveSelection(1);
        }

        private void MoveSelection(int step)
        {
            // With no selection both buttons select row 0. A move past either end is ignored: from
            // row 0, a step of -1 gives -1.
            int index = lvwContacts.SelectedIndices.Count > 0 ? lvwContacts.SelectedIndices[0] + step : 0;
            if (index >= 0 && index < lvwContacts.Items.Count)
            {
                SelectRow(index);
            }
        }

        private void btnCollapsed_Click(object sender, EventArgs e)
        {
            scContact.Panel1Collapsed = !scContact.Panel1Collapsed;
            // The image index follows the collapsed state: 1 when the tree panel is hidden, 0 when
            // it is shown.
            btnCollapsed.ImageIndex = scContact.Panel1Collapsed ? 1 : 0;
        }
        #endregion

        #region 搜索和索引

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            // 停止输入片刻后再搜索
            timer.Stop();
            // Stop followed by Start restarts the interval, so the search runs 300 ms after the
            // last keystroke.
            timer.Start();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // The timer is stopped first so each pause runs the search only once.
            timer.Stop();
            m_filterStr = txtSearch.Text.Trim();
            m_onlyFirstPY = m_filterStr.Length > 0;
            foreach (char c in m_filterStr)
            {
                // For example, "zs" keeps the flag true, while "z3" or any character at or above
                // 0x80 turns it false, leaving only name and number matching.
                m_onlyFirstPY &= c < 0x80 && char.IsLetter(c);
            }
            // Refilling keeps the current contact selected if it still matches.
            FillList(CurrentContact);
        }

        /// <summary>
        /// 索引条：跳到第一个姓名拼音首字母为所点字母的联系人
        /// </summary>
        private void indexLabel1_IndexClick(object sender, EventArgs e)
        {
            foreach (ListViewItem row in lvwContacts.Items)
            {
                string name = ((M8Device.PocketOutlook.Contact)row.Tag).DisplayAs;
                // The list's current sort order decides which matching contact comes first; rows
                // with an empty name are skipped.
                if (name.Length > 0 && PinYin.GetFirstLetter(name[0]) == indexLabel1.SelectedIndex)
                {
                    SelectRow(row.Index);
                    return;
                }
            }
        }
        #endregion

        #region 更多、导入、导出菜单

        private void btnMore_Click(object sender, EventArgs e)
        {
            // The menu opens just below the button's left edge.
            MoreMenu.Show(btnMore, new Point(0, btnMore.Height));
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            ImportMenu.Show(btnImport, new Point(0, btnImport.Height));
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            ExportMenu.Show(btnExport, new Point(0, btnExport.Height));
        }

        private void menuRefresh_Click(object sender, EventArgs e)
        {
            // LoadFinished rebuilds the tree afterwards, and InitTree reselects the previous
            // group.
            LoadContacts();
        }

        /// <summary>
        /// 编辑分组；分组改变时 GroupChanged 重建分组树
        /// </summary>
        private void menuGroupEdit_Click(object sender, EventArgs e)
        {
            using (GroupEditForm form = new GroupEditForm())
            {
                form.ShowDialog(this);
            }
        }

        private void menuSelectAll_Click(object sender, EventArgs e)
        {
            // Each row that becomes selected raises SelectedIndexChanged, and the view ends up
            // showing the topmost selected row.
            foreach (ListViewItem row in lvwContacts.Items)
            {
                row.Selected = true;
            }
        }

        private void menuSelectNone_Click(object sender, EventArgs e)
        {
            lvwContacts.SelectedItems.Clear();
        }

        private void menuReselect_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem row in lvwContacts.Items)
            {
                // Every row's selection is inverted.
                row.Selected = !row.Selected;
            }
        }
        #endregion

        #region 导入、导出

        /// <summary>
        /// 写出所选联系人的方法：完成时为 true，取消或失败时为 false
        /// </summary>
        private delegate bool ExportHandler(string fileName, List<M8Device.PocketOutlook.Contact> contacts);

        private void tsmi_ExportToXml_Click(object sender, EventArgs e)
        {
            Export("XML 文件(*.xml)|*.xml", ExportToXml);
        }

        private void tsmi_ExportToVCard_Click(object sender, EventArgs e)
        {
            Export("vCard 文件(*.vcf)|*.vcf", ExportToVCard);
        }

        private void tsmi_ExportToExcel_Click(object sender, EventArgs e)
        {
            Export("Excel 文件(*.xls)|*.xls", ExportToExcel);
        }

        private void tsmi_ExportToOutlook_Click(object sender, EventArgs e)
        {
            // The Outlook export writes no file, so a null filter skips the save dialog.
            Export(null, ExportToOutlook);
        }

        private void tsmi_ImportFromXml_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "XML 文件(*.xml)|*.xml";
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    ImportFromXml(dlg.FileName);
                }
            }
        }

        private void tsmi_ImportFromOutlook_Click(object sender, EventArgs e)
        {
            ImportFromOutlook();
        }

        /// <summary>
        /// 在 SelectForm 中选择要导出的联系人（全部、列表中选中的或重新选择），再选择文件，然后导出
        /// </summary>
        private void Export(string filter, ExportHandler export)
        {
            // Every contact in the collection is offered, not just the filtered rows; rows
            // selected in the list start as true.
            Dictionary<M8Device.PocketOutlook.Contact, bool> all = new Dictionary<M8Device.PocketOutlook.Contact, bool>();
            foreach (M8Device.PocketOutlook.Contact contact in m_contactManage)
            {
                all[contact] = false;
            }
            foreach (ListViewItem row in lvwContacts.SelectedItems)
            {
                all[(M8Device.PocketOutlook.Contact)row.Tag] = true;
            }
            using (SelectForm form = new SelectForm(all))
            {
                form.Title = "选择要导出的联系人";
                if (form.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
            }
            List<M8Device.PocketOutlook.Contact> contacts = new List<M8Device.PocketOutlook.Contact>();
            // The flags are read back from the same dictionary after the dialog, so only the
            // contacts whose value is true there are exported.
            foreach (KeyValuePair<M8Device.PocketOutlook.Contact, bool> pair in all)
            {
                if (pair.Value)
                {
                    contacts.Add(pair.Key);
                }
            }
            // When nothing is marked, no file dialog opens and nothing runs.
            if (contacts.Count == 0)
            {
                return;
            }
            string fileName = null;
            if (filter != null)
            {
                using (SaveFileDialog dlg = new SaveFileDialog())
                {
                    dlg.Filter = filter;
                    dlg.FileName = "通讯录";
                    if (dlg.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }
                    fileName = dlg.FileName;
                }
            }
            Export(export, fileName, contacts);
        }

        /// <summary>
        /// 在后台导出，显示进度，可以取消
        /// </summary>
        private void Export(ExportHandler export, string fileName, List<M8Device.PocketOutlook.Contact> contacts)
        {
            // Both anonymous methods share isDone: work sets it on the worker thread, and done
            // reads it on the UI thread. If work throws, RunTransfer shows the error and done is
            // not called.
            bool isDone = false;
            RunTransfer("正在导出", delegate
            {
                isDone = export(fileName, contacts);
            }, delegate
            {
                // A finished run reports the count. An unfinished run reports a cancel if one was
                // requested, and a failure otherwise.
                ShowInfo(isDone ? string.Format("已导出 {0} 个联系人。", contacts.Count) : isCancelImport ? "导出已取消。" : "导出失败。");
            });
        }

        private bool ExportToXml(string fileName, List<M8Device.PocketOutlook.Contact> contacts)
        {
            // The handler is attached only for this write, so WriteToXml reports progress and
            // cancellation through m_contactManage_ImOrExport; finally removes it even when
            // writing throws.
            m_contactManage.ExportEvent += m_contactManage_ImOrExport;
            try
            {
                return m_contactManage.WriteToXml(fileName, contacts);
            }
            finally
            {
                m_contactManage.ExportEvent -= m_contactManage_ImOrExport;
            }
        }

        /// <summary>
        /// 写成一个 .vcf 文件：每个联系人一张 vCard 2.1 名片
        /// </summary>
        private bool ExportToVCard(string fileName, List<M8Device.PocketOutlook.Contact> contacts)
        {
            StringBuilder text = new StringBuilder();
            for (int i = 0; i < contacts.Count; i++)
            {
                // Progress is checked before each card, so a cancel returns before WriteAllText
                // and no file is written.
                if (!Progress(i + 1, contacts.Count, contacts[i]))
                {
                    return false;
                }
                text.Append(MobileExportForm.ToCard(contacts[i]).ToString());
            }
            // UTF8Encoding(false) writes the text without a byte-order mark.
            File.WriteAllText(fileName, text.ToString(), new UTF8Encoding(false));
            return true;
        }

        /// <summary>
        /// 写成 Excel 工作表：第一行为列名，每个联系人一行
        /// </summary>
        private bool ExportToExcel(string fileName, List<M8Device.PocketOutlook.Contact> contacts)
        {
            // Eleven column titles; the values array below must keep this same order.
            string[] titles = { "姓名", "姓", "名", "公司", "手机", "住宅电话", "工作电话", "邮箱", "生日", "分组", "备注" };
            using (ExcelTool excel = new ExcelTool())
            {
                excel.Open();
                for (int i = 0; i < titles.Length; i++)
                {
                    // Cells are addressed from 1: titles go in row 1 and contact i in row i + 2,
                    // so the first contact fills row 2.
                    excel.SetCellValue(1, i + 1, titles[i]);
                }
                for (int i = 0; i < contacts.Count; i++)
                {
                    M8Device.PocketOutlook.Contact c = contacts[i];
                    if (!Progress(i + 1, contacts.Count, c))
                    {
                        // Returning inside the using block still disposes excel, but SaveAs is
                        // skipped.
                        return false;
                    }
                    // Only the first e-mail address is written; a missing birthday or address
                    // leaves the cell empty.
                    string[] values = { c.DisplayAs, c.LastName, c.FirstName, c.CompanyName, ContactEditForm.PhoneNumber(c, M8_CONTACT_LABEL.MOBILE),
                        ContactEditForm.PhoneNumber(c, M8_CONTACT_LABEL.HOME), ContactEditForm.PhoneNumber(c, M8_CONTACT_LABEL.WORK),
                        c.Email.Count > 0 ? c.Email[0].Email : string.Empty, c.Birthday.HasValue ? c.Birthday.Value.ToString("yyyy-MM-dd") : string.Empty,
                        c.Groups, c.Note };
                    for (int j = 0; j < values.Length; j++)
                    {
                        excel.SetCellValue(i + 2, j + 1, values[j]);
                    }
                }
                excel.SaveAs(fileName);
            }
            return true;
        }

        private bool ExportToOutlook(string fileName, List<M8Device.PocketOutlook.Contact> contacts)
        {
            using (OutlookContact outlook = new OutlookContact())
            {
                for (int i = 0; i < contacts.Count; i++)
                {
                    if (!Progress(i + 1, contacts.Count, contacts[i]))
                    {
                        return false;
                    }
                    // Contacts passed to outlook.Add before a cancel are not undone.
                    outlook.Add(contacts[i]);
                }
            }
            return true;
        }

        /// <summary>
        /// 从 XML 文件读入联系人（可以取消），再导入手机
        /// </summary>
        private void ImportFromXml(string fileName)
        {
            // done runs only when the read did not throw; it then reports a null result as
            // cancelled or unreadable, depending on isCancelImport.
            List<M8Device.PocketOutlook.Contact> contacts = null;
            RunTransfer("正在读取", delegate
            {
                m_contactManage.ImportEvent += m_contactManage_ImOrExport;
                try
                {
                    contacts = m_contactManage.ReadFromXml(fileName);
                }
                finally
                {
                    m_contactManage.ImportEvent -= m_contactManage_ImOrExport;
                }
            }, delegate
            {
                if (contacts != null)
                {
                    // Import starts a second RunTransfer from this callback. RunTransfer has
                    // already reset mIsBusy and cState before calling done, so the next step
                    // starts cleanly.
                    Import(contacts);
                }
                else
                {
                    ShowInfo(isCancelImport ? "导入已取消。" : "不能读取这个文件。");
                }
            });
        }

        /// <summary>
        /// 从 Outlook 的联系人文件夹读入联系人（可以取消），再导入手机
        /// </summary>
        private void ImportFromOutlook()
        {
            // The list is created up front, so done can tell a cancel, which sets it to null, from
            // a completed read.
            List<M8Device.PocketOutlook.Contact> contacts = new List<M8Device.PocketOutlook.Contact>();
            RunTransfer("正在读取", delegate
            {
                using (OutlookContact outlook = new OutlookContact())
                {
                    int count = outlook.Count;
                    for (int i = 0; i < count; i++)
                    {
                        contacts.Add(outlook[i]);
                        // Progress is checked after each contact is added. On cancel the list is
                        // dropped, so done reports a cancel instead of importing part of the list.
                        if (!Progress(i + 1, count, contacts[i]))
                        {
                            contacts = null;
                            return;
                        }
                    }
                }
            }, delegate
            {
                if (contacts != null)
                {
                    Import(contacts);
                }
                else
                {
                    ShowInfo("导入已取消。");
                }
            });
        }

        /// <summary>
        /// 把联系人逐个加入通讯录并写入手机；同名的联系人由 DataConflict 决定（MergeForm），
        /// “忽略相同”和“不再提示”在本次导入中一直有效
        /// </summary>
        private void Import(List<M8Device.PocketOutlook.Contact> contacts)
        {
            int imported = 0;
            // The conflict choices are reset for each import and kept across every conflict within
            // it.
            m_conflictHandleType = ConflictHandleType.New;
            m_isSkipSame = false;
            m_isNoBother = false;
            RunTransfer("正在导入", delegate
            {
                m_contactManage.DataConflict += m_contactManage_DataConflict;
                try
                {
                    // The loop stops at the first contact for which Progress reports a cancel,
                    // before that contact is added.
                    for (int i = 0; i < contacts.Count && Progress(i + 1, contacts.Count, contacts[i]); i++)
                    {
                        m_contactManage.Add(contacts[i]);
                        // Add may raise DataConflict. A contact is counted only if the collection
                        // contains it afterwards and Update succeeds, so skipped contacts are not
                        // counted.
                        if (m_contactManage.Contains(contacts[i]) && contacts[i].Update())
                        {
                            imported++;
                        }
                    }
                }
                finally
                {
                    m_contactManage.DataConflict -= m_contactManage_DataConflict;
                }
            }, delegate
            {
                ShowInfo(string.Format(isCancelImport ? "导入已取消，已添加 {0} 个联系人。" : "导入完成，添加了 {0} 个联系人。", imported));
                InitTree();
                // The tree and the list are rebuilt so the added contacts appear; the current
                // contact stays selected if it still matches.
                FillList(CurrentContact);
            });
        }

        /// <summary>
        /// 同名冲突：忽略相同时跳过完全相同的联系人，不再提示时沿用上次的处理方式，否则由 MergeForm 选择
        /// </summary>
        private void m_contactManage_DataConflict(object sender, DataConflictEventArgs e)
        {
            if (InvokeRequired)
            {
                // This runs on the import thread. Invoke blocks the worker until the UI thread has
                // set e.HandleType, so the choice is in place before the event returns.
                Invoke(new EventHandler<DataConflictEventArgs>(m_contactManage_DataConflict), sender, e);
                return;
            }
            // Skip-same applies only to contacts that ContactCollection.Compare finds identical;
            // differing ones still get the remembered choice or the dialog.
            if (m_isSkipSame && ContactCollection.Compare(e.SrcData, e.TagData, false))
            {
                e.HandleType = ConflictHandleType.Skip;
                return;
            }
            if (m_isNoBother)
            {
                e.HandleType = m_conflictHandleType;
                return;
            }
            using (MergeForm form = new MergeForm(e.SrcData, e.TagData, m_conflictHandleType, m_isSkipSame, m_isNoBother))
            {
                if (form.ShowDialog(this) != DialogResult.OK)
                {
                    // Closing MergeForm without OK skips this contact but keeps the earlier
                    // choices.
                    e.HandleType = ConflictHandleType.Skip;
                    return;
                }
                m_conflictHandleType = form.ConflictHandle;
                m_isSkipSame = form.IsSkipSame;
                m_isNoBother = form.IsNoBother;
                e.HandleType = form.ConflictHandle;
            }
        }

        private void m_contactManage_ImOrExport(object sender, ImOrExportEventArgs e)
        {
            // The collection's index, count and contact feed the same progress display; a false
            // from Progress sets e.Cancel to stop the XML read or write.
            e.Cancel = !Progress(e.Index, e.Count, (M8Device.PocketOutlook.Contact)e.Tag);
        }

        /// <summary>
        /// 显示第 index 个（共 count 个）联系人的进度；已取消时为 false
        /// </summary>
        private bool Progress(int index, int count, M8Device.PocketOutlook.Contact contact)
        {
            // The text is built on the calling thread, usually the worker, and only the control
            // updates are posted to the UI thread.
            string text = string.Format("{0} {1}/{2} {3}", m_Satate, index, count, contact.DisplayAs);
            if (!IsHandleCreated || IsDisposed)
            {
                // A closed form reports a cancel, so the worker stops.
                return false;
            }
            BeginInvoke((MethodInvoker)delegate
            {
                // Max(count, 1) keeps Maximum positive when count is 0, and the clamp keeps Value
                // within range. For example, index 3 with count 0 gives Maximum 1 and Value 1.
                prbState.Maximum = Math.Max(count, 1);
                prbState.Value = Math.Min(index, prbState.Maximum);
                lblState.Text = text;
            });
            // The worker reads the latest isCancelImport, which btnCancel_Click sets on the UI
            // thread.
            return !isCancelImport;
        }

        /// <summary>
        /// 在后台执行导入或导出的一步，其间显示进度、只能取消；完成后在界面线程执行 done
        /// </summary>
        private void RunTransfer(string state, ThreadStart work, MethodInvoker done)
        {
            mIsBusy = true;
            // The cancel flag is cleared at the start of each step, so a new step starts
            // uncancelled. The done callbacks read the flag before any next step resets it.
            isCancelImport = false;
            m_Satate = state;
            cState = States.IsExecuting;
            lblState.Text = state;
            prbState.Style = ProgressBarStyle.Blocks;
            prbState.Value = 0;
            pnlState.Visible = true;
            SetState();
            Thread thread = new Thread(delegate()
            {
                Exception error = null;
                try
                {
                    work();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                if (!IsHandleCreated || IsDisposed)
                {
                    // If the form closed meanwhile, the result is dropped and done never runs.
                    return;
                }
                BeginInvoke((MethodInvoker)delegate
                {
                    mIsBusy = false;
                    pnlState.Visible = false;
                    // The state comes from the device's connection rather than being restored, so
                    // a phone unplugged during a transfer leaves the form disconnected.
                    cState = Device.Instance.IsConnected ? States.IsNormal : States.IsDisconnect;
                    SetState();
                    if (error != null)
                    {
                        // An exception from work skips done and shows the step label together with
                        // the message.
                        ShowInfo(m_Satate + "时出错：" + error.Message);
                        return;
                    }
                    done();
                });
            });
            // A background thread does not keep the process alive after the window closes.
            thread.IsBackground = true;
            thread.Start();
        }
        #endregion
    }
    #endregion
}
