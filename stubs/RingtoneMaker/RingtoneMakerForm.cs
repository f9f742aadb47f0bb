// Stand-in for RingtoneMaker, the maker's separate tool that cuts a ringtone out of an audio file
// (RingsForm's btnMake opens it; it is not part of this source). This one takes an audio file and
// hands back a copy of it as the made tone.
using System;
using System.IO;
using System.Windows.Forms;

namespace RingtoneMaker
{
    public class RingtoneMakerForm : Form
    {
        private TextBox txtSource = new TextBox();

        /// <summary>The audio file to make the tone from.</summary>
        public string SourceFile
        {
            get { return txtSource.Text; }
            set { txtSource.Text = value; }
        }

        /// <summary>The made tone (a file in the temp folder) once the dialog returned OK.</summary>
        public string RingtoneFile { get; private set; }

        public RingtoneMakerForm()
        {
            Text = "铃声制作";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(420, 80);
            txtSource.SetBounds(12, 12, 310, 22);
            Button browse = new Button();
            browse.SetBounds(330, 11, 78, 24);
            browse.Text = "浏览...";
            browse.Click += delegate
            {
                using (OpenFileDialog dialog = new OpenFileDialog())
                {
                    dialog.Filter = "音频文件(*.mp3;*.wav;*.wma;*.mid)|*.mp3;*.wav;*.wma;*.mid|所有文件(*.*)|*.*";
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                        SourceFile = dialog.FileName;
                }
            };
            Button make = new Button();
            make.SetBounds(246, 46, 78, 24);
            make.Text = "制作";
            make.Click += new EventHandler(btnMake_Click);
            Button cancel = new Button();
            cancel.SetBounds(330, 46, 78, 24);
            cancel.Text = "取消";
            cancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { txtSource, browse, make, cancel });
            CancelButton = cancel;
        }

        private void btnMake_Click(object sender, EventArgs e)
        {
            if (!File.Exists(SourceFile))
            {
                MessageBox.Show(this, "请选择音频文件。", Text);
                return;
            }
            RingtoneFile = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(SourceFile) + "_铃声" + Path.GetExtension(SourceFile));
            File.Copy(SourceFile, RingtoneFile, true);
            DialogResult = DialogResult.OK;
        }
    }
}
