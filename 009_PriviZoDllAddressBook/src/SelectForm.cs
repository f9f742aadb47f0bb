using System;
using System.Collections.Generic;
using System.Windows.Forms;
using M8Device.PocketOutlook;

namespace PriviZo.Dll.AddressBook {
    public partial class SelectForm : DalneVik.PelriRix.QuariNexForm {
        private DalneVik.Engine.NdSkinEngine ndSkinEngine1;
        private DalneVik.PelriRix.NdRadioButton rbtnAll;
        private DalneVik.PelriRix.NdRadioButton rbtnSelected;
        private DalneVik.PelriRix.NdRadioButton rbtnReselect;
        private Label lblTitle;
        private ListView lvwListAll;
        private ColumnHeader clnh1;
        private ColumnHeader clnh2;
        private ColumnHeader clnh3;
        private ColumnHeader clnh4;
        private DalneVik.PelriRix.NdButton btnOk;
        private DalneVik.PelriRix.NdButton btnCancel;
        private ListView lvwListSelected;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ListView lvwListReselected;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private ColumnHeader columnHeader7;
        private ColumnHeader columnHeader8;

        public string Title { get; set; }

        /// <summary>
        /// Write-only. m_lstSelected is still null while InitLvwList runs in the constructor,
        /// because callers can only set it afterwards.
        /// </summary>
        public List<Contact> SelectedList {
            set { m_lstSelected = value; }
        }

        /// <summary>
        /// Holds the caller's dictionary by reference, so changes through either side are seen by
        /// both.
        /// </summary>
        private Dictionary<Contact, bool> m_original = null;
        private List<Contact> m_lstSelected = null;
        private System.ComponentModel.IContainer components = null;

        public SelectForm(Dictionary<Contact, bool> lstContact) {
            InitializeComponent();
            m_original = lstContact;
            // Runs after m_original is assigned, so the lists are built from the dictionary passed
            // in.
            InitLvwList();
        }

        private void btnCancel_Click(object sender, EventArgs e) {
            // On a modal form, this assignment also closes the window.
            DialogResult = DialogResult.Cancel;
        }
    }
}
