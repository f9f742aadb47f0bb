using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using M8Device;

namespace PriviZoTests.M8Device
{
    /// <summary>
    /// Answers the agent socket on a free loopback port from a table of Function -> (status,
    /// reply); the link is pointed at it. Unknown functions get status 1 and no payload.
    /// </summary>
    internal sealed class FakePhone : IDisposable
    {
        public readonly Dictionary<Function, Func<byte[], KeyValuePair<int, byte[]>>> Answers =
            new Dictionary<Function, Func<byte[], KeyValuePair<int, byte[]>>>();
        /// <summary>
        /// Port 0 lets the system pick a free port. The real port is read back for the endpoint.
        /// </summary>
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        private TcpClient client;

        public FakePhone()
        {
            listener.Start();
            // The agent is a shared singleton. It is closed before the endpoint is changed so the
            // next request connects here instead of reusing an earlier socket.
            SocketAgent.Instance.Close();
            SocketAgent.Instance.Endpoint = "127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Answer(Function function, int status, byte[] reply)
        {
            Answers[function] = payload => new KeyValuePair<int, byte[]>(status, reply);
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    // One client is served at a time. When the client drops, the read throws, the
                    // inner catch ends that connection, and the loop accepts the next one.
                    client = listener.AcceptTcpClient();
                    try
                    {
                        BinaryReader reader = new BinaryReader(client.GetStream());
                        while (true)
                        {
                            // n counts seq, function and payload but not itself, so the payload is
                            // n - 8 bytes. A 4-byte payload arrives with n = 12.
                            int n = reader.ReadInt32(), seq = reader.ReadInt32(), function = reader.ReadInt32();
                            byte[] payload = reader.ReadBytes(n - 8);
                            Func<byte[], KeyValuePair<int, byte[]>> answer;
                            KeyValuePair<int, byte[]> reply = Answers.TryGetValue((Function)function, out answer)
                                ? answer(payload) : new KeyValuePair<int, byte[]>(1, new byte[0]);
                            Send(seq, reply.Key, reply.Value);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes one frame [n][seq][code][payload]; seq 0 is a push.
        /// </summary>
        public void Send(int seq, int code, byte[] payload)
        {
            // Writes to the same stream are serialised so one frame's header and payload are never
            // split by another Send.
            lock (this)
            {
                BinaryWriter writer = new BinaryWriter(client.GetStream());
                writer.Write(8 + payload.Length);
                writer.Write(seq);
                writer.Write(code);
                writer.Write(payload);
                writer.Flush();
            }
        }

        public void Dispose()
        {
            // Stopping the listener makes AcceptTcpClient throw. The outer catch in Serve then
            // ends the thread.
            listener.Stop();
            SocketAgent.Instance.Close();
        }
    }
}
