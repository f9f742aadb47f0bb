/*
 * Imports call records stored in callhistory.xml onto the connected phone, the same way as the
 * calendar import. The path is built at construction, and Sync reads the records through the
 * AlvaLorCallCollection singleton and hands them to Common.Import with a per-record delegate that
 * returns the call's number.
 */
using System;
using MobileSyncGuide;
using System.IO;
using M8Device;
using M8Device.Phone;
using M8Device.Generic;


namespace M8ImportSyncGuide
{
    public class M8CallHistorySync : SyncInterface
    {
        public event EventHandler<SyncProgressEventArgs> SyncProgress;
        public event EventHandler<SyncCompletedEventArgs> SyncCompleted;

        private Device mobile = null;
        private string tmpFile = string.Empty;
        /// <summary>
        /// 构造函数，初始化信息
        /// </summary>
        public M8CallHistorySync(Device mobile, string tmpFolder)
        {
            this.mobile = mobile;
            this.tmpFile = Path.Combine(tmpFolder, "callhistory.xml");
        }

        /// <summary>
        /// 把 callhistory.xml 中的通话记录逐条写入手机。
        /// </summary>
        public void Sync()
        {
            AlvaLorCallCollection phone = AlvaLorCallCollection.Instance;
            // The two events are passed as their delegate values at the moment Sync is called, so
            // handlers added after that are not seen.
            Common.Import(this, mobile, phone.ReadFromXml(tmpFile), delegate(AlvaLorCallItem call)
            {
                phone.BeginEdit();
                phone.Add(call);
                phone.EndEdit();
                return call.CallMobileNumber;
            }, SyncProgress, SyncCompleted);
        }
    }
}
