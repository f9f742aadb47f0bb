using System;
using System.Windows.Forms;

namespace PriviZo.Dll.Banner
{
    public partial class Banner
    {
        private string mLocalFolder = string.Empty;
        private string mInfoUrl = string.Empty;
        private string mNewsUrl = string.Empty;
        private Timer mTimer = null;
        private int mTimePast = 0;

        private WebBrowser mInfoWebBrowser = null;
        private WebBrowser mNewsWebBrowser = null;

        public Banner()
        {

            // A Windows Forms timer raises Tick on the UI thread, so the handler can touch the
            // browsers.
            mTimer = new Timer();
            // Interval is in milliseconds: 60000 ms gives one tick per minute.
            mTimer.Interval = 60000;
            mTimer.Tick += new EventHandler(timer_Tick);
            mTimer.Start();
        }

        private void browser_NewWindow(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }
    }
}
