/*
 * Lets the user organise the favourites: the list is loaded from the phone's copy of the file, if
 * there is one, and can then get new entries, separators, edits, deletions and moves. Each row's
 * Tag holds its (name, path) pair, and OK saves those pairs in row order. blnIsEdit records
 * whether anything changed, so OK writes the local file and copies it to the phone only then;
 * Cancel or closing saves nothing.
 */
using System;
using System.Collections.Generic;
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
        /// <summary>
        /// Set by every change to the rows; cleared after the initial load.
        /// </summary>
        private bool blnIsEdit = false;
        public EditFavorForm()
        {
            InitializeComponent();
        }
        public EditFavorForm(string localFavoritePath, string rmoteFavoritePath)
            :this()
        {
            mLocalFavoritePath = localFavoritePath;
            mRemoteFavoritePath = rmoteFavoritePath;
            // Anything but OK counts as Cancel.
            this.DialogResult = DialogResult.Cancel;
            // The list is filled in the constructor, so the file is read before the form shows.
            LoadFavoriteList();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Fetches the favourites file from the phone, if it is there, and lists its entries.
        /// </summary>
        private void LoadFavoriteList()
        {
            // The phone's copy replaces the local file when it exists.
            if (FileDevice.Exists(mRemoteFavoritePath))
                fileHelper.CopyFromDevice(mRemoteFavoritePath, mLocalFavoritePath);
            lvwList.Items.Clear();
            foreach (KeyValuePair<string, string> pair in FavoriteList.Read(mLocalFavoritePath))
                AddItem(pair.Key, pair.Value, lvwList.Items.Count).Selected = false;
            lvwList_SelectedIndexChanged(this, EventArgs.Empty);
            // AddItem marks each loaded row as an edit; clearing the flag here means OK without
            // changes writes nothing.
            blnIsEdit = false;
        }

        private ListViewItem AddItem(string name, string path, int index)
        {
            // A separator shows as a dashed row with an empty path, which also keeps Edit disabled
            // for it.
            ListViewItem lvi = name == FavoriteList.Separator
                ? new ListViewItem(new string[] { "--------------------", string.Empty })
                : new ListViewItem(new string[] { name, path });
            // The Tag keeps the real name, so a separator is saved under FavoriteList.Separator,
            // not as the dashes.
            lvi.Tag = new KeyValuePair<string, string>(name, path);
            lvwList.SelectedItems.Clear();
            // The new row becomes the only selected one.
            lvwList.Items.Insert(index, lvi).Selected = true;
            blnIsEdit = true;
            return lvi;
        }

        private int SelectedIndex
        {
            // -1 unless exactly one row is selected.
            get { return lvwList.SelectedIndices.Count == 1 ? lvwList.SelectedIndices[0] : -1; }
        }

        /// <summary>
        /// A new entry goes after the selected one, or last.
        /// </summary>
        private int InsertIndex
        {
            // Example: with 3 rows and row 1 selected, a new entry goes at 2; with nothing
            // selected, at 3.
            get { return SelectedIndex < 0 ? lvwList.Items.Count : SelectedIndex + 1; }
        }

        private void lvwList_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = SelectedIndex;
            // Edit needs a row with a path, which separators lack; Up is off for the first row and
            // Down for the last.
            btnEdit.Enabled = index >= 0 && lvwList.Items[index].SubItems[1].Text.Length > 0;
            btnDelete.Enabled = index >= 0;
            btnUp.Enabled = index > 0;
            btnDown.Enabled = index >= 0 && index < lvwList.Items.Count - 1;
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            using (AddFavorForm form = new AddFavorForm(string.Empty, string.Empty))
                if (form.ShowDialog(this) == DialogResult.OK)
                    AddItem(form.FavorName, form.FavorPath, InsertIndex);
        }

        private void btnSeparator_Click(object sender, EventArgs e)
        {
            AddItem(FavoriteList.Separator, string.Empty, InsertIndex);
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            int index = SelectedIndex;
            if (index < 0 || !btnEdit.Enabled)
                return;
            KeyValuePair<string, string> pair = (KeyValuePair<string, string>)lvwList.Items[index].Tag;
            using (AddFavorForm form = new AddFavorForm(pair.Key, pair.Value))
            {
                if (form.ShowDialog(this) != DialogResult.OK)
                    return;
                // The row is replaced in place: removed, and the edited one inserted at the same
                // index.
                lvwList.Items.RemoveAt(index);
                AddItem(form.FavorName, form.FavorPath, index);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            int index = SelectedIndex;
            if (index < 0)
                return;
            lvwList.Items.RemoveAt(index);
            // The row now at the same index is selected, or the last one when the last was
            // deleted: deleting row 2 of 3 selects row 1.
            if (lvwList.Items.Count > 0)
                lvwList.Items[Math.Min(index, lvwList.Items.Count - 1)].Selected = true;
            blnIsEdit = true;
            lvwList_SelectedIndexChanged(sender, e);
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            MoveSelected(-1);
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            MoveSelected(1);
        }

        private void MoveSelected(int offset)
        {
            int index = SelectedIndex;
            // A move past either end does nothing: Up on row 0 or Down on the last row returns
            // here.
            if (index < 0 || index + offset < 0 || index + offset >= lvwList.Items.Count)
                return;
            ListViewItem lvi = lvwList.Items[index];
            lvwList.Items.RemoveAt(index);
            lvwList.Items.Insert(index + offset, lvi).Selected = true;
            blnIsEdit = true;
            lvwList_SelectedIndexChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Saves the list to the local file and copies it to the phone.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // An unchanged list is neither written nor sent to the phone.
            if (blnIsEdit)
            {
                List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
                foreach (ListViewItem lvi in lvwList.Items)
                    list.Add((KeyValuePair<string, string>)lvi.Tag);
                FavoriteList.Write(mLocalFavoritePath, list);
                fileHelper.CopyToDevice(mLocalFavoritePath, mRemoteFavoritePath);
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
	}
}
