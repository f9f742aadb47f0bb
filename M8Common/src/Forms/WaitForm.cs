using System.Drawing;
using System.Windows.Forms;

namespace M8Common
{
    /// <summary>
    /// A small "please wait" window shown while a job against the phone runs on the UI thread.
    /// </summary>
    public class WaitForm : Form
    {
        private Label lblMessage;

        public WaitForm(string message)
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(300, 60);
            lblMessage = new Label();
            lblMessage.Dock = DockStyle.Fill;
            lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            lblMessage.Text = message;
            Controls.Add(lblMessage);
        }

        /// <summary>
        /// Shows the window over owner and lets it paint before the job starts.
        /// </summary>
        public new void Show(IWin32Window owner)
        {
            base.Show(owner);
            Application.DoEvents();
        }
    }
}
