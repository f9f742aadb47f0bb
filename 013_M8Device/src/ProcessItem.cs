/*
 * Holds one process entry as a plain settable record: its process id, name and path, defaulting to
 * 0 and empty strings until assigned.
 */
namespace M8Device
{
    public class ProcessItem
    {
        private int iPID = 0;
        public int PID
        {
            get { return iPID; }
            set { iPID = value; }
        }

        private string strName = string.Empty;
        public string Name
        {
            get { return strName; }
            set { strName = value; }
        }

        private string strPath = string.Empty;
        public string Path
        {
            get { return strPath; }
            set { strPath = value; }
        }
    }
}
