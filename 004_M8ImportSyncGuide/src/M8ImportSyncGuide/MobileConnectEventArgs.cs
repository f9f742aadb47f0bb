/*
 * Carries the data of a phone connect notification: whether the device is connected, plus its
 * name, version and serial as strings. All four are plain read-write properties with no checks, so
 * whoever raises the event fills them after construction.
 */
using System;

namespace M8ImportSyncGuide
{
    public class MobileConnectEventArgs : EventArgs
    {
        private bool isConnect;
        public bool IsConnect
        {
            get
            {
                return this.isConnect;
            }
            set
            {
                this.isConnect = value;
            }
        }
        private string name;
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
        private string version;
        public string Version
        {
            get
            {
                return version;
            }
            set
            {
                version = value;
            }
        }
        private string serial;
        public string Serial
        {
            get
            {
                return serial;
            }
            set
            {
                serial = value;
            }
        }
        /// <summary>
        /// Leaves IsConnect false and the three strings null until the raiser sets them.
        /// </summary>
        public MobileConnectEventArgs()
        {
        }
    }
}
