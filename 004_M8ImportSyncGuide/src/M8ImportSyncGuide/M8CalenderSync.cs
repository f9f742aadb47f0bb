/*
 * Imports appointments stored in calendar.xml onto the connected phone. The constructor builds the
 * file path from the given folder. Sync then reads the items through the
 * AlvaLorAppointmentCollection singleton and passes them to Common.Import with a delegate that
 * adds one item and returns its Subject.
 */
using System;
using MobileSyncGuide;
using System.IO;
using M8Device;
using M8Device.PocketOutlook;

namespace M8ImportSyncGuide
{
    public class M8CalenderSync : SyncInterface
    {
        public event EventHandler<SyncProgressEventArgs> SyncProgress;
        public event EventHandler<SyncCompletedEventArgs> SyncCompleted;

        private Device mobile = null;
        private string tmpFile = string.Empty;

        /// <summary>
        /// 构造函数，初始化信息
        /// </summary>

        public M8CalenderSync( Device mobile, string tmpFolder)
        {
            this.mobile = mobile;
            this.tmpFile = Path.Combine(tmpFolder, "calendar.xml");
        }

        /// <summary>
        /// 把 calendar.xml 中的约会逐条写入手机。
        /// </summary>
        public void Sync()
        {
            AlvaLorAppointmentCollection phone = AlvaLorAppointmentCollection.Instance;
            Common.Import(this, mobile, phone.ReadFromXml(tmpFile), delegate(AlvaLorAppointmentItem item)
            {
                // Each item gets its own BeginEdit/EndEdit pair around its single Add, instead of
                // one pair around the whole import.
                phone.BeginEdit();
                phone.Add(item);
                phone.EndEdit();
                return item.Subject;
            }, SyncProgress, SyncCompleted);
        }
    }
}
