using System;
using System.Windows.Forms;
using PriviZo.Dll.ClosePhone;
using Xunit;

namespace PriviZoTests.ClosePhone
{
    public class ClosePhoneFormTests
    {
        [Fact]
        public void Confirm_runs_the_picked_command_on_the_phone_and_closes_and_without_a_pick_only_says_so()
        {
            global::M8Phone.Phone phone = StandInPhone.Start();
            // Counts are compared to these starting values rather than to zero, so earlier
            // commands on the same phone don't matter.
            int reboots = phone.Reboots, powerOffs = phone.PowerOffs;
            using (ClosePhoneForm form = new ClosePhoneForm())
            using (Dialogs.Answer(DialogResult.OK))
            {
                form.Show();
                int answered = Dialogs.Answered.Count;
                // Confirm with no command picked answers one dialog and leaves the form open.
                Dialogs.Invoke(form, "btn_Confirm_Click");
                Assert.Equal(answered + 1, Dialogs.Answered.Count);
                Assert.False(form.IsDisposed);

                Dialogs.Invoke(form, "btn_shutdown_Click");
                // Reboot, picked last, is the only command confirm sends.
                Dialogs.Invoke(form, "btn_reboot_Click");
                Dialogs.Invoke(form, "btn_Confirm_Click");
                Assert.True(form.IsDisposed);
            }
            // The command completes later, so messages are pumped until the count moves.
            Dialogs.Pump(() => phone.Reboots == reboots + 1);
            // The restarting phone drops the link; the next command connects again.
            Dialogs.Pump(() => !global::M8Device.Device.Instance.IsConnected);

            using (ClosePhoneForm form = new ClosePhoneForm())
            {
                form.Show();
                Dialogs.Invoke(form, "btn_shutdown_Click");
                Dialogs.Invoke(form, "btn_Confirm_Click");
            }
            Dialogs.Pump(() => phone.PowerOffs == powerOffs + 1);
            // The shutdown leaves the reboot count where the first confirm put it.
            Assert.Equal(reboots + 1, phone.Reboots);
            Dialogs.Pump(() => !global::M8Device.Device.Instance.IsConnected);
        }
    }
}
