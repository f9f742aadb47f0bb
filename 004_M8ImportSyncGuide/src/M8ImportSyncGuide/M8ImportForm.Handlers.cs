using System;
using System.IO;
using System.Windows.Forms;
using M8Device;

namespace M8ImportSyncGuide
{
    public partial class M8ImportForm
    {
        //等待手机连接
        private Timer tmrWait;
        private bool isRunning = false;
        private bool isDisconnected = false;

        /// <summary>
        /// 按 mintStep 显示步骤一（等待手机，“下一步”）或步骤二（进度，“停止”/“返回”）。
        /// </summary>
        private void SwitchViewPanel()
        {
            // Texts are applied again on every switch, so controls with %Key% texts pick up a
            // reloaded language file.
            langManager.ApplyText(this);
            pnl_Step_1.Visible = mintStep == 1;
            pnl_Step_2.Visible = mintStep != 1;
            if (mintStep == 1)
            {
                // A control has only one parent, so adding btnNext here moves it out of the other
                // panel.
                pnl_Step_1.Controls.Add(btnNext);
                btnNext.Text = langManager.GetString("Text.Next", "下一步");
                btnNext.Enabled = false;
                // If the phone is already connected, polling is skipped and "Next" is enabled at
                // once.
                if (ndMobile != null && ndMobile.IsConnected)
                    ShowConnected(null);
                else
                    WaitForMobile();
            }
            else
            {
                pnl_Step_2.Controls.Add(btnNext);
                btnNext.Text = langManager.GetString("Text.Back", "返回");
                btnNext.Enabled = !isRunning;
                btnCancel.Enabled = isRunning;
            }
        }

        /// <summary>
        /// 每秒尝试连接手机，连上后手机推送 AgentConnect。
        /// </summary>
        private void WaitForMobile()
        {
            // The timer is created once and restarted after each disconnect, so Tick is never
            // subscribed twice.
            if (tmrWait == null)
            {
                tmrWait = new Timer();
                tmrWait.Interval = 1000;
                tmrWait.Tick += delegate
                {
                    // Connect is tried only while Device reports no connection, once a second,
                    // until ShowConnected stops the timer.
                    if (Device.Instance.IsConnected || SocketAgent.Instance.Connect())
                        ShowConnected(null);
                };
            }
            tmrWait.Start();
        }

        private void ShowConnected(string model)
        {
            if (tmrWait != null)
                tmrWait.Stop();
            lblStatus.Text = string.IsNullOrEmpty(model) ? langManager.GetString("Text.Connected", "设备已连接") : model;
            picBoxiPhone.Image = Properties.Resources.M8on;
            // In step two the button state is set by the import, not by the connection.
            if (mintStep == 1)
                btnNext.Enabled = true;
        }

        private void Mobile_Connected(object sender, DeviceArgs e)
        {
            // AgentConnect is raised by the socket layer, so the UI update is marshalled through
            // RunOnUI.
            RunOnUI(delegate { ShowConnected(e.Model); });
        }

        private void Mobile_DisConnected()
        {
            RunOnUI(delegate
            {
                lblStatus.Text = langManager.GetString("Text.NoDevice", "无设备连接");
                picBoxiPhone.Image = Properties.Resources.M8off;
                // During an import, a disconnect only requests a stop: the next progress callback
                // hands isCancel to SyncManager. isDisconnected lets ImportCompleted report the
                // disconnect rather than a plain cancel.
                if (isRunning)
                {
                    isDisconnected = true;
                    isCancel = true;
                }
                else if (mintStep == 1)
                {
                    btnNext.Enabled = false;
                    WaitForMobile();
                }
            });
        }

        private void RunOnUI(MethodInvoker method)
        {
            Common.RunOnUI(this, method);
        }

        /// <summary>
        /// 填入要导入的数据种类（M8 换机读 xml，否则读 WM 导出的 dat 与 vcf），在工作线程上开始导入。
        /// </summary>
        private void StartImport()
        {
            // The flags are reset before the run, so a stop left over from a previous import does
            // not end this one at its first step.
            isCancel = false;
            isDisconnected = false;
            isRunning = true;
            // The list is cleared so repeated imports do not add items twice. The order added here
            // is the import order and sets the main step numbers.
            syncManager.SyncList.Clear();
            if (isM8)
            {
                syncManager.SyncList.Add(new M8ContactSync(ndMobile, ndFolder));
                syncManager.SyncList.Add(new M8SMSSync(ndMobile, ndFolder));
                syncManager.SyncList.Add(new M8CallHistorySync(ndMobile, ndFolder));
                syncManager.SyncList.Add(new M8CalenderSync(ndMobile, ndFolder));
            }
            else
            {
                syncManager.SyncList.Add(new ContactSync(ndMobile, ndFolder));
                syncManager.SyncList.Add(new SMSSync(ndMobile, ndFolder));
                syncManager.SyncList.Add(new CallHistorySync(ndMobile, ndFolder));
                syncManager.SyncList.Add(new CalenderSync(ndMobile, ndFolder));
            }
            lblMessage.Text = string.Empty;
            btnNext.Enabled = false;
            btnCancel.Enabled = true;
            syncManager.Import();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // This covers a form opened directly at step two. The isRunning check prevents a
            // second import.
            if (mintStep != 1 && !isRunning)
                StartImport();
        }

