using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using M8Device;

namespace PriviZoTests
{
    /// <summary>
    /// One stand-in phone (stubs/M8Phone) for the whole test run, on a free loopback port with a fresh
    /// temporary folder as its file system; the phone link is pointed at it.
    /// </summary>
    public static class StandInPhone
    {
        private static global::M8Phone.Phone phone;

        private static string endpoint;

        public static string Root { get; private set; }

        public static global::M8Phone.Phone Start()
        {
            if (phone == null)
            {
                Root = Path.Combine(Path.GetTempPath(), "M8Phone-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(Path.Combine(Root, "Disk"));
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                phone = new global::M8Phone.Phone(Root, port);
                phone.Start();
                endpoint = "127.0.0.1:" + port;
            }
            if (SocketAgent.Instance.Endpoint != endpoint)
            {
                SocketAgent.Instance.Close();
                SocketAgent.Instance.Endpoint = endpoint;
            }
            return phone;
        }

        /// <summary>The local file behind a device path.</summary>
        public static string Local(string devicePath)
        {
            return global::M8Phone.DevicePath.ToLocal(Root, devicePath);
        }
    }
}
