/*
 * Dialog that collects a favourite's name and path: the two-argument constructor fills the boxes,
 * OK trims both and refuses an empty one, and on success the trimmed values land in FavorName and
 * FavorPath with DialogResult OK, which callers read after ShowDialog returns.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DalneVik.PelriRix;
using DalneVik.Engine;

namespace PriviZo.Dll.FileManager
{
	/// <summary>
	/// Summary description for AddFavorForm.
	/// </summary>
	public partial class AddFavorForm : QuariNexForm
	{
        private NdLabel lblName;
        private NdSkinEngine ndSkinEngine1;
        private NdLabel lblPath;
        private NdTextBox txtPath;
        private NdButton btnOk;
        private NdButton btnCancel;
        private NdTextBox txtName;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Hold the accepted values; they stay empty unless OK passed the check.
        /// </summary>
        public string FavorName = String.Empty;
        public string FavorPath = String.Empty;

		public AddFavorForm()
		{
			InitializeComponent();
        }
        public AddFavorForm(string strName, string strPath)
            :this()
        {
            txtName.Text = strName;
            txtPath.Text = strPath;
            // Closing any way other than a valid OK reports Cancel.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Takes the name and path unless one is empty, which is refused.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (txtName.Text.Trim().Length == 0 || txtPath.Text.Trim().Length == 0)
            {
                // The name is checked first, so with both empty only the name is reported.
                FileManagerForm.ShowMessage(this, txtName.Text.Trim().Length == 0 ? "名称不能为空。" : "路径不能为空。",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            FavorName = txtName.Text.Trim();
            FavorPath = txtPath.Text.Trim();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
		
	}
}
