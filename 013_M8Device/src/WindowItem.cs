/*
 * Holds one window entry: its handle stored as an int, the owning process id, and a name and path,
 * all settable and defaulting to 0 or empty strings.
 */
namespace M8Device
{
    public class WindowItem
    {
        private int iHWND = 0;
        public int HWND
        {
            get { return iHWND; }
            set { iHWND = value; }
        }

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
