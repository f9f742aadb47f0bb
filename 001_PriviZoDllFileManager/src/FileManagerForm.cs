using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using M8Device;
using M8Common;
using DalneVik.Engine;
using System.IO;
using System.Threading;
using DalneVik.PelriRix;
using PriviZo.Dll.FileManager.Properties;

namespace PriviZo.Dll.FileManager
{
	/// <summary>
	/// Summary description for FileManagerForm.
	/// </summary>
    public partial class FileManagerForm : QuariNexForm
	{
        private enum DeviceState
        {
            Normal,
            Disconnect,
            Excute
        }

        #region Variable

        #region Form controls
        private NdSkinEngine ndSkinEngine;
        private NdButton btnExit;
        private NdPanel pnlMenuBar;
        private TreeView tvwFileTree;
        private NdButton btnNew;
        private NdButton btnForward;
        private NdButton btnBack;
        private NdButton btnRefresh;
        private NdButton btnRemove;
        private NdButton btnView;
        private ComboBox cmbAddress;
        private NdButton btnGoto;
        private NdButton btnFavorite;
        internal System.Windows.Forms.ImageList imageSmall;
        internal System.Windows.Forms.ImageList smallImageList;
        internal System.Windows.Forms.ImageList largeImageList;
        internal ImageList treeImageList;
        internal System.Windows.Forms.ImageList imageFolders;
        private NdButton btnUp;
        private System.Windows.Forms.ToolTip toolTip;
        private NdButton btnBackList;
        private NdButton btnForwardList;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel pnlRight;
        private Label lblInfo;
        private NdButton btnSearch;
        private FileListView lvwFileList;
        private Panel pnl_FileInfo;
        private RichTextBox rtBoxExt;
        private RichTextBox rtBoxFileName;
        private PictureBox picBox;
        private FlowLayoutPanel flowLayoutPanel;
        private RichTextBox rtBoxSize;
        private RichTextBox rtBoxCreateTime;
        private RichTextBox rtBoxWriteTime;
        private RichTextBox rtBoxAccessTime;
        private System.Windows.Forms.Timer TimerCheck;
        private NdPanel pnl_Info;
        #endregion

        #region Variable

        /// <summary>
        /// Starts as Disconnect so nothing runs against the device until a connection is seen.
        /// </summary>
        private DeviceState mDeviceState = DeviceState.Disconnect;

        // Component designer variable
        private System.ComponentModel.IContainer components = null;

        //Favorite dll file
        private string mLocalFavoriteDllFilePath = Path.Combine(M8Computer.ComputerFolder.Temp, "FileFavorite.dll");
        /// <summary>
        /// Empty until a device path is known.
        /// </summary>
        private string mRemoteFavoriteDllFilePath = String.Empty;

        private FileTransfer mFileTransfer = null;

        System.Windows.Forms.Timer mTimer = new System.Windows.Forms.Timer();

        /// <summary>
        /// These hold the picture box's layout so it can be restored after its size is changed.
        /// </summary>
        Point mPicBoxLocation = new Point();
        Size mPicBoxSize = new Size();
        AnchorStyles mPicBoxAnchor = AnchorStyles.None;

        Hashtable mHashtable = new Hashtable();

        /// <summary>
        /// Local temp folder for images copied from the device for preview.
        /// </summary>
        private string mLocalImageFolder = Path.Combine(M8Computer.ComputerFolder.Temp, "FileManager");
        private string mRemoteImagePath = String.Empty;

        private bool mBlnClear = false;
        private bool mBlnSmall = false;
        private bool mBlnIsImage = false;

        /// <summary>
        /// Starts true so the first load is treated as the initial load.
        /// </summary>
        private bool mBlnIsLoad = true;

        private HistoryManage mHistoryManage = null;

        private FileHelper mFileHelper;
        private DeviceFolder mDeviceFolder;

        #endregion

        #region ContextMenu

        private System.Windows.Forms.ContextMenuStrip mNewContextMenuStrip;
        private System.Windows.Forms.ContextMenuStrip mLstContextMenuStrip;
        private System.Windows.Forms.ContextMenuStrip mFavoriteContextMenuStrip;
        private System.Windows.Forms.ContextMenuStrip mViewContextMenuStrip;
        private System.Windows.Forms.ContextMenuStrip mBackContextMenuStrip;
        private System.Windows.Forms.ContextMenuStrip mForwardContextMenuStrip;

        #endregion

        #endregion

        #region Constructors and Destructor

        public FileManagerForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
        }

        #endregion

        #region Methods


        #region UI Events

        private void cmbAddressbook_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reloads the file list whenever a different address is picked, passing true as the Go
            // button does.
            LoadFileList(true);
        }

        private void btnGoto_Click(object sender, EventArgs e)
        {
            // Passes the same flag as choosing an address, so both ways of navigating act the
            // same.
            LoadFileList( true);
        }

        private void btnExit_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        #endregion

        #endregion
    }
}
