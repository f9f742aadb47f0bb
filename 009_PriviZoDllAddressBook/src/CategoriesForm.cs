/*
 * Lets the user pick the contact groups for one contact. Categories holds a joined group string,
 * and each group known to ContactCollection.Instance gets a checkbox row. The text box is rebuilt
 * from the checked rows. Load subscribes to GroupChanged so that editing groups in GroupEditForm
 * rebuilds the list, and FormClosed unsubscribes; OK copies the box text back into Categories.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using M8Device.PocketOutlook;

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
            DialogResult = DialogResult.Cancel;
        }

        private void Instance_GroupChanged(object sender, EventArgs e) {
            LoadList();
        }

        public string Categories { get; set; }

        /// <summary>
        /// 正在填充列表（勾选不改变所选的分组）
        /// </summary>
        private bool isLoading = false;

        private void CategoriesForm_Load(object sender, EventArgs e) {
            textBoxCategories.Text = Categories;
            ContactCollection.Instance.GroupChanged += Instance_GroupChanged;
            LoadList();
        }

        private void CategoriesForm_FormClosed(object sender, FormClosedEventArgs e) {
            // Unsubscribing is needed because otherwise the shared Instance would keep calling
            // LoadList on this closed form.
            ContactCollection.Instance.GroupChanged -= Instance_GroupChanged;
        }

        /// <summary>
        /// 列出手机上的分组，勾选已选的分组（已不存在的分组随之去掉）
        /// </summary>
        private void LoadList() {
            // Without this flag, each Checked assignment during the fill would raise ItemChecked
            // and rewrite the box from only the rows added so far, losing selections further down
            // the list.
            isLoading = true;
            // The current box text, not Categories, is parsed, so a reload after a group edit
            // keeps the user's unsaved checks; matching below is by exact name with List.Contains.
            List<string> selected = new List<string>(ContactCollection.SplitGroups(textBoxCategories.Text));
            lvwList.BeginUpdate();
            lvwList.Items.Clear();
            foreach (GroupInfo group in ContactCollection.Instance.GetGroups())
                lvwList.Items.Add(group.GroupName).Checked = selected.Contains(group.GroupName);
            lvwList.EndUpdate();
            isLoading = false;
            // Called once after the fill so that names in the box that are no longer groups drop
            // out of the text.
            ShowChecked();
        }

        private void ShowChecked() {
            List<string> names = new List<string>();
            foreach (ListViewItem item in lvwList.CheckedItems)
                names.Add(item.Text);
            textBoxCategories.Text = ContactCollection.UniteGroups(names.ToArray());
        }

        private void lvwList_ItemChecked(object sender, ItemCheckedEventArgs e) {
            if (!isLoading)
                ShowChecked();
        }

        private void btnGroupEdit_Click(object sender, EventArgs e) {
            using (GroupEditForm form = new GroupEditForm())
                form.ShowDialog(this);
        }

        private void btnOK_Click(object sender, EventArgs e) {
            Categories = textBoxCategories.Text;
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e) {
            // Close leaves DialogResult at the Cancel set in the constructor.
            Close();
        }
    }
}
