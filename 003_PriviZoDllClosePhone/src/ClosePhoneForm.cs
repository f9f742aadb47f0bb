using System;
using System.Windows.Forms;
using DalneVik.PelriRix;
using DalneVik.Engine;
using DalneVik;
using ND.M8.M8Device;
using ND.M8.M8Setting;


namespace PriviZo.Dll.ClosePhone
{
    public partial class ClosePhoneForm : QuariNexForm
    {
        /// <summary>
        /// Runs PriviZo.Startup once per process, before the first instance is built or any static
        /// member is used.
        /// </summary>
        static ClosePhoneForm() { PriviZo.Startup(); }
        private NdSkinEngine ndSkinEngine1;
        private NdPanel pnl_Func1;
        private NdPanel pnl_Func2;
        private NdButton btn_shutdown;
        private NdButton btn_reboot;
        private NdButton btn_Confirm;
	    private Label lblShutdown;
	    private Label lblReboot;
	    private Label lblConfirm;

	    private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Records the picked action; starts at -1, before any pick.
        /// </summary>
        int type = -1;

        public ClosePhoneForm()
        {
            InitializeComponent();
        }
        private void ClosePhoneForm_Load(object sender, EventArgs e)
        {
            // Load fires after the constructor's InitializeComponent, so the designer controls
            // already exist here.
            InitControls();
        }
    }
}
