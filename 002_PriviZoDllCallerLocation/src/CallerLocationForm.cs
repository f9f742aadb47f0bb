using System;
using System.Windows.Forms;

namespace PriviZo.Dll.CallerLocation
{
    public partial class CallerLocationForm : DalneVik.PelriRix.QuariNexForm
    {
        private M8Computer.CallerLocation callerLocationClass = null;
        
        public CallerLocationForm()
        {
            InitializeComponent();
            this.callerLocationClass=M8Computer.CallerLocation.Instance;
        }

        public CallerLocationForm(string displayNumber):this()
        {
            // A null or empty number leaves the search box as the designer set it.
            if (!string.IsNullOrEmpty(displayNumber))
            {
                this.ndSearch.Text = displayNumber;
            } 
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void CallerLocationForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close path, not just the exit button, so the shared lookup instance is
            // released whenever this dialog goes away.
            this.callerLocationClass.Dispose();
        }
    }
}
