/*
 * Lets the user choose which contacts an operation applies to. The dictionary passed in maps each
 * contact to whether it is selected, and SelectedList can override that. Three lists show all
 * contacts, only the selected ones, and all contacts with checkboxes; the radio buttons pick which
 * list is visible. OK writes the choice back into the same dictionary, setting true for each
 * chosen contact and false for every other.
 */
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

        public string Title {
            get { return lblTitle.Text; }
            set { lblTitle.Text = value; }
        }

        /// <summary>
        /// 选中的联系人：设置后重建列表（构造时它还是 null）
        /// </summary>
        public List<Contact> SelectedList {
            // Assigning rebuilds all three lists; from then on, selection comes from List.Contains
            // on this list instead of the dictionary's values.
            set { m_lstSelected = value; InitLvwList(); }
        }

        private Dictionary<Contact, bool> m_original = null;
        private List<Contact> m_lstSelected = null;
        private System.ComponentModel.IContainer components = null;

        public SelectForm(Dictionary<Contact, bool> lstContact) {
            InitializeComponent();
            m_original = lstContact;
            InitLvwList();
        }

        /// <summary>
        /// 三个列表：全部联系人；选中的（SelectedList，或字典中为 true 的）；全部带勾选框，勾上选中的
        /// </summary>
        private void InitLvwList() {
            // Rows are cleared first because this runs again whenever SelectedList is set.
            lvwListAll.Items.Clear();
            lvwListSelected.Items.Clear();
            lvwListReselected.Items.Clear();
            foreach (KeyValuePair<Contact, bool> pair in m_original) {
                bool selected = m_lstSelected != null ? m_lstSelected.Contains(pair.Key) : pair.Value;
                lvwListAll.Items.Add(Row(pair.Key));
                if (selected)
                    lvwListSelected.Items.Add(Row(pair.Key));
                // Each list gets its own ListViewItem, since one item can't belong to two
                // ListViews.
                lvwListReselected.Items.Add(Row(pair.Key)).Checked = selected;
            }
            // With nothing selected, the Selected option is disabled and All is shown instead.
            rbtnSelected.Enabled = lvwListSelected.Items.Count > 0;
            if (rbtnSelected.Enabled)
                rbtnSelected.Checked = true;
            else
                rbtnAll.Checked = true;
            ShowList();
        }

        private static ListViewItem Row(Contact c) {
            // Columns: display name, then the first mobile, home and work numbers, each empty when
            // missing.
            ListViewItem row = new ListViewItem(new string[] { c.DisplayAs, ContactEditForm.PhoneNumber(c, M8_CONTACT_LABEL.MOBILE),
                ContactEditForm.PhoneNumber(c, M8_CONTACT_LABEL.HOME), ContactEditForm.PhoneNumber(c, M8_CONTACT_LABEL.WORK) });
            row.Tag = c;
            return row;
        }

        /// <summary>
        /// 显示所选方式的列表
        /// </summary>
        private void ShowList() {
            lvwListAll.Visible = rbtnAll.Checked;
            lvwListSelected.Visible = rbtnSelected.Checked;
            lvwListReselected.Visible = rbtnReselect.Checked;
        }

        private void rbtn_CheckedChanged(object sender, EventArgs e) {
            ShowList();
        }

        /// <summary>
        /// 确定：把所选的方式写回字典（true 为要操作的联系人）
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e) {
            // The chosen set is read from whichever list is visible: in the checkbox list only
            // checked rows count, in the other two every row does.
            ListView list = rbtnAll.Checked ? lvwListAll : rbtnSelected.Checked ? lvwListSelected : lvwListReselected;
            List<Contact> chosen = new List<Contact>();
            foreach (ListViewItem row in list.Items)
                if (list != lvwListReselected || row.Checked)
                    chosen.Add((Contact)row.Tag);
            // A copy of the keys is enumerated because assigning through the indexer while
            // enumerating Keys can invalidate the enumerator. Choosing All sets every contact to
            // true; choosing Selected keeps exactly the previously selected ones true.
            foreach (Contact c in new List<Contact>(m_original.Keys))
                m_original[c] = chosen.Contains(c);
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e) {
            DialogResult = DialogResult.Cancel;
        }
    }
}
