/*
 * Bundles a socket, a fixed 8192-byte buffer and two manual-reset events into one per-connection
 * state object. Both events start unsignaled.
 */
using System.Net.Sockets;
using System.Threading;

namespace M8Device
{
    /// <summary>
    /// 套接字客户端
    /// </summary>
    public class ClientSocket
    {
        public const int bufferSize = 8192;
        public Socket workSocket = null;
        public byte[] buffer = new byte[bufferSize];

        internal ManualResetEvent eventSend = new ManualResetEvent(false);
        internal ManualResetEvent eventReceive = new ManualResetEvent(false);

        public ClientSocket()
        {
        }
    }
}
