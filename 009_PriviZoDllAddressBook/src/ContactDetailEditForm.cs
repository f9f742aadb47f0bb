/*
 * Shows one Contact for viewing and editing, and builds an edited Contact back from the controls
 * for a host through IContactView. SetDataSource stores the contact and the host callbacks, then
 * calls ShowData. ShowData fills the fixed boxes, routes every phone beyond the four fixed numbers
 * and every email, webpage, QQ, MSN and address into ContactItem rows in flpContainer, and loads
 * the photo. Any later change goes through BeginEdit, which tells the host once that editing
 * began. SubmitEdit validates the birthday, hands the old contact and GetDataSource's result to
 * DataSourceChangedCallback, and leaves the editing state unless the host cancels.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using M8Device;
using M8Device.PocketOutlook;

namespace PriviZo.Dll.AddressBook {
    public partial class ContactDetailEditForm : Form, IContactView {
        /// <summary>
        /// The contact being shown; null shows an empty contact, and GetDataSource then copies no
        /// ItemId or picture from it.
        /// </summary>
        private Contact person;
        /// <summary>
        /// Called by SubmitEdit with the old and new contact; setting Cancel on its arguments keeps
        /// the form in editing.
        /// </summary>
        public DataSourceChangedDelegate DataSourceChangedCallback;
        /// <summary>
        /// Called by BeginEdit once per editing session, on the first change after ShowData.
        /// </summary>
        public BeginEditDelegate BeginEditCallback;
        public SendSMSDelegate SendSmsCallback;

        private Panel ndPnlContainer;
        private DalneVik.PelriRix.NdPanel ndPnlBottom;
        private DalneVik.PelriRix.NdButton btnRemove;
        private DalneVik.Engine.NdSkinEngine ndSkinEngine1;
        private DalneVik.PelriRix.NdButton btnEdit;
        private DalneVik.PelriRix.NdButton btnAddImage;
        private PictureBox pboxPhoto;
        private TableLayoutPanel tlpContainer;
        private Label lblLastName;
        private Label lblFirstName;
        private Label lblCompany;
        private Label lblCategories;
        private Label lblBirthDay;
        private Label lblRingtone;
        private Label lblFillAs;
        private Label lblHomeNum;
        private Label lblWorkNum;
        private Label lblFixNum;
        private Label lblNote;
        private DalneVik.PelriRix.NdTextBox txtLastName;
        private DalneVik.PelriRix.NdTextBox txtFirstName;
        private DalneVik.PelriRix.NdTextBox txtCompany;
        private DalneVik.PelriRix.NdTextBox txtCategories;
        private DalneVik.PelriRix.NdTextBox txtFillAs;
        private DalneVik.PelriRix.NdTextBox txtRing;
        private DalneVik.PelriRix.NdTextBox txtMobileNum;
        private DalneVik.PelriRix.NdTextBox txtHomeNum;
        private DalneVik.PelriRix.NdTextBox txtWorkNum;
        private DalneVik.PelriRix.NdTextBox txtFixNum;
        private DalneVik.PelriRix.NdTextBox txtNote;
        private Panel panel1;
        private DalneVik.PelriRix.NdButton btnSendMobile;
        private Panel panel2;
        private Panel panel3;
        private DalneVik.PelriRix.NdButton btnSendHome;
        private DalneVik.PelriRix.NdButton btnSendWork;
        private Panel panel4;
        private DalneVik.PelriRix.NdButton btnClearRing;
        private DalneVik.PelriRix.NdButton btnSelectRing;
        private Panel panel5;
        private DalneVik.PelriRix.NdButton btnSelectCategories;
        private DalneVik.PelriRix.NdButton btnAddDetail;
        private Panel panel6;
        private DalneVik.PelriRix.NdButton btnDatePick;
        private DalneVik.PelriRix.NdTextBox txtBirthday;
        private FlowLayoutPanel flpContainer;
        private Label labelMobileTelephoneNumberTitle;
        private ErrorProvider errorTip;
        private DalneVik.PelriRix.NdButton btnAddImageSmall;

        public bool IsEditing {
            get { return isEditing; }
        }

        /// <summary>
        /// isEditing is true from the first change until a successful SubmitEdit or the next
        /// ShowData; isEnable stays false while ShowData fills the controls, so their change events
        /// don't count as edits.
        /// </summary>
        private bool isEditing = false;
        private bool isAdding = false;
        private bool isEnable = false;
        private FileHelper fileHelper = new FileHelper();
        private string m_tmpFolder = Path.GetTempPath().TrimEnd('\\') + "\\";
        private string m_picturePath = "\\Documents and Settings\\Contact Photo\\";
        private string m_ringPath = "\\Disk\\UserRing\\";
        private ContextMenuStrip AddFieldMenu = new ContextMenuStrip();
        private ContextMenuStrip LabelSelectionMenu = new ContextMenuStrip();
        private System.ComponentModel.IContainer components = null;

        public ContactDetailEditForm() {
            InitializeComponent();
            InitControl();
        }

        /// <summary>
        /// 编辑头像：裁成居中的正方形；没有头像时先选择一张
        /// </summary>
        private void EditImage() {
            // With no photo there is nothing to crop, so editing falls back to picking a file.
            if (pboxPhoto.Image == null) {
                AddImage();
                return;
            }
            pboxPhoto.Image = ContactEditForm.CropPhoto(pboxPhoto.Image);
            BeginEdit();
        }

        private void btnAddImage_Click(object sender, EventArgs e) {
            AddImage();
        }

        private void btnAddImageSmall_Click(object sender, EventArgs e) {
            AddImage();
        }

        private void btnEdit_Click(object sender, EventArgs e) {
            EditImage();
        }

        private void pboxPhoto_DoubleClick(object sender, EventArgs e) {
            EditImage();
        }

        /// <summary>
        /// 生日的显示格式
        /// </summary>
        private const string BirthdayFormat = "yyyy-MM-dd";

        /// <summary>
        /// 各类附加信息的名称
        /// </summary>
        private static readonly Dictionary<M8_CONTACT_PROPERTY, string> FieldNames = new Dictionary<M8_CONTACT_PROPERTY, string> {
            { M8_CONTACT_PROPERTY.PHONE, "电话" }, { M8_CONTACT_PROPERTY.EMAIL, "邮箱" }, { M8_CONTACT_PROPERTY.WEBPAGE, "主页" },
            { M8_CONTACT_PROPERTY.QQ, "QQ" }, { M8_CONTACT_PROPERTY.MSN, "MSN" }, { M8_CONTACT_PROPERTY.ADDRESS, "地址" },
        };

        /// <summary>
        /// 标签的名称
        /// </summary>
        internal static readonly Dictionary<M8_CONTACT_LABEL, string> LabelNames = new Dictionary<M8_CONTACT_LABEL, string> {
            { M8_CONTACT_LABEL.MOBILE, "手机" }, { M8_CONTACT_LABEL.PERSONAL, "个人" }, { M8_CONTACT_LABEL.HOME, "住宅" },
            { M8_CONTACT_LABEL.WORK, "工作" }, { M8_CONTACT_LABEL.FAX, "传真" }, { M8_CONTACT_LABEL.OTHER, "其他" },
        };

        /// <summary>
        /// 建立“添加信息”和“选择标签”两个菜单
        /// </summary>
        private void InitControl() {
            // Each menu item carries its enum value in Tag, and the click handlers cast Tag back,
            // so items must keep being added with the key as Tag.
            foreach (KeyValuePair<M8_CONTACT_PROPERTY, string> field in FieldNames)
                AddFieldMenu.Items.Add(field.Value).Tag = field.Key;
            foreach (KeyValuePair<M8_CONTACT_LABEL, string> label in LabelNames)
                LabelSelectionMenu.Items.Add(label.Value).Tag = label.Key;
            AddFieldMenu.ItemClicked += AddFieldMenu_ItemClicked;
            LabelSelectionMenu.ItemClicked += LabelSelectionMenu_ItemClicked;
        }

        private void AddFieldMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e) {
            // A new address row starts labelled HOME with an empty AddressProperty, since address
            // rows are edited through their own dialog; every other kind starts labelled OTHER
            // with no value and is typed directly.
            M8_CONTACT_PROPERTY kind = (M8_CONTACT_PROPERTY)e.ClickedItem.Tag;
            ContactItem item = AddItem(kind, kind == M8_CONTACT_PROPERTY.ADDRESS ? M8_CONTACT_LABEL.HOME : M8_CONTACT_LABEL.OTHER,
                kind == M8_CONTACT_PROPERTY.ADDRESS ? new AddressProperty() : null);
            BeginEdit();
            // Focus moves into the new row so the user can type at once.
            item.Focus();
        }

        private void LabelSelectionMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e) {
            // Tag holds the row whose label button opened the menu, set in item_BtnLabelClick.
            ContactItem item = LabelSelectionMenu.Tag as ContactItem;
            if (item != null) {
                SetItemLabel(item, (M8_CONTACT_LABEL)e.ClickedItem.Tag);
                BeginEdit();
            }
        }

        /// <summary>
        /// 在 flpContainer 中添加一行附加信息
        /// </summary>
        private ContactItem AddItem(M8_CONTACT_PROPERTY kind, M8_CONTACT_LABEL label, Property value) {
            ContactItem item = new ContactItem();
            // TypeId must be set before SetItemLabel, which looks the kind up in FieldNames to
            // build the label text.
            item.TypeId = (int)kind;
            item.Value = value;
            item.BtnLabelVisible = true;
            item.BtnDeleteVisible = true;
            item.BtnDeleteText = "删除";
            // 地址由地址编辑窗口修改
            item.BtnExVisible = kind == M8_CONTACT_PROPERTY.ADDRESS;
            item.BtnExText = "编辑";
            // Address rows are read-only because their text only renders Value; AddProperty saves
            // the address from Value, not from the text.
            item.ReadOnly = kind == M8_CONTACT_PROPERTY.ADDRESS;
            // Text is the address rendered by ToString for address rows, the property's Value for
            // other rows, and empty for a new row without a value.
            item.Text = value == null ? string.Empty : value is AddressProperty ? value.ToString().Trim() : value.Value;
            SetItemLabel(item, label);
            // The row fills the container width minus its own horizontal margin;
            // flpContainer_Resize keeps this in step afterwards.
            item.Width = flpContainer.ClientSize.Width - item.Margin.Horizontal;
            item.BtnDeleteClick += item_BtnDeleteClick;
            item.BtnLabelClick += item_BtnLabelClick;
            item.BtnExClick += item_BtnExClick;
            // Subscribed after Text was set above, so only later typing in the row counts as an
            // edit through BeginEdit.
            item.TextChanged += txt_TextChanged;
            flpContainer.Controls.Add(item);
            return item;
        }

        /// <summary>
        /// 附加信息行随容器变宽变窄
        /// </summary>
        private void flpContainer_Resize(object sender, EventArgs e) {
            foreach (Control item in flpContainer.Controls)
                item.Width = flpContainer.ClientSize.Width - item.Margin.Horizontal;
        }

        private void SetItemLabel(ContactItem item, M8_CONTACT_LABEL label) {
            string labelName;
            item.BtnLabelKey = (int)label;
            // Builds 电话(手机) for a PHONE row labelled MOBILE; a label missing from LabelNames
            // leaves just the kind name, such as 电话.
            item.BtnLabelText = FieldNames[(M8_CONTACT_PROPERTY)item.TypeId] +
                (LabelNames.TryGetValue(label, out labelName) ? "(" + labelName + ")" : string.Empty);
        }

        private void item_BtnDeleteClick(object sender, EventArgs e) {
            ContactItem item = (ContactItem)sender;
            flpContainer.Controls.Remove(item);
            // The row is disposed after removal to free its controls, and the removal counts as an
            // edit.
            item.Dispose();
            BeginEdit();
        }

        private void item_BtnLabelClick(object sender, EventArgs e) {
            ContactItem item = (ContactItem)sender;
            LabelSelectionMenu.Tag = item;
            // The menu opens just below the row's left edge.
            LabelSelectionMenu.Show(item, new System.Drawing.Point(0, item.Height));
        }

        /// <summary>
        /// 编辑地址行所持有的地址
        /// </summary>
        private void item_BtnExClick(object sender, EventArgs e) {
            ContactItem item = (ContactItem)sender;
            using (AddressEditForm form = new AddressEditForm()) {
                // The row's own AddressProperty goes to the dialog, which writes new values into
                // that same object only on OK; a cancelled dialog leaves it unchanged.
                form.Address = (AddressProperty)item.Value;
                if (form.ShowDialog(this) == DialogResult.OK) {
                    item.Value = form.Address;
                    // The row text is refreshed from the edited address, because the read-only box
                    // can't change on its own.
                    item.Text = form.Address.ToString().Trim();
                    BeginEdit();
                }
            }
        }

        private void btnAddDetail_Click(object sender, EventArgs e) {
            AddFieldMenu.Show(btnAddDetail, new System.Drawing.Point(0, btnAddDetail.Height));
        }

        /// <summary>
        /// 选择联系人所属的分组
        /// </summary>
        private void btnSelectCategories_Click(object sender, EventArgs e) {
            using (CategoriesForm form = new CategoriesForm()) {
                // The dialog starts from the box text, not the saved contact, so unsaved group
                // changes carry over; the box changes only on OK.
                form.Categories = txtCategories.Text;
                if (form.ShowDialog(this) == DialogResult.OK)
                    txtCategories.Text = form.Categories;
            }
        }

        /// <summary>
        /// 选择或清除生日
        /// </summary>
        private void btnDatePick_Click(object sender, EventArgs e) {
            DateTime birthday;
            // An empty or badly formatted birthday opens the calendar on today; a date cleared in
            // the dialog empties the box.
            if (!DateTime.TryParseExact(txtBirthday.Text.Trim(), BirthdayFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out birthday))
                birthday = DateTime.Today;
            using (DateChooseForm form = new DateChooseForm(birthday)) {
                if (form.ShowDialog(this) == DialogResult.OK)
                    txtBirthday.Text = form.Date.HasValue ? form.Date.Value.ToString(BirthdayFormat) : string.Empty;
            }
        }

        /// <summary>
        /// 从手机的铃声文件夹中选择铃声
        /// </summary>
        private void btnSelectRing_Click(object sender, EventArgs e) {
            ContextMenuStrip menu = new ContextMenuStrip();
            // Only files directly in m_ringPath are listed. Each item's Tag is the full device
            // path that goes into txtRing.
            foreach (FileItem file in DeviceDirectory.GetDirectorysAndFiles(m_ringPath))
                if (!file.IsFolder)
                    menu.Items.Add(file.FileName).Tag = m_ringPath + file.FileName;
            if (menu.Items.Count == 0)
                menu.Items.Add("（手机铃声文件夹中没有铃声）").Enabled = false;
            menu.ItemClicked += delegate(object s, ToolStripItemClickedEventArgs args) {
                if (args.ClickedItem.Tag != null)
                    txtRing.Text = (string)args.ClickedItem.Tag;
            };
            menu.Show(btnSelectRing, new System.Drawing.Point(0, btnSelectRing.Height));
        }

        private void btnClearRing_Click(object sender, EventArgs e) {
            txtRing.Text = string.Empty;
        }

        private void btnRemove_Click(object sender, EventArgs e) {
            pboxPhoto.Image = null;
            BeginEdit();
        }

        private void btnSendMobile_Click(object sender, EventArgs e) {
            SendSms(txtMobileNum.Text);
        }

        private void btnSendHome_Click(object sender, EventArgs e) {
            SendSms(txtHomeNum.Text);
        }

        private void btnSendWork_Click(object sender, EventArgs e) {
            SendSms(txtWorkNum.Text);
        }

        private void SendSms(string number) {
            // Sends nothing when no callback is attached or the number is blank; the number is
            // passed trimmed.
            if (SendSmsCallback != null && number.Trim().Length > 0)
                SendSmsCallback(number.Trim());
        }

        private void txt_TextChanged(object sender, EventArgs e) {
            BeginEdit();
        }

        /// <summary>
        /// 用户第一次修改内容时进入编辑态并通知宿主
        /// </summary>
        private void BeginEdit() {
            // Fires at most once per editing session: later changes find isEditing already set,
            // and changes made while isEnable is false (during ShowData) are ignored.
            if (isEnable && !isEditing) {
                isEditing = true;
                if (BeginEditCallback != null)
                    BeginEditCallback(this, EventArgs.Empty);
            }
        }

        private void AddImage() {
            using (OpenFileDialog dlg = new OpenFileDialog()) {
                dlg.Filter = ContactEditForm.PhotoFilter;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    AddImage(dlg.FileName);
            }
        }

        private void AddImage(string fileName) {
            // LoadPhoto shrinks the file to at most PhotoSize on its longer side.
            pboxPhoto.Image = ContactEditForm.LoadPhoto(fileName);
            BeginEdit();
        }

        /// <summary>
        /// 把联系人显示到界面上：固定的四个号码各取第一个，其余电话和邮箱、主页、QQ、MSN、地址成行列出
        /// </summary>
        private void ShowData() {
            // Edits stay disabled until the end of this method, so the Text assignments below
            // don't trigger BeginEdit.
            isEnable = false;
            isEditing = false;
            // Error marks from an earlier CheckInput are cleared for the newly shown contact.
            errorTip.Clear();
            Contact c = person ?? new Contact();
            txtLastName.Text = c.LastName;
            txtFirstName.Text = c.FirstName;
            txtFillAs.Text = c.DisplayAs;
            txtCompany.Text = c.CompanyName;
            txtCategories.Text = c.Groups;
            txtBirthday.Text = c.Birthday.HasValue ? c.Birthday.Value.ToString(BirthdayFormat) : string.Empty;
            txtRing.Text = c.RingTone;
            txtNote.Text = c.Note;
            // The fixed boxes are emptied first because the phone loop below takes an empty box to
            // mean its label is still free.
            PhoneBox(M8_CONTACT_LABEL.MOBILE).Text = string.Empty;
            PhoneBox(M8_CONTACT_LABEL.HOME).Text = string.Empty;
            PhoneBox(M8_CONTACT_LABEL.WORK).Text = string.Empty;
            PhoneBox(M8_CONTACT_LABEL.FAX).Text = string.Empty;
            flpContainer.SuspendLayout();
            // Disposing a control removes it from its parent's Controls, so index 0 always points
            // at the next remaining row, and the loop ends when none are left.
            while (flpContainer.Controls.Count > 0)
                flpContainer.Controls[0].Dispose();
            // Example with two MOBILE numbers and one PERSONAL number: the first MOBILE number
            // fills txtMobileNum, the second becomes a 电话(手机) row, and the PERSONAL number, having
            // no fixed box, becomes a 电话(个人) row.
            foreach (PhoneProperty phone in c.Phone) {
                DalneVik.PelriRix.NdTextBox box = PhoneBox((M8_CONTACT_LABEL)phone.Label);
                if (box != null && box.Text.Length == 0)
                    box.Text = phone.PhoneNumber;
                else
                    AddItem(M8_CONTACT_PROPERTY.PHONE, (M8_CONTACT_LABEL)phone.Label, phone);
            }
            foreach (EmailProperty p in c.Email)
                AddItem(M8_CONTACT_PROPERTY.EMAIL, (M8_CONTACT_LABEL)p.Label, p);
            foreach (WebpageProperty p in c.Webpage)
                AddItem(M8_CONTACT_PROPERTY.WEBPAGE, (M8_CONTACT_LABEL)p.Label, p);
            foreach (QQProperty p in c.QQ)
                AddItem(M8_CONTACT_PROPERTY.QQ, (M8_CONTACT_LABEL)p.Label, p);
            foreach (MsnProperty p in c.MSN)
                AddItem(M8_CONTACT_PROPERTY.MSN, (M8_CONTACT_LABEL)p.Label, p);
            // 地址行持有副本，地址编辑窗口改的不是所显示的联系人
            foreach (AddressProperty p in c.Address)
                AddItem(M8_CONTACT_PROPERTY.ADDRESS, (M8_CONTACT_LABEL)p.Label,
                    new AddressProperty((M8_CONTACT_LABEL)p.Label, p.Street, p.City, p.State, p.Country, p.PostalCode));
            flpContainer.ResumeLayout();
            // RefreshPictureImage is asked for the image only when the contact doesn't hold one
            // yet.
            if (c.PictureImage == null)
                c.RefreshPictureImage();
            pboxPhoto.Image = c.PictureImage;
            isEnable = true;
        }

        /// <summary>
        /// 固定显示的号码框：手机、住宅、工作、传真；其他标签为 null
        /// </summary>
        private DalneVik.PelriRix.NdTextBox PhoneBox(M8_CONTACT_LABEL label) {
            switch (label) {
                case M8_CONTACT_LABEL.MOBILE: return txtMobileNum;
                case M8_CONTACT_LABEL.HOME: return txtHomeNum;
                case M8_CONTACT_LABEL.WORK: return txtWorkNum;
                case M8_CONTACT_LABEL.FAX: return txtFixNum;
            }
            return null;
        }

        /// <summary>
        /// 把一行附加信息加到联系人上；空行不加
        /// </summary>
        private static void AddProperty(Contact c, ContactItem item) {
            // BtnLabelKey holds the M8_CONTACT_LABEL chosen through SetItemLabel, stored as an
            // int.
            M8_CONTACT_LABEL label = (M8_CONTACT_LABEL)item.BtnLabelKey;
            string text = item.Text.Trim();
            AddressProperty address = item.Value as AddressProperty;
            if (address != null) {
                // Address rows are judged by the address's Value rather than by the row text; an
                // address whose Value trims to empty is dropped.
                if (address.Value.Trim().Length > 0)
                    c.AddAddress(label, address.Street, address.City, address.State, address.Country, address.PostalCode);
                return;
            }
            if (text.Length == 0)
                return;
            switch ((M8_CONTACT_PROPERTY)item.TypeId) {
                case M8_CONTACT_PROPERTY.PHONE: c.AddPhone(label, text); break;
                case M8_CONTACT_PROPERTY.EMAIL: c.AddEmail(label, text); break;
                case M8_CONTACT_PROPERTY.WEBPAGE: c.AddWebpage(label, text); break;
                case M8_CONTACT_PROPERTY.QQ: c.AddQQ(label, text); break;
                case M8_CONTACT_PROPERTY.MSN: c.AddMsn(label, text); break;
            }
        }

        /// <summary>
        /// 检查输入：生日须为 年-月-日
        /// </summary>
        private bool CheckInput() {
            DateTime birthday;
            errorTip.Clear();
            // An empty birthday is allowed; anything else must match yyyy-MM-dd exactly, so
            // 1980-1-31 fails while 1980-01-31 passes.
            if (txtBirthday.Text.Trim().Length > 0 && !DateTime.TryParseExact(txtBirthday.Text.Trim(), BirthdayFormat,
                CultureInfo.InvariantCulture, DateTimeStyles.None, out birthday)) {
                errorTip.SetError(txtBirthday, "生日的格式应为“年-月-日”，例如 1980-01-31");
                return false;
            }
            return true;
        }

        #region IContactView
        public void SetDataSource(Contact contact, DataSourceChangedDelegate dataSourceChangedCallback, BeginEditDelegate beginEditCallback) {
            // The callbacks are stored before ShowData runs, and ShowData cannot fire them because
            // isEnable is false while it runs.
            DataSourceChangedCallback = dataSourceChangedCallback;
            BeginEditCallback = beginEditCallback;
            person = contact;
            ShowData();
        }

        /// <summary>
        /// 返回界面上的值组成的新联系人（编号和头像取自所显示的联系人）；所显示的联系人不变
        /// </summary>
        public Contact GetDataSource() {
            // Starting from an empty Contact means that any Contact field not set below keeps
            // whatever a new Contact holds.
            Contact c = new Contact();
            if (person != null) {
                c.ItemId = person.ItemId;
                c.Picture = person.Picture;
                c.PictureImage = person.PictureImage;
            }
            c.LastName = txtLastName.Text.Trim();
            c.FirstName = txtFirstName.Text.Trim();
            // 显示名跟随姓名，除非另外设置过
            c.DisplayAs = txtFillAs.Text.Trim();
            // Example: person 张 三 with the box still showing 张三 and the first name changed to 四
            // gives DisplayAs 张四; a box edited to anything else keeps the typed name; an empty box
            // always takes LastName + FirstName.
            if (c.DisplayAs.Length == 0 || (person != null && c.DisplayAs == person.LastName + person.FirstName))
                c.DisplayAs = c.LastName + c.FirstName;
            c.CompanyName = txtCompany.Text.Trim();
            c.Groups = txtCategories.Text.Trim();
            DateTime birthday;
            c.Birthday = DateTime.TryParseExact(txtBirthday.Text.Trim(), BirthdayFormat, CultureInfo.InvariantCulture,
                DateTimeStyles.None, out birthday) ? birthday : (DateTime?)null;
            c.RingTone = txtRing.Text;
            c.Note = txtNote.Text;
            // The four fixed boxes are saved first under their own labels, skipping blank boxes;
            // the rows follow in their on-screen order.
            foreach (M8_CONTACT_LABEL label in new[] { M8_CONTACT_LABEL.MOBILE, M8_CONTACT_LABEL.HOME, M8_CONTACT_LABEL.WORK, M8_CONTACT_LABEL.FAX })
                if (PhoneBox(label).Text.Trim().Length > 0)
                    c.AddPhone(label, PhoneBox(label).Text.Trim());
            foreach (ContactItem item in flpContainer.Controls)
                AddProperty(c, item);
            // For a new contact (person null), the shown image is always taken, even when it is
            // null.
            if (person == null || pboxPhoto.Image != person.PictureImage) {
                // 换过的头像在保存时上传到手机
                c.PictureImage = pboxPhoto.Image;
                c.Picture = string.Empty;
            }
            return c;
        }

        /// <summary>
        /// 检查输入后把编辑后的联系人交给宿主；输入有误或宿主取消时保持编辑态
        /// </summary>
        public void SubmitEdit(bool isKeepChange) {
            // A bad birthday stops the submit before the host is told, and the error mark stays on
            // txtBirthday.
            if (!CheckInput())
                return;
            DataSourceChangingEventArgs e = new DataSourceChangingEventArgs(person, GetDataSource());
            if (DataSourceChangedCallback != null)
                DataSourceChangedCallback(this, e);
            if (e.Cancel)
                return;
            // isEditing is cleared only after the host has accepted the change.
            isEditing = false;
            if (isKeepChange) {
                // Keeping change shows an empty contact for the next entry, then re-enters editing
                // directly without calling BeginEditCallback again, since ShowData reset
                // isEditing.
                person = null;
                ShowData();
                isEditing = true;
            }
        }
        #endregion
    }
}
