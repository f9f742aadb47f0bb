/*
 * Reboot and PowerOFF each start a new thread that sends the matching Function through the device
 * command channel. A one-second timer acts as a fallback: if Invoke has not returned by the first
 * tick, the handler stops the timer and calls Device.Instance.Shutdown.
 */
using M8Device;
using System.Threading;
using System.Timers;

namespace M8Device
{
    public class PowerDevice
    {
        enum POWER
        {
            Reboot = 1,
            PowerOFF = 2
        }

        /// <summary>
        /// 重新启动
        /// </summary>
        public void Reboot()
        {
            // A separate thread keeps the caller from blocking while the command is sent.
            Thread thread = new Thread(new ParameterizedThreadStart(SetPower));
            thread.Start(POWER.Reboot);
        }

        /// <summary>
        /// 关机
        /// </summary>
        public void PowerOFF()
        {
            Thread thread = new Thread(new ParameterizedThreadStart(SetPower));
            thread.Start(POWER.PowerOFF);
        }

        private void SetPower(object obj)
        {
            POWER power = (POWER)obj;
            // The interval is 1000 ms, and the handler stops the timer on its first tick.
            System.Timers.Timer timer = new System.Timers.Timer(1000.0);
            timer.Elapsed += new ElapsedEventHandler(time_Elapsed);
            timer.Start();

            switch (power)
            {
                case POWER.Reboot:
                    Device.Instance.Command.Invoke(Function.Reboot, null);
                    break;
                case POWER.PowerOFF:
                    Device.Instance.Command.Invoke(Function.PowerOFF, null);
                    break;
                default:
                    break;
            }
            // Stopping here cancels the fallback when Invoke returns before the first tick.
            timer.Stop();
            
        }
        private void time_Elapsed(object sender, ElapsedEventArgs e)
        {
            (sender as System.Timers.Timer).Stop();
            M8Device.Device.Instance.Shutdown();
        }
    }
}
