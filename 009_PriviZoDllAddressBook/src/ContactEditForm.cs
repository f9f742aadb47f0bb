using System;
using System.IO;
using System.Windows.Forms;
using M8Device;
using M8Device.PocketOutlook;

namespace PriviZo.Dll.AddressBook {
    public partial class ContactEditForm : Form, IContactView {
        /// <summary>
        /// Public delegate fields. Assignment replaces the previous handler, and each is null until
        /// set.
        /// </summary>
        public DataSourceChangedDelegate DataSourceChangedCallback;
        public BeginEditDelegate BeginEditCallback;
        public SendSMSDelegate SendSmsCallback;

        private PictureBox pboxPhoto;
        private DalneVik.Engine.NdSkinEngine ndSkinEngine1;
        private DalneVik.PelriRix.NdButton btnAddImage;
        private DalneVik.PelriRix.NdButton btnEdit;
        private DalneVik.PelriRix.NdButton btnRemove;
        private TextBox txtNote;
        private Label labelAssistantTelephoneNumberTitle;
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

        /// <summary>
        /// Exposed read-only. Only the private isEditing changes it.
        /// </summary>
        public bool IsEditing {
            get { return isEditing; }
        }

        /// <summary>
        /// null until a contact is supplied. The three flags start false.
        /// </summary>
        private Contact person = null;
        private bool isEditing = false;
        private bool isAdding = false;
        private bool isEnable = false;
        private FileHelper fileHelper = new FileHelper();
        /// <summary>
        /// Normalises to one trailing backslash, so "C:\Temp\" stays "C:\Temp\" after trim and
        /// append.
        /// </summary>
        private string m_tmpFolder = Path.GetTempPath().TrimEnd('\\') + "\\";
        /// <summary>
        /// Rooted path with no drive letter and a trailing backslash, so a file name can be
        /// appended.
        /// </summary>
        private string m_picturePath = "\\Documents and Settings\\Contact Photo\\";
        private System.ComponentModel.IContainer components = null;

        public ContactEditForm() {
            InitializeComponent();
        }

        private void EditImage() {
        }

        /// <summary>
        /// Both add-image buttons go through AddImage.
        /// </summary>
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
    }
}
