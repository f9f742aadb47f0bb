using System;
using System.ComponentModel;
using System.Windows.Forms;
using M8Device;
using DalneVik.PelriRix;
using DalneVik.Engine;

namespace PriviZo.Dll.FileManager
{
	/// <summary>
	/// Summary description for editFavorForm.
	/// </summary>
	public partial class EditFavorForm : QuariNexForm
	{
		private DalneVik.Engine.NdSkinEngine ndSkinEngine1;
        private NdButton btnNew;
        private NdButton btnSeparator;
        private NdButton btnEdit;
        private NdButton btnDelete;
        private NdButton btnUp;
        private NdButton btnDown;
        private NdButton btnOk;
        private NdButton btnCancel;
        private System.Windows.Forms.ListView lvwList;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        internal System.Windows.Forms.ImageList imgArrow;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        FileHelper fileHelper = new FileHelper();
        private string mLocalFavoritePath = String.Empty;
        private string mRemoteFavoritePath = String.Empty;
        private bool blnIsEdit = false;
        public EditFavorForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Takes the local and remote favourite file paths, which must be set before the list is
        /// loaded.
        /// </summary>
        public EditFavorForm(string localFavoritePath, string rmoteFavoritePath)
            :this()
        {
            mLocalFavoritePath = localFavoritePath;
            mRemoteFavoritePath = rmoteFavoritePath;
            // Starts as Cancel so that closing without confirming reports Cancel and the caller
            // can ignore the edits.
            this.DialogResult = DialogResult.Cancel;
            // Runs after both paths are stored, because loading the list needs them to be set
            // first.
            LoadFavoriteList();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
	}
}
