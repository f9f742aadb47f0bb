using System;
using System.Windows.Forms;

namespace PriviZo.Dll.AddressBook {
    public partial class CategoriesForm : DalneVik.PelriRix.QuariNexForm {
        private DalneVik.Engine.NdSkinEngine ndSkinEngine1;
        private Label label1;
        private TextBox textBoxCategories;
        private Label label2;
        private ListView lvwList;
        private ColumnHeader columnHeader1;
        private DalneVik.PelriRix.NdButton btnOK;
        private DalneVik.PelriRix.NdButton btnCancel;
        private DalneVik.PelriRix.NdButton btnGroupEdit;
        private System.ComponentModel.IContainer components = null;

        public CategoriesForm() {
            InitializeComponent();
            // Defaults to Cancel, so any close other than OK reads as a cancel.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Rebuilds the list whenever the groups change.
        /// </summary>
        private void Instance_GroupChanged(object sender, EventArgs e) {
            LoadList();
        }

        public string Categories { get; set; }

        private void btnOK_Click(object sender, EventArgs e) {
            // On a modal form, setting a DialogResult other than None also closes it.
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e) {
            // Closes with the Cancel result set in the constructor.
            Close();
        }
    }
}
