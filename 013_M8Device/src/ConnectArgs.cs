/*
 * Event data carrying the local and remote IP endpoints of a connection. Both are set once in the
 * constructor and exposed read-only, so handlers cannot change them.
 */
using System;
using System.Net;

namespace M8Device
{
    public class ConnectArgs:EventArgs
    {
        private IPEndPoint localEndPoint;

        public IPEndPoint LocalEndPoint
        {
            get { return localEndPoint; }
        }
        private IPEndPoint remoteEndPoint;

        public IPEndPoint RemoteEndPoint
        {
            get { return remoteEndPoint; }
        }

        public ConnectArgs(IPEndPoint localEndPoint, IPEndPoint remoteEndPoint)
        {
            this.localEndPoint = localEndPoint;
            this.remoteEndPoint = remoteEndPoint;
        }
    }
}
