/*
 * Edits one AddressProperty in a modal dialog. Load copies its street, city, state, postal code
 * and country into the boxes. OK trims the boxes and writes them back into that same object,
 * creating one when none was given. The caller sets Address before ShowDialog and reads it back
 * after an OK result; Cancel leaves the object untouched.
 */
using System.Windows.Forms;
using M8Device.PocketOutlook;

namespace PriviZo.Dll.AddressBook {
    public partial class AddressEditForm : DalneVik.PelriRix.QuariNexForm {
        private DalneVik.Engine.NdSkinEngine ndSkinEngine1;
        private DalneVik.PelriRix.NdButton btnOk;
        private DalneVik.PelriRix.NdButton btnClose;
        private DalneVik.PelriRix.NdTextBox txtZip;
        private DalneVik.PelriRix.NdTextBox txtStreet;
        private DalneVik.PelriRix.NdTextBox txtCity;
        private DalneVik.PelriRix.NdTextBox txtState;
        private ComboBox cbbCountry;
        private Label lblZip;
        private Label lblStreet;
        private Label lblCity;
        private Label lblState;
        private Label lblCountry;
        private System.ComponentModel.IContainer components;
        private AddressProperty address;

        public AddressProperty Address {
            get { return address; }
            set { address = value; }
        }

        public AddressEditForm() {
            InitializeComponent();
            // Starts as Cancel so that closing the dialog in any way other than OK reports Cancel
            // to the caller.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 国家列表取自 ISO 国家表，可以另外输入；各框显示所编辑的地址
        /// </summary>
        private void AddressEditForm_Load(object sender, System.EventArgs e) {
            // Rows of the ISO table are listed by their Name column, but what gets saved on OK is
            // the combo's text.
            cbbCountry.DataSource = ISOCountry.ISOTable;
            cbbCountry.DisplayMember = "Name";
            // A null Address shows empty boxes without creating an object; one is created only on
            // OK.
            AddressProperty a = address ?? new AddressProperty();
            txtStreet.Text = a.Street;
            txtCity.Text = a.City;
            txtState.Text = a.State;
            txtZip.Text = a.PostalCode;
            cbbCountry.Text = a.Country;
        }

        /// <summary>
        /// 确定：把各框写回地址（没有地址时新建一个）
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e) {
            if (address == null)
                address = new AddressProperty();
            address.Street = txtStreet.Text.Trim();
            address.City = txtCity.Text.Trim();
            address.State = txtState.Text.Trim();
            address.PostalCode = txtZip.Text.Trim();
            address.Country = cbbCountry.Text.Trim();
            // Setting DialogResult on a modal form closes it, so this both records OK and ends
            // ShowDialog.
            DialogResult = DialogResult.OK;
        }

        private void btnClose_Click(object sender, System.EventArgs e) {
            DialogResult = DialogResult.Cancel;
        }
    }
}