        private void ImportMainProgress(object sender, SyncProgressEventArgs e)
        {
            // Cancel is set synchronously on the worker thread, where SyncManager reads it right
            // after the event. Only the label and bar updates are posted to the UI.
            e.Cancel = isCancel;
            RunOnUI(delegate
            {
                lblMain.Text = langManager.GetString("Text.Importing", "正在导入：") + langManager.GetString("Text." + e.Text, e.Text) + " (" + e.Step + "/" + e.Total + ")";
                pgbMain.Maximum = e.Total;
                // Step is 1-based and the bar shows finished items: step 2 of 4 shows 1/4.
                pgbMain.Value = e.Step - 1;
                pgbSub.Value = 0;
                lblSub.Text = string.Empty;
            });
        }

        private void ImportSubProgress(object sender, SyncProgressEventArgs e)
        {
            e.Cancel = isCancel;
            RunOnUI(delegate
            {
                lblSub.Text = e.Text + " (" + e.Step + "/" + e.Total + ")";
                pgbSub.Maximum = e.Total;
                pgbSub.Value = e.Step;
            });
        }

        private void ImportCompleted(object sender, SyncCompletedEventArgs e)
        {
            RunOnUI(delegate
            {
                isRunning = false;
                // Disconnect is checked first, because Mobile_DisConnected also sets isCancel and
                // the result would otherwise read as a user cancel.
                if (isDisconnected || (ndMobile != null && !ndMobile.IsConnected))
                    lblMessage.Text = langManager.GetString("Text.ImportDisconnect", "设备已断开，导入已停止");
                else if (e.IsCancel)
                    lblMessage.Text = langManager.GetString("Text.ImportCancel", "导入已取消");
                else if (e.LastErr != null)
                    lblMessage.Text = langManager.GetString("Text.ImportError", "导入失败：") + e.LastErr.Message;
                else
                {
                    lblMessage.Text = langManager.GetString("Text.ImportFinish", "导入完成");
                    pgbMain.Value = pgbMain.Maximum;
                }
                btnNext.Enabled = true;
                btnCancel.Enabled = false;
            });
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // Clicks are ignored while the import runs, so a second import cannot start.
            if (isRunning)
                return;
            if (mintStep == 1)
            {
                mintStep = 2;
                SwitchViewPanel();
                StartImport();
            }
            else
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (isRunning)
            {
                // This only requests a stop. The buttons are re-enabled in ImportCompleted when
                // the worker ends.
                isCancel = true;
                btnCancel.Enabled = false;
                lblMessage.Text = langManager.GetString("Text.Stopping", "正在停止...");
            }
            else
                this.Close();
        }

        /// <summary>
        /// 关闭时停止正在进行的导入，并解除对手机事件的订阅。
        /// </summary>
        private void M8ImportForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // isCancel makes a running import stop at its next progress callback. Unsubscribing
            // keeps later device events from touching a closed form.
            isCancel = true;
            if (tmrWait != null)
                tmrWait.Stop();
            SocketMessage.Instance.AgentConnect -= Mobile_Connected;
            if (ndMobile != null)
                ndMobile.Disconnect -= new InactiveHandler(Mobile_DisConnected);
        }

        private void btnNext_Paint(object sender, PaintEventArgs e)
        {
        }

        private void btnCancel_Paint(object sender, PaintEventArgs e)
        {
        }

        private void pnl_Step_1_Paint(object sender, PaintEventArgs e)
        {
        }

        private void lblMessage_Click(object sender, EventArgs e)
        {
        }

        private void lblSub_Click(object sender, EventArgs e)
        {
        }

        private void lblMain_Click(object sender, EventArgs e)
        {
        }

        private void chkUpdateNet_CheckedChanged(object sender, EventArgs e)
        {
        }
    }
}
