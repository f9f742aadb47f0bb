using System.Net;
using System.Net.Sockets;
using System.Threading;
using M8Device;
using Xunit;

namespace PriviZoTests.M8Phone
{
    public class LinkTests
    {
        [Fact]
        public void ConnectingGetsAgentConnectAndPowerOffDropsTheLink()
        {
            global::M8Phone.Phone phone = StandInPhone.Start();
            ManualResetEvent hello = new ManualResetEvent(false), gone = new ManualResetEvent(false);
            string model = null;
            SocketMessage.AgentConnectDelegate onHello = (sender, e) => { model = e.Model; hello.Set(); };
            InactiveHandler onGone = () => gone.Set();
            SocketMessage.Instance.AgentConnect += onHello;
            Device.Instance.Disconnect += onGone;
            try
            {
                // Closing forces the next call to reconnect, which raises AgentConnect. The events
                // are reset after the close so that its own Disconnect is not counted.
                SocketAgent.Instance.Close();
                gone.Reset();
                hello.Reset();
                // Any call reconnects. A file that does not exist gives an empty version.
                Assert.Equal(string.Empty, FileDevice.GetAppVersion(@"\Windows\none.exe"));
                Assert.True(hello.WaitOne(5000));
                Assert.Equal(global::M8Phone.Phone.Model, model);

                // The counter proves the phone itself received the power-off.
                int offs = phone.PowerOffs;
                new PowerDevice().PowerOFF();
                Assert.True(gone.WaitOne(5000));
                Assert.False(Device.Instance.IsConnected);
                Assert.Equal(offs + 1, phone.PowerOffs);
            }
            finally
            {
                SocketMessage.Instance.AgentConnect -= onHello;
                Device.Instance.Disconnect -= onGone;
            }
        }

        [Fact]
        public void WithNoPhoneListeningEveryCallFails()
        {
            StandInPhone.Start();
            // Binding port 0 and stopping again yields a free port that nothing listens on.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            SocketAgent.Instance.Close();
            SocketAgent.Instance.Endpoint = "127.0.0.1:" + port;
            try
            {
                byte[] reply;
                // The raw call reports Failed with no reply, and each wrapper below falls back to
                // empty, false or -1.
                Assert.Equal((int)Error.Failed, Device.Instance.Command.Invoke(Function.FindAllBlackName, null, out reply));
                Assert.Null(reply);
                Assert.False(Device.Instance.IsConnected);
                Assert.Empty(BlackName.GetBlackNames());
                Assert.False(BlackName.AddBlackName(new BlackNameItem { Number = "10086" }));
                Assert.Equal(-1, Process.CloseWindows(1));
                DeviceInformation.ClearAllInfo();
                Assert.False(DeviceInformation.Contains(DeviceInformation.Model));
            }
            finally
            {
                // Runs even if an assert fails, so the phone is started again for later tests.
                StandInPhone.Start();
            }
        }
    }
}
