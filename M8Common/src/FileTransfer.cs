using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using DalneVik.PelriRix;
using M8Device;

namespace M8Common
{
    /// <summary>
    /// 在电脑和手机之间复制文件和文件夹的进度窗口：复制时显示当前文件和总进度，
    /// 目标已存在时询问是否覆盖，“取消”停止复制。
    /// </summary>
    public class FileTransfer : QuariNexForm
    {
        private readonly FileHelper mFileHelper = new FileHelper();
        private readonly Label lblFile = new Label();
        private readonly ProgressBar progressBar = new ProgressBar();
        private readonly NdButton btnCancel = new NdButton();
        private bool mBlnIsCopy = false;

        public FileTransfer()
        {
            Text = "文件传输";
            ClientSize = new Size(420, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            lblFile.SetBounds(12, 12, 396, 36);
            progressBar.SetBounds(12, 50, 396, 18);
            btnCancel.SetBounds(328, 76, 80, 26);
            btnCancel.Text = "取消";
            btnCancel.Click += new EventHandler(btnCancel_Click);
            Controls.AddRange(new Control[] { lblFile, progressBar, btnCancel });
            mFileHelper.CopyEvent += new CopyHandler(mFileHelper_CopyEvent);
            mFileHelper.CopyExistsEvent += new CopyExistsHandler(mFileHelper_CopyExistsEvent);
        }

        /// <summary>
        /// 是否正在复制
        /// </summary>
        public bool IsCopy
        {
            get { return mBlnIsCopy; }
        }

        /// <summary>
        /// 上传电脑上的文件或文件夹到手机，返回复制成功的源路径
        /// </summary>
        public StringCollection Upload(IWin32Window owner, List<CopyStruct> copyList)
        {
            // The copy is passed as a delegate so that Run sets and clears the copy state around
            // it.
            return Run(owner, delegate { return mFileHelper.CopyToDevice(copyList); });
        }

        /// <summary>
        /// 下载手机上的文件或文件夹到电脑，返回复制成功的源路径
        /// </summary>
        public StringCollection Download(IWin32Window owner, List<CopyStruct> copyList)
        {
            return Run(owner, delegate { return mFileHelper.CopyFromDevice(copyList); });
        }

        /// <summary>
        /// FileHelper copies on this thread and pumps messages between chunks, so the window
        /// stays live and "取消" is heard.
        /// </summary>
        private StringCollection Run(IWin32Window owner, Func<StringCollection> copy)
        {
            mBlnIsCopy = true;
            lblFile.Text = string.Empty;
            progressBar.Value = 0;
            // Show, not ShowDialog: the window is modeless and the copy runs on this thread, so
            // Run can return the copy's result.
            Show(owner);
            try
            {
                return copy();
            }
            finally
            {
                // In finally, so the flag clears and the window hides after a cancel or an
                // exception too.
                mBlnIsCopy = false;
                Hide();
            }
        }

        private void mFileHelper_CopyEvent(object sender, CopyEventArgs e)
        {
            lblFile.Text = string.Format("({0}/{1}) {2}", e.Index, e.Count, e.CopySourceFileName);
            // Integer percent capped at 100: UseSize 30 of TotalSize 120 gives 25. TotalSize 0
            // shows 0 instead of dividing by zero.
            progressBar.Value = e.TotalSize > 0 ? (int)Math.Min(100, e.UseSize * 100 / e.TotalSize) : 0;
        }

        private ExistsEvent mFileHelper_CopyExistsEvent(object sender, CopyExistsEventArgs e)
        {
            bool all = false;
            NdMessageBox box = new NdMessageBox(string.Format("{0}“{1}”已存在，是否覆盖？", e.IsFolder ? "文件夹" : "文件", e.destFileName),
                "提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, "全部应用", ref all);
            DialogResult result = box.ShowDialog(this);
            // Cancel stops the whole copy. Yes overwrites, and with the box checked also
            // overwrites every later conflict. No skips this item whether the box is checked or
            // not.
            if (result == DialogResult.Cancel)
                return ExistsEvent.Cancel;
            if (result == DialogResult.Yes)
                return box.CheckValue ? ExistsEvent.CoverageAll : ExistsEvent.Coverage;
            return ExistsEvent.Skip;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Only sets the flag; FileHelper stops at its next check.
            mFileHelper.CopyCancel = true;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Closing the window while copying cancels the copy; the window hides when it stops.
            if (mBlnIsCopy && e.CloseReason == CloseReason.UserClosing)
            {
                mFileHelper.CopyCancel = true;
                e.Cancel = true;
            }
            // Only a user close is held back. Other reasons, such as Windows shutting down, close
            // the window even mid-copy.
            base.OnFormClosing(e);
        }
    }
}
