using System;
using System.IO;
using System.Windows.Forms;
using M8Device;
using M8Device.PocketOutlook;

namespace PriviZo.Dll.AddressBook {
    public partial class ContactDetailEditForm : Form, IContactView {
        private Contact person;
        /// <summary>
        /// These are public fields, not events. Assigning one replaces any previous handler, and
        /// each stays null until set.
        /// </summary>
        public DataSourceChangedDelegate DataSourceChangedCallback;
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

        /// <summary>
        /// Read-only outside the form, and changes only through isEditing.
        /// </summary>
        public bool IsEditing {
            get { return isEditing; }
        }

        /// <summary>
        /// All three flags start false for each new form instance.
        /// </summary>
        private bool isEditing = false;
        private bool isAdding = false;
        private bool isEnable = false;
        private FileHelper fileHelper = new FileHelper();
        /// <summary>
        /// Normalises to exactly one trailing backslash. For example, "C:\Temp\" becomes "C:\Temp"
        /// and then "C:\Temp\" again, so file names can be appended directly.
        /// </summary>
        private string m_tmpFolder = Path.GetTempPath().TrimEnd('\\') + "\\";
        /// <summary>
        /// Rooted path with no drive letter, ending in a backslash so a file name can be appended.
        /// </summary>
        private string m_picturePath = "\\Documents and Settings\\Contact Photo\\";
        /// <summary>
        /// Same shape as m_picturePath: rooted, no drive, with a trailing backslash.
        /// </summary>
        private string m_ringPath = "\\Disk\\UserRing\\";
        /// <summary>
        /// Each form instance builds its own menus, so nothing is shared between open forms.
        /// </summary>
        private ContextMenuStrip AddFieldMenu = new ContextMenuStrip();
        private ContextMenuStrip LabelSelectionMenu = new ContextMenuStrip();
        private System.ComponentModel.IContainer components = null;

        public ContactDetailEditForm() {
            InitializeComponent();
            // InitControl runs after InitializeComponent, which creates the controls it works on.
            InitControl();
        }

        private void EditImage() {
        }

        /// <summary>
        /// The large and small add-image buttons share AddImage.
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
