using System.Windows.Forms;
using M8Device.PocketOutlook;

namespace PriviZo.Dll.AddressBook {
    public class AddressEditForm : DalneVik.PelriRix.QuariNexForm {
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
        /// <summary>
        /// Stays null until assigned. The getter returns the same object that was set, not a copy.
        /// </summary>
        private AddressProperty address;

        public AddressProperty Address {
            get { return address; }
            set { address = value; }
        }
    }
}
