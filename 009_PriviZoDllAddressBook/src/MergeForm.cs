using System;
using System.ComponentModel;
using System.Windows.Forms;
using M8Device.PocketOutlook;

namespace PriviZo.Dll.AddressBook {
    public partial class MergeForm : DalneVik.PelriRix.QuariNexForm {
        private const string cm_baseInfoKey = "baseInfo";
        private const string cm_baseInfoText = "基本信息";
        private const string cm_phoneKey = "phone";
        private const string cm_phoneText = "电话";
        private const string cm_emailKey = "email";
        private const string cm_emailText = "邮件";
        /// <summary>
        /// Keys are compared as spelled, "webpag" included, so refer to the constant instead of
        /// retyping the literal.
        /// </summary>
        private const string cm_webpageKey = "webpag";
        private const string cm_webpageText = "网址";
        private const string cm_qqKey = "qq";
        private const string cm_qqText = "QQ";
        private const string cm_msnKey = "msn";
        private const string cm_msnText = "MSN";
        private const string cm_addressKey = "address";
        private const string cm_addressText = "地址";
        private const string cm_LastNameKey = "LastName";
        private const string cm_LastNameText = "姓氏";
        private const string cm_FirstNameKey = "FirstName";
        private const string cm_FirstNameText = "名字";
        private const string cm_CompanyNameKey = "CompanyName";
        private const string cm_CompanyNameText = "公司";
        private const string cm_GroupsKey = "Groups";
        private const string cm_GroupsText = "组别";
        private const string cm_BirthdayKey = "Birthday";
        private const string cm_BirthdayText = "生日";
        private const string cm_NoteKey = "Note";
        private const string cm_NoteText = "备注";

        private bool m_isSkipSame;
        private bool m_isNoBother;

        private DalneVik.Engine.NdSkinEngine ndSkinEngine1;
        private DalneVik.PelriRix.NdRadioButton rbNew;
        private DalneVik.PelriRix.NdRadioButton rbCover;
        private DalneVik.PelriRix.NdRadioButton rbSkip;
        private DalneVik.PelriRix.NdRadioButton rbEdit;
        private Label lblTop;
        private DalneVik.PelriRix.NdButton btnOk;
        private Label lblSourceDis;
        private ListView lvwSource;
        private Label lblDestinationDis;
        private DalneVik.PelriRix.NdButton btnMove;
        private Panel pnlContactInfo;
        private DalneVik.PelriRix.NdButton btnDelete;
        private DalneVik.PelriRix.NdButton btnRestore;
        private ColumnHeader property;
        private ColumnHeader value;
        private ListView lvwDestination;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ImageList ilstState;
        private ListView listView1;
        private Label label1;
        private Label lblMove;
        private DalneVik.PelriRix.NdCheckBox chkSkipSame;
        private DalneVik.PelriRix.NdCheckBox chkNoBother;

        /// <summary>
        /// The constructor does not write m_isSkipSame. Its isSkipSame argument only sets
        /// chkSkipSame.
        /// </summary>
        public bool IsSkipSame {
            get { return m_isSkipSame; }
            set { m_isSkipSame = value; }
        }

        /// <summary>
        /// The constructor does not write m_isNoBother either. Its isNoBother argument only sets
        /// chkNoBother.
        /// </summary>
        public bool IsNoBother {
            get { return m_isNoBother; }
            set { m_isNoBother = value; }
        }

        private Contact m_source = null;
        private Contact m_destination = null;
        private Contact m_oldDestination = null;
        private bool m_isEdit = false;
        /// <summary>
        /// Starts as New. The constructor only checks the matching radio button and never assigns
        /// this field.
        /// </summary>
        public ConflictHandleType ConflictHandle = ConflictHandleType.New;
        private bool lastChecked = false;
        private System.ComponentModel.IContainer components = null;

        public MergeForm(Contact source, Contact destination, ConflictHandleType conflictHandle, bool isSkipSame, bool isNoBother) {
            InitializeComponent();
            m_source = source;
            m_oldDestination = destination;
            // The form works on a new Contact filled by Cover, while the caller's instance is held
            // apart in m_oldDestination.
            m_destination = new Contact();
            m_destination.Cover(destination);

            // There is no default branch. A value outside these four leaves the radio buttons as
            // the designer set them.
            switch (conflictHandle) {
                case ConflictHandleType.New:
                    rbNew.Checked = true;
                    break;
                case ConflictHandleType.Cover:
                    rbCover.Checked = true;
                    break;
                case ConflictHandleType.Skip:
                    rbSkip.Checked = true;
                    break;
                case ConflictHandleType.Edit:
                    rbEdit.Checked = true;
                    break;
            }

            chkSkipSame.Checked = isSkipSame;
            chkNoBother.Checked = isNoBother;
            // Read after chkNoBother is assigned, so it records the state passed in rather than
            // the designer default.
            lastChecked = chkNoBother.Checked;

            // Runs only after m_source and m_destination are assigned. CheckState follows InitLvw.
            InitLvw(m_source, m_destination);
            CheckState();
        }

        /// <summary>
        /// Shorthand for Edit mode with both skip-same and no-bother off.
        /// </summary>
        public MergeForm(Contact source, Contact destination)
            : this(source, destination, ConflictHandleType.Edit, false, false) {
        }

        /// <summary>
        /// Only closes. DialogResult is not set here.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e) {
            Close();
        }
    }
}
