/*
 * Owns the temp folder that the sync classes read their saved files from, and the list of sync
 * objects to run. It exposes the main and sub progress and completed events plus the phone connect
 * event, and Import starts a run through DoSync.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using M8Device;
using System.IO;
using System.Xml.Serialization;

namespace M8ImportSyncGuide
{
    public partial class SyncManager
    {

        public event EventHandler<MobileConnectEventArgs> MobileConnect;
        public event EventHandler<SyncProgressEventArgs> SyncMainProgress;
        public event EventHandler<SyncCompletedEventArgs> SyncMainCompleted;
        public event EventHandler<SyncProgressEventArgs> SyncSubProgress;
        public event EventHandler<SyncCompletedEventArgs> SyncSubCompleted;

        public string TmpFolder
        {
            get { return this.tmpFolder; }
        }

        private string tmpFolder = string.Empty;

        /// <summary>
        /// Returns the live list, so callers add sync objects to it directly.
        /// </summary>
        public List<SyncInterface> SyncList
        {
            get { return this.m_SyncList; }
        }

        private List<SyncInterface> m_SyncList = new List<SyncInterface>();

        public SyncManager(string tmpFolder)
        {
            // A null or empty folder returns early, leaving TmpFolder as the empty string and
            // creating nothing.
            if (string.IsNullOrEmpty(tmpFolder))
            {
                return;
            }
            this.tmpFolder = tmpFolder;
            if (!Directory.Exists(tmpFolder))
            {
                Directory.CreateDirectory(tmpFolder);
            }
        }
        public void Import()
        {
            DoSync();
        }
    }
}
