using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace M8Device
{
    /// <summary>
    /// Owns the socket to the phone agent. Every frame is [int n][int seq][int code][n-8 payload
    /// bytes]: a request carries seq > 0 and its Function, the reply repeats seq and carries the
    /// phone's status, and a frame with seq 0 is a push whose payload starts with a
    /// SocketMessage.MsgID. Requests go one at a time.
    /// </summary>
    public class SocketAgent
    {
        public delegate void ReceiveCompleted(object sender, SocketArgs e);

        /// <summary>
        /// Raised for every push, in arrival order, off the receive thread, so a handler may
        /// itself send a request.
        /// </summary>
        public event ReceiveCompleted OnReceiveCompleted;

        /// <summary>
        /// Raised from Closed, outside its lock, on whichever thread closed the socket, which may
        /// be the receive thread.
        /// </summary>
        internal event InactiveHandler Disconnected;

        private static SocketAgent instance = null;
        private static readonly object instanceLock = new object();

        /// <summary>
        /// requestLock lets only one caller into Connect or Request at a time. The lock on this
        /// guards the fields shared with the receive callback. Always take requestLock first;
        /// Closed and the callback take only this.
        /// </summary>
        private readonly object requestLock = new object();
        private ClientSocket client = null;
        private ConnectArgs connection = null;
        private MemoryStream received = new MemoryStream();
        /// <summary>
        /// Each push runs as a continuation of the one before, so handlers never overlap.
        /// ContinueWith without options also runs after a faulted task, so a handler that throws
        /// does not stop later pushes.
        /// </summary>
        private System.Threading.Tasks.Task dispatch = System.Threading.Tasks.Task.FromResult(0);
        private string endpoint = ConfigurationManager.AppSettings["M8Device.Endpoint"] ?? "127.0.0.1:7700";
        /// <summary>
        /// Sequence 0 marks a push, so the counter wraps from int.MaxValue to 1.
        /// </summary>
        private int sequence = 0;
        /// <summary>
        /// 0 while no request waits. Only a reply whose seq equals this value is kept.
        /// </summary>
        private int waitSequence = 0;
        private int replySequence = 0;
        private int replyStatus = 0;
        private byte[] replyData = null;

        private SocketAgent()
        {
        }

        public static SocketAgent Instance
        {
            get
            {
                lock (instanceLock)
                {
                    if (instance == null)
                        instance = new SocketAgent();
                    return instance;
                }
            }
        }

        /// <summary>
        /// "host:port" of the phone agent, from the appSetting M8Device.Endpoint; takes effect at
        /// the next connect.
        /// </summary>
        public string Endpoint
        {
            get { return endpoint; }
            set { endpoint = value; }
        }

        public bool IsConnected
        {
            get { return connection != null; }
        }

        public bool Connect()
        {
            lock (requestLock)
            {
                // An open connection is kept even if Endpoint has changed. The new value is read
                // only on a fresh connect.
                if (connection != null)
                    return true;
                ClientSocket cs = new ClientSocket();
                cs.workSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                try
                {
                    int colon = endpoint.LastIndexOf(':');
                    cs.workSocket.Connect(endpoint.Substring(0, colon), int.Parse(endpoint.Substring(colon + 1)));
                }
                catch (Exception)
                {
                    cs.workSocket.Close();
                    return false;
                }
                lock (this)
                {
                    client = cs;
                    // A new buffer keeps bytes left over from an earlier socket out of the new
                    // stream.
                    received = new MemoryStream();
                    connection = new ConnectArgs((IPEndPoint)cs.workSocket.LocalEndPoint, (IPEndPoint)cs.workSocket.RemoteEndPoint);
                }
                // Receiving starts only after client is set, because the callback closes any
                // socket that is not client.
                Receive(cs);
                return true;
            }
        }

        public void Close()
        {
            ClientSocket cs = client;
            if (cs != null)
                Closed(cs);
        }

        internal int Request(int function, byte[] data, int timeout, out byte[] reply)
        {
            reply = null;
            lock (requestLock)
            {
                // Connect takes requestLock again, which the same thread may do. It reconnects if
                // the socket has dropped.
                if (!Connect())
                    return (int)Error.Failed;
                ClientSocket cs = client;
                if (cs == null)
                    return (int)Error.Failed;
                int length = data == null ? 0 : data.Length;
                byte[] frame = new byte[12 + length];
                int seq = sequence = sequence == int.MaxValue ? 1 : sequence + 1;
                // n counts seq, code and payload but not itself: 5 payload bytes give n = 13 and a
                // 17-byte frame.
                BitConverter.GetBytes(8 + length).CopyTo(frame, 0);
                BitConverter.GetBytes(seq).CopyTo(frame, 4);
                BitConverter.GetBytes(function).CopyTo(frame, 8);
                if (length > 0)
                    Buffer.BlockCopy(data, 0, frame, 12, length);
                lock (this)
                {
                    // Armed before sending, so a reply that arrives before WaitOne is neither
                    // missed nor dropped.
                    cs.eventReceive.Reset();
                    waitSequence = seq;
                }
                try
                {
                    cs.workSocket.Send(frame);
                }
                catch (Exception)
                {
                    // Closed sets the event, so the wait below returns at once and the request
                    // fails.
                    Closed(cs);
                }
                bool answered = cs.eventReceive.WaitOne(timeout);
                lock (this)
                {
                    // Cleared first, so a reply that arrives after this point is dropped.
                    waitSequence = 0;
                    // A wake from Closed leaves replySequence unequal to seq, so the result is
                    // Failed.
                    if (!answered || replySequence != seq)
                        return (int)Error.Failed;
                    reply = replyData;
                    return replyStatus;
                }
            }
        }

        private void Receive(ClientSocket cs)
        {
            try
            {
                cs.workSocket.BeginReceive(cs.buffer, 0, ClientSocket.bufferSize, SocketFlags.None, ReceiveCallback, cs);
            }
            catch (Exception)
            {
                Closed(cs);
            }
        }

        private void ReceiveCallback(IAsyncResult ar)
        {
            ClientSocket cs = (ClientSocket)ar.AsyncState;
            int read = 0;
            try
            {
                read = cs.workSocket.EndReceive(ar);
            }
            catch (Exception)
            {
            }
            // A failed EndReceive counts as a closed connection. cs != client means this callback
            // belongs to a socket that was closed or replaced.
            if (read <= 0 || cs != client)
            {
                Closed(cs);
                return;
            }
            received.Write(cs.buffer, 0, read);
            while (received.Length >= 4)
            {
                // GetBuffer gives the whole backing array, which can be longer than Length. Each
                // frame starts at offset 0 because received is replaced after every frame.
                byte[] buffer = received.GetBuffer();
                int n = BitConverter.ToInt32(buffer, 0);
                // A frame needs its 4 length bytes plus n more. A partial frame waits for the next
                // read.
                if (received.Length < 4 + n)
                    break;
                int seq = BitConverter.ToInt32(buffer, 4);
                int code = BitConverter.ToInt32(buffer, 8);
                byte[] payload = new byte[n - 8];
                Buffer.BlockCopy(buffer, 12, payload, 0, payload.Length);
                MemoryStream rest = new MemoryStream();
                rest.Write(buffer, 4 + n, (int)received.Length - 4 - n);
                received = rest;
                if (seq == 0)
                    Push(payload);
                else
                    lock (this)
                    {
                        // A reply that comes after its request timed out is dropped.
                        if (seq == waitSequence)
                        {
                            replySequence = seq;
                            replyStatus = code;
                            replyData = payload;
                            cs.eventReceive.Set();
                        }
                    }
            }
            // Re-armed only after every complete frame in the buffer has been handled.
            Receive(cs);
        }

        private void Push(byte[] payload)
        {
            // A payload shorter than 4 bytes gives MsgID 0.
            SocketArgs args = new SocketArgs(payload.Length >= 4 ? BitConverter.ToInt32(payload, 0) : 0, payload.Length, payload);
            dispatch = dispatch.ContinueWith(delegate
            {
                ReceiveCompleted handler = OnReceiveCompleted;
                if (handler != null)
                    handler(this, args);
            });
        }

        private void Closed(ClientSocket cs)
        {
            lock (this)
            {
                // Only the first close of the current socket acts. Later calls, and calls for an
                // old socket, return here.
                if (client != cs)
                    return;
                client = null;
                connection = null;
                cs.eventReceive.Set();
            }
            try
            {
                cs.workSocket.Close();
            }
            catch (Exception)
            {
            }
            // Raised outside the lock so that a handler may call back into the agent.
            InactiveHandler handler = Disconnected;
            if (handler != null)
                handler();
        }
    }
}
