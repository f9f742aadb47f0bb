using System;

namespace M8ImportSyncGuide
{
    public class MobileConnectEventArgs : EventArgs
    {
        private bool isConnect;
        public bool IsConnect
        {
            set
            {
                this.isConnect = value;
            }
        }
        private string name;
        public string Name
        {
            set
            {
                name = value;
            }
        }
        private string version;
        public string Version
        {
            set
            {
                version = value;
            }
        }
        private string serial;
        public string Serial
        {
            set
            {
                serial = value;
            }
        }
        public MobileConnectEventArgs()
        {
        }
    }
}
