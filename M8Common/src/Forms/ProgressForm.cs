using System;
using System.Drawing;
using System.Windows.Forms;

namespace M8Common.Forms
{
    /// <summary>
    /// A small window that shows how far a long job (backup, restore) has come: a message and a bar.
    /// </summary>
    public class ProgressForm : Form
    {
        private Label lblMessage;
        private ProgressBar pbProgress;

        public ProgressForm(string title)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(360, 74);
            lblMessage = new Label();
            lblMessage.SetBounds(12, 12, 336, 20);
            pbProgress = new ProgressBar();
            pbProgress.SetBounds(12, 38, 336, 22);
            Controls.Add(lblMessage);
            Controls.Add(pbProgress);
        }

        /// <summary>
        /// Shows the message and the part done in percent (0-100) and lets the window repaint.
        /// </summary>
        public void SetProgress(int percent, string message)
        {
            pbProgress.Value = Math.Max(0, Math.Min(100, percent));
            lblMessage.Text = message;
            Application.DoEvents();
        }
    }
}
