using System;
using System.ComponentModel;
using System.Windows.Forms;
using DalneVik.PelriRix;
using DalneVik.Engine;
using System.Threading;
using M8Device;
using M8Common;

namespace PriviZo.Dll.FileManager
{
    /// <summary>
    /// Summary description for SearchForm.
    /// </summary>
    public partial class SearchForm : QuariNexForm
    {
        #region User Defined Variable

        private NdSkinEngine ndSkinEngine;
        private NdSearchBox ndtxtSearch;
        private NdButton nd_btn_Go;
		private ListView lv_iPhone;
        private NdButton btn_Location;
        private NdButton btn_exit;
        private Label lblState;
        internal ImageList imgArrow;

        /// <summary> Required designer variable. </summary>
        private System.ComponentModel.IContainer components = null;

        private int matchNum = 0;

        private FileManagerForm opener = null;

        /// <summary>
        /// Defaults to the root path when no start folder is given.
        /// </summary>
        private string StartFolder = "/";

        private Thread searchThread = null;
        #endregion

        #region Get & Set

        /// <summary>
        /// Limits how many past searches are kept in the history menu.
        /// </summary>
        private int HistoryMax = 10;

        private System.Windows.Forms.ContextMenuStrip searchHistoryMenu = new ContextMenuStrip();
        #endregion

        #region Constructors
        /// <summary>
        /// The opener and start folder are stored before InitializeComponent and InitControls, so
        /// setup code can already use them.
        /// </summary>
        public SearchForm(FileManagerForm fmf, string startFolder)
		{
            this.opener = fmf;
            this.StartFolder = startFolder;

			InitializeComponent();
            InitControls();
		}
        #endregion

        #region NdForm Listen Events - Functions

        private void InitSearchMoreMenu()
        {

        }

        private void SaveSearchHistory()
        {
     
        }

        /// <summary>
        /// Calls the overload with false.
        /// </summary>
        private void StopSearch()
        {
            StopSearch(false);
        }

        private void btn_exit_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        #endregion
    }
}
