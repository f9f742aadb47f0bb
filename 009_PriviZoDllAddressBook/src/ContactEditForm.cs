/*
 * A simpler contact view implementing IContactView. It shows names, company, the first MOBILE,
 * HOME, WORK and FAX numbers, the note and the photo, and builds an edited contact on request.
 * GetDataSource starts from a new Contact covered with the shown one and applies only the fields
 * this form shows. The static helpers in the shared region (photo filter, phone lookup and
 * replace, photo load and crop) are also used by ContactDetailEditForm and SelectForm.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using M8Device;
using M8Device.PocketOutlook;

namespace PriviZo.Dll.AddressBook {
    public partial class ContactEditForm : Form, IContactView {
        public DataSourceChangedDelegate DataSourceChangedCallback;
        public BeginEditDelegate BeginEditCallback;
        public SendSMSDelegate SendSmsCallback;

        private PictureBox pboxPhoto;
        private DalneVik.Engine.NdSkinEngine ndSkinEngine1;
        private DalneVik.PelriRix.NdButton btnAddImage;
        private DalneVik.PelriRix.NdButton btnEdit;
        private DalneVik.PelriRix.NdButton btnRemove;
        private TextBox txtNote;
        private Label labelFaxNumberTitle;
        private Label labelContactBodyTitle;
        private Label labelBusinessTelephoneNumberTitle;
        private Label labelCompanyTitle;
        private Label lblLastName;
        private Label labelMobileTelephoneNumberTitle;
        private Label labelHomeTelephoneNumberTitle;
        private DalneVik.PelriRix.NdTextBox txtCompany;
        private DalneVik.PelriRix.NdTextBox txtMobileNum;
        private DalneVik.PelriRix.NdTextBox txtHomeNum;
        private DalneVik.PelriRix.NdTextBox txtWorkNum;
        private DalneVik.PelriRix.NdTextBox txtFixNum;
        private DalneVik.PelriRix.NdTextBox txtLastName;
        private DalneVik.PelriRix.NdButton btnSendWork;
        private DalneVik.PelriRix.NdButton btnSendHome;
        private DalneVik.PelriRix.NdButton btnSendMobile;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel2;
        private Panel panel3;
        private Panel panel4;
        private Panel panel5;
        private Panel panel1;
        private DalneVik.PelriRix.NdTextBox txtFirstName;
        private Label lblFirstName;
        private DalneVik.PelriRix.NdButton btnAddImageSmall;

        public bool IsEditing {
            get { return isEditing; }
        }

        /// <summary>
        /// The shown contact; null gives an empty form and a result built from a blank Contact.
        /// </summary>
        private Contact person = null;
        /// <summary>
        /// isEnable is false while ShowData fills the controls, and isEditing marks the session
        /// between the first change and a successful submit.
        /// </summary>
        private bool isEditing = false;
        private bool isAdding = false;
        private bool isEnable = false;
        private FileHelper fileHelper = new FileHelper();
        private string m_tmpFolder = Path.GetTempPath().TrimEnd('\\') + "\\";
        private string m_picturePath = "\\Documents and Settings\\Contact Photo\\";
        private System.ComponentModel.IContainer components = null;

        public ContactEditForm() {
            InitializeComponent();
        }

        /// <summary>
        /// 编辑头像：裁成居中的正方形；没有头像时先选择一张
        /// </summary>
        private void EditImage() {
            // Without a photo there is nothing to crop, so this picks one instead.
            if (pboxPhoto.Image == null) {
                AddImage();
                return;
            }
            pboxPhoto.Image = CropPhoto(pboxPhoto.Image);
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
            // Fires BeginEditCallback only on the first change of a session; changes made while
            // ShowData runs are ignored.
            if (isEnable && !isEditing) {
                isEditing = true;
                if (BeginEditCallback != null)
                    BeginEditCallback(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 从电脑选择头像图片
        /// </summary>
        private void AddImage() {
            using (OpenFileDialog dlg = new OpenFileDialog()) {
                dlg.Filter = PhotoFilter;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    AddImage(dlg.FileName);
            }
        }

        private void AddImage(string fileName) {
            pboxPhoto.Image = LoadPhoto(fileName);
            BeginEdit();
        }

        /// <summary>
        /// 把联系人显示到界面上
        /// </summary>
        private void ShowData() {
            // Disabling edits first keeps the Text assignments below from reaching BeginEdit.
            isEnable = false;
            isEditing = false;
            Contact c = person ?? new Contact();
            txtLastName.Text = c.LastName;
            txtFirstName.Text = c.FirstName;
            txtCompany.Text = c.CompanyName;
            // Only the first number per label is shown, and on save SetPhone replaces only that
            // one.
            txtMobileNum.Text = PhoneNumber(c, M8_CONTACT_LABEL.MOBILE);
            txtHomeNum.Text = PhoneNumber(c, M8_CONTACT_LABEL.HOME);
            txtWorkNum.Text = PhoneNumber(c, M8_CONTACT_LABEL.WORK);
            txtFixNum.Text = PhoneNumber(c, M8_CONTACT_LABEL.FAX);
            txtNote.Text = c.Note;
            if (c.PictureImage == null)
                c.RefreshPictureImage();
            pboxPhoto.Image = c.PictureImage;
            isEnable = true;
        }

        #region IContactView
        public void SetDataSource(Contact contact, DataSourceChangedDelegate dataSourceChangedCallback, BeginEditDelegate beginEditCallback) {
            DataSourceChangedCallback = dataSourceChangedCallback;
            BeginEditCallback = beginEditCallback;
            person = contact;
            ShowData();
        }

        /// <summary>
        /// 返回所显示联系人的副本，写入了界面上的值；所显示的联系人不变
        /// </summary>
        public Contact GetDataSource() {
            Contact c = new Contact();
            if (person != null)
                c.Cover(person);
            // oldName is the name before the boxes are applied, and DisplayAs follows the new name
            // only while it still equals it: for 张三, editing the first name to 四 gives 张四, while a
            // custom display name stays.
            string oldName = c.LastName + c.FirstName;
            c.LastName = txtLastName.Text.Trim();
            c.FirstName = txtFirstName.Text.Trim();
            // 显示名跟随姓名，除非另外设置过
            if (c.DisplayAs == oldName)
                c.DisplayAs = c.LastName + c.FirstName;
            c.CompanyName = txtCompany.Text.Trim();
            c.Note = txtNote.Text;
            // SetPhone leaves a number untouched when the trimmed box equals it, deletes it when
            // the box is blank, and otherwise replaces it.
            SetPhone(c, M8_CONTACT_LABEL.MOBILE, txtMobileNum.Text);
            SetPhone(c, M8_CONTACT_LABEL.HOME, txtHomeNum.Text);
            SetPhone(c, M8_CONTACT_LABEL.WORK, txtWorkNum.Text);
            SetPhone(c, M8_CONTACT_LABEL.FAX, txtFixNum.Text);
            // Compared by reference: only a photo added, cropped or removed on this form differs
            // from person.PictureImage; a new contact always takes the shown image.
            if (person == null || pboxPhoto.Image != person.PictureImage) {
                // 换过的头像在保存时上传到手机
                c.PictureImage = pboxPhoto.Image;
                c.Picture = string.Empty;
            }
            return c;
        }

        /// <summary>
        /// 把编辑后的联系人交给宿主；宿主取消时保持编辑态
        /// </summary>
        public void SubmitEdit(bool isKeepChange) {
            // No input check runs here; the host's callback may set Cancel to keep the form in
            // editing.
            DataSourceChangingEventArgs e = new DataSourceChangingEventArgs(person, GetDataSource());
            if (DataSourceChangedCallback != null)
                DataSourceChangedCallback(this, e);
            if (e.Cancel)
                return;
            isEditing = false;
            if (isKeepChange) {
                // Keeping change clears the form for a new contact and stays in editing without
                // firing BeginEditCallback again.
                person = null;
                ShowData();
                isEditing = true;
            }
        }
        #endregion

        #region 联系人视图共用
        /// <summary>
        /// Filter string for OpenFileDialog, also used by ContactDetailEditForm.
        /// </summary>
        internal const string PhotoFilter = "图片文件(*.jpg;*.jpeg;*.png;*.bmp;*.gif)|*.jpg;*.jpeg;*.png;*.bmp;*.gif";

        /// <summary>
        /// 头像的最长边
        /// </summary>
        private const int PhotoSize = 240;

        /// <summary>
        /// 联系人第一个带此标签的电话号码，没有时为空串
        /// </summary>
        internal static string PhoneNumber(Contact c, M8_CONTACT_LABEL label) {
            // Matches on the int label value and returns the first hit in list order.
            foreach (PhoneProperty p in c.Phone)
                if (p.Label == (int)label)
                    return p.PhoneNumber;
            return string.Empty;
        }

        /// <summary>
        /// 替换联系人第一个带此标签的电话号码；号码为空时删除它
        /// </summary>
        internal static void SetPhone(Contact c, M8_CONTACT_LABEL label, string number) {
            number = number.Trim();
            // PhoneNumber returns empty when no number has this label, so a blank box for a
            // missing label returns here with nothing changed.
            if (PhoneNumber(c, label) == number)
                return;
            foreach (PhoneProperty p in c.Phone)
                if (p.Label == (int)label) {
                    // Only the first number with this label is deleted, matching what PhoneNumber
                    // showed.
                    c.DeletePhone(p);
                    break;
                }
            if (number.Length > 0)
                c.AddPhone(label, number);
        }

        /// <summary>
        /// 读入图片文件，缩小到最长边不超过 PhotoSize
        /// </summary>
        internal static Image LoadPhoto(string fileName) {
            using (Image image = Image.FromFile(fileName)) {
                // Example: a 480×320 image gives scale min(1, 240/480) = 0.5 and a 240×160 result;
                // a 200×100 image keeps scale 1 and its size.
                float scale = Math.Min(1f, (float)PhotoSize / Math.Max(image.Width, image.Height));
                // Max(1, …) keeps a very thin image from getting a zero side (2400×5 at scale 0.1
                // would give height 0); the new Bitmap is built before the using block disposes
                // the image read from the file.
                return new Bitmap(image, Math.Max(1, (int)(image.Width * scale)), Math.Max(1, (int)(image.Height * scale)));
            }
        }

        /// <summary>
        /// 取图片居中的正方形部分
        /// </summary>
        internal static Image CropPhoto(Image image) {
            // Example: a 300×200 image gives side 200 and a source rectangle at x = (300 − 200) /
            // 2 = 50, y = 0, keeping the middle 200×200.
            int side = Math.Min(image.Width, image.Height);
            Bitmap result = new Bitmap(side, side);
            using (Graphics g = Graphics.FromImage(result))
                g.DrawImage(image, new Rectangle(0, 0, side, side),
                    new Rectangle((image.Width - side) / 2, (image.Height - side) / 2, side, side), GraphicsUnit.Pixel);
            return result;
        }
        #endregion
    }
}
