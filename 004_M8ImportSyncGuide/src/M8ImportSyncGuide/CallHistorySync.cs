/*
 * Writes the call records saved in callhistory.dat onto the phone's call log. Sync deserializes
 * the list and passes it to Common.Import. Its delegate builds one call item per record with
 * ToCall, adds it inside a BeginEdit/EndEdit pair and returns the number as progress text.
 */
using System;
using System.IO;
using M8Device;
using System.Collections.Generic;
using MobileSyncGuide;
using M8Device.Phone;
using M8Device.Generic;

namespace M8ImportSyncGuide
{
    public class CallHistorySync : SyncInterface
    {
        public event EventHandler<SyncProgressEventArgs> SyncProgress;
        public event EventHandler<SyncCompletedEventArgs> SyncCompleted;

        private Device mobile = null;
        private string tmpFile = string.Empty;

        public CallHistorySync(Device mobile,string tmpFolder)
        {
            this.mobile = mobile;
            this.tmpFile = Path.Combine(tmpFolder, "callhistory.dat");
        }

        /// <summary>
        /// 把 callhistory.dat 中的通话记录逐条写入手机。
        /// </summary>
        public void Sync()
        {
            Common.Import(this, mobile, Common.Deserialize<List<CallRecord>>(tmpFile), delegate(CallRecord record)
            {
                AlvaLorCallCollection phone = AlvaLorCallCollection.Instance;
                // The item is fully filled before BeginEdit, so the edit bracket covers only the
                // Add.
                AlvaLorCallItem call = new AlvaLorCallItem();
                ToCall(record, call);
                phone.BeginEdit();
                phone.Add(call);
                phone.EndEdit();
                return record.Number;
            }, SyncProgress, SyncCompleted);
        }

        /// <summary>
        /// 拨出接通为 OUT_ACCEPT、拨出未接通为 OUT_MISSED，来电接通为 IN_ACCEPT，其余（未接来电）为 IN_MISSED；时长只算接通的通话。
        /// </summary>
        internal static void ToCall(CallRecord record, AlvaLorCallItem call)
        {
            call.CallMobileNumber = record.Number;
            call.CallTimeStamp = record.StartTime;
            // Example: a connected call from 10:00:00 to 10:02:30 gets 2 minutes 30 seconds; an
            // unconnected call gets zero whatever its times are.
            call.DurationTime = record.Connected ? record.EndTime - record.StartTime : TimeSpan.Zero;
            if (record.Direction == CallDirection.Outgoing)
                call.CallType = record.Connected ? CallType.OUT_ACCEPT : CallType.OUT_MISSED;
            else
                call.CallType = record.Direction == CallDirection.Incoming && record.Connected ? CallType.IN_ACCEPT : CallType.IN_MISSED;
        }
    }
}
