using System.IO;
using System.Net;
using System.Net.Sockets;
using M8Device;
using Xunit;

namespace PriviZoTests.Rapi
{
    /// <summary>
    /// FileDevice and the RAPI wrapper on single files of the stand-in phone.
    /// </summary>
    public class FileDeviceTests
    {
        [Fact]
        public void SingleFileOperationsWorkOnThePhoneFolder()
        {
            StandInPhone.Start();
            Directory.CreateDirectory(StandInPhone.Local(@"\Disk\Ops"));
            File.WriteAllText(StandInPhone.Local(@"\Disk\Ops\a.txt"), "abc");

            Assert.True(FileDevice.Copy(@"\Disk\Ops\a.txt", @"\Disk\Ops\b.txt"));
            // Without the overwrite flag, copying onto an existing file fails.
            Assert.False(FileDevice.Copy(@"\Disk\Ops\a.txt", @"\Disk\Ops\b.txt"));
            Assert.True(FileDevice.Copy(@"\Disk\Ops\a.txt", @"\Disk\Ops\b.txt", true));
            Assert.True(FileDevice.Move(@"\Disk\Ops\b.txt", @"\Disk\Ops\c.txt"));
            // Rename takes only the new file name, not a path.
            Assert.True(FileDevice.Rename(@"\Disk\Ops\c.txt", "d.txt"));
            // "abc" is 3 bytes.
            Assert.Equal(3, Device.Instance.RAPI.GetDeviceFileSize(@"\Disk\Ops\d.txt"));
            Assert.True(FileDevice.Exists(@"\Disk\Ops\d.txt"));
            // Exists is true only for files, never for a folder.
            Assert.False(FileDevice.Exists(@"\Disk\Ops"));
            Assert.True(FileDevice.Delete(@"\Disk\Ops\d.txt"));
            // Deleting a file that is already gone reports false.
            Assert.False(FileDevice.Delete(@"\Disk\Ops\d.txt"));
            Assert.True(DeviceDirectory.Create(@"\Disk\Ops\New\"));
            Assert.True(DeviceDirectory.Exists(@"\Disk\Ops\New\"));
            // The shortcut text holds a quoted target followed by arguments. The target comes back
            // unquoted and without " -s".
            File.WriteAllText(StandInPhone.Local(@"\Disk\Ops\calc.lnk"), "22#\"\\Windows\\calc.exe\" -s");
            Assert.Equal(@"\Windows\calc.exe", FileHelper.GetDeviceShortcutTarget(@"\Disk\Ops\calc.lnk"));
        }

        [Fact]
        public void NoPhoneListeningFailsTheRapiCalls()
        {
            StandInPhone.Start();
            // Port 0 lets the system pick a free port. Stopping the listener leaves that port with
            // nothing listening.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string closed = "127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // The agent is closed before the endpoint changes, so the next call connects anew to
            // the closed port.
            SocketAgent.Instance.Close();
            SocketAgent.Instance.Endpoint = closed;
            try
            {
                Assert.Throws<RAPIException>(() => Device.Instance.RAPI.CheckConnection());
                Assert.False(DeviceDirectory.Exists(@"\Disk"));
                // With no connection, GetAllTask returns null rather than an empty list.
                Assert.Null(TaskCollection.GetInstantiated().GetAllTask());
            }
            finally
            {
                // Restarting in finally points later tests back at a listening phone even when an
                // assert above fails.
                StandInPhone.Start();
            }
            Assert.True(DeviceDirectory.Exists(@"\Disk"));
        }
    }
}
