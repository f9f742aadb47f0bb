// Stand-in for the M8 phone (stubs/M8Phone): its agent socket. Listens on loopback, pushes AgentConnect to each
// connection, answers each request frame [n][seq][Function][payload] with [n][seq][status][reply] and sends the
// pushes (seq 0) that its work gives. Codes from Rapi.FirstCode on are the rapi stand-in's calls (Rapi.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using M8Device;

namespace M8Phone
{
    /// <summary>
    /// The stand-in phone: its file system is the folder Root, everything else lives in its memory and changes
    /// only through the requests it gets. Requests are handled one at a time.
    /// </summary>
    public partial class Phone
    {
        private readonly string root;
        private readonly int port;
        private readonly List<TcpClient> clients = new List<TcpClient>();
        private readonly List<byte[]> pending = new List<byte[]>();
        private TcpListener listener;

        public Phone(string deviceRoot, int port)
        {
            root = Path.GetFullPath(deviceRoot);
            this.port = port;
        }

        public string Root
        {
            get { return root; }
        }

        /// <summary>
        /// Listens on 127.0.0.1:port on background threads and returns at once.
        /// </summary>
        public void Start()
        {
            Directory.CreateDirectory(root);
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Stop();
            Hangup();
            lock (this)
                StopWatching();
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    lock (clients)
                        clients.Add(client);
                    new Thread(Serve) { IsBackground = true }.Start(client);
                }
            }
            catch (Exception)
            {
            }
        }

        private void Serve(object state)
        {
            TcpClient client = (TcpClient)state;
            try
            {
                ByteWriter hello = new ByteWriter();
                hello.Write((int)SocketMessage.MsgID.AgentConnect);
                hello.Write(Model);
                Send(client, 0, 0, hello.Buffer);
                BinaryReader reader = new BinaryReader(client.GetStream());
                while (true)
                {
                    int n = reader.ReadInt32(), seq = reader.ReadInt32(), code = reader.ReadInt32();
                    byte[] payload = reader.ReadBytes(n - 8);
                    byte[] reply;
                    int status;
                    byte[][] pushes;
                    lock (this)
                    {
                        try
                        {
                            if (code >= Rapi.FirstCode)
                                reply = Rapi.Handle(this, code, payload, out status);
                            else
                            {
                                ByteWriter writer = new ByteWriter();
                                status = Dispatch((Function)code, new ByteReader(ref payload), writer);
                                reply = writer.Buffer;
                            }
                        }
                        catch (Exception)
                        {
                            // A request it cannot read or carry out is refused.
                            status = (int)Error.Failed;
                            reply = null;
                        }
                        pushes = pending.ToArray();
                        pending.Clear();
                    }
                    Send(client, seq, status, reply ?? new byte[0]);
                    foreach (byte[] push in pushes)
                        Push(push);
                    if (code == (int)Function.Reboot || code == (int)Function.PowerOFF)
                        Hangup();
                }
            }
            catch (Exception)
            {
            }
            lock (clients)
                clients.Remove(client);
            client.Close();
        }

        /// <summary>
        /// Handles one request; returns the status of the reply, whose payload goes to reply.
        /// </summary>
        private int Dispatch(Function function, ByteReader request, ByteWriter reply)
        {
            switch (function)
            {
                case Function.GetAgentVersion: return AgentVersion(request, reply);
                case Function.GetInformation: return Information(request, reply);
                case Function.ShellFile: return ShellFile(request, reply);
                case Function.FileWork: return FileWork(request, reply);
                case Function.FileNotify: return FileNotify(request, reply);
                case Function.GetPhotoThumbnail: return Thumbnails(request, reply);
                case Function.FindAllInstall: return FindAllInstall(request, reply);
                case Function.InstallApp: return InstallApp(request, reply);
                case Function.UnInstallApp: return UnInstallApp(request, reply);
                case Function.CheckInstall: return 0;
                case Function.QueryWindows: return Query(reply, true);
                case Function.QueryProcess: return Query(reply, false);
                case Function.ProcessWork: return ProcessWork(request, reply);
                case Function.Reboot: Reboots++; Console.WriteLine("M8Phone: reboot"); return 0;
                case Function.PowerOFF: PowerOffs++; Console.WriteLine("M8Phone: power off"); return 0;
                case Function.FindAllBlackName: return FindAllBlackName(request, reply);
                case Function.AddBlackName: return AddBlackName(request, reply);
                case Function.EditBlackName: return EditBlackName(request, reply);
                case Function.DeleteBlackName: return DeleteBlackName(request, reply);
                case Function.GetAllContact: return GetAllContact(request, reply);
                case Function.GetContactInfo: return GetContactInfo(request, reply);
                case Function.UpdateContact: return UpdateContact(request, reply);
                case Function.DeleteContact: return Delete(contacts, FolderContacts, request);
                case Function.GetGroup: return GetGroup(request, reply);
                case Function.UpdateGroup: return UpdateGroup(request, reply);
                case Function.DeleteGroup: return DeleteGroup(request, reply);
                case Function.UpdateContactGroup: return UpdateContactGroup(request, reply);
                case Function.GetAllCalendar: return GetAll(appointments, reply);
                case Function.AddAppointment: return AddAppointment(request, reply);
                case Function.DeleteAppointments: return Delete(appointments, FolderCalendar, request);
                case Function.GetAllSms: return GetAll(messages, reply);
                case Function.AddSms: return AddSms(request, reply);
                case Function.DeleteSms: return Delete(messages, FolderSms, request);
                case Function.GetCallRecords: return GetAll(calls, reply);
                case Function.AddCallRecords: return AddCalls(request, reply);
                case Function.DeleteCallRecords: return Delete(calls, 0, request);
            }
            return (int)Error.Failed;
        }

        /// <summary>
        /// Queues a push (payload starting with its MsgID) to every connection, sent after the current reply.
        /// </summary>
        private void Queue(ByteWriter push)
        {
            pending.Add(push.Buffer);
        }

        /// <summary>
        /// Sends a push to every connection now.
        /// </summary>
        private void Push(byte[] payload)
        {
            TcpClient[] all;
            lock (clients)
                all = clients.ToArray();
            foreach (TcpClient client in all)
            {
                try
                {
                    Send(client, 0, 0, payload);
                }
                catch (Exception)
                {
                }
            }
        }

        private static void Send(TcpClient client, int seq, int code, byte[] payload)
        {
            byte[] frame = new byte[12 + payload.Length];
            BitConverter.GetBytes(8 + payload.Length).CopyTo(frame, 0);
            BitConverter.GetBytes(seq).CopyTo(frame, 4);
            BitConverter.GetBytes(code).CopyTo(frame, 8);
            payload.CopyTo(frame, 12);
            lock (client)
                client.GetStream().Write(frame, 0, frame.Length);
        }

        /// <summary>
        /// Drops every connection, as the phone going off does.
        /// </summary>
        private void Hangup()
        {
            lock (clients)
            {
                foreach (TcpClient client in clients)
                    client.Close();
                clients.Clear();
            }
        }
    }
}
