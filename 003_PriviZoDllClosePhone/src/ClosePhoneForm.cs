/*
 * Shows a form where the user picks power-off or reboot and then carries out that choice on
 * confirm. The field type holds the pick, and the load and button handlers set it and then call
 * ShowChoice to redraw the panel borders and the confirm label. The confirm handler reads the same
 * field to choose the PowerDevice call. Loading the form resets the pick through InitControls.
 */
using System;
using System.Windows.Forms;
using DalneVik.PelriRix;
using DalneVik.Engine;
using DalneVik;
using M8Device;
using M8Device.SysConfig;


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
        /// -1 means nothing picked, 0 means power-off and 1 means reboot.
        /// </summary>
        int type = -1;

        public ClosePhoneForm()
        {
            InitializeComponent();
        }
        private void ClosePhoneForm_Load(object sender, EventArgs e)
        {
            InitControls();
        }

        protected override void InitControls()
        {
            this.type = -1;
            this.ShowChoice();
        }

        private void btn_shutdown_Click(object sender, EventArgs e)
        {
            this.type = 0;
            this.ShowChoice();
        }

        private void btn_reboot_Click(object sender, EventArgs e)
        {
            this.type = 1;
            this.ShowChoice();
        }

        private void btn_Confirm_Click(object sender, EventArgs e)
        {
            // With nothing picked, a modal notice is shown and the form stays open, so no power
            // call is made.
            if (this.type == -1)
            {
                new NdMessageBox("请先选择关机或重启。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information,
                    MessageBoxDefaultButton.Button1).ShowDialog(this);
                return;
            }
            PowerDevice power = new PowerDevice();
            // Past the guard only 0 and 1 are ever set, so the else branch means reboot.
            if (this.type == 0)
            {
                power.PowerOFF();
            }
            else
            {
                power.Reboot();
            }
            // The form closes only after the power call returns.
            this.Close();
        }

        /// <summary>
        /// Marks the picked panel and says what the confirm button will do.
        /// </summary>
        private void ShowChoice()
        {
            this.pnl_Func1.BorderStyle = this.type == 0 ? BorderStyle.FixedSingle : BorderStyle.None;
            this.pnl_Func2.BorderStyle = this.type == 1 ? BorderStyle.FixedSingle : BorderStyle.None;
            // Values 0 and 1 each get their own question, and any other value gets a prompt to
            // choose.
            this.lblConfirm.Text = this.type == 0 ? "确定要关闭手机吗？" : this.type == 1 ? "确定要重新启动手机吗？" : "请选择关机或重启。";
        }
    }
}
