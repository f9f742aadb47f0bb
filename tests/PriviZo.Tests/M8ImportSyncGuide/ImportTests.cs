using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using M8Device;
using M8Device.Generic;
using M8Device.Phone;
using M8Device.PocketOutlook;
using M8Device.SMS;
using M8ImportSyncGuide;
using MobileSyncGuide;
using Xunit;

namespace PriviZoTests.M8ImportSyncGuide
{
    /// <summary>
    /// Round trips between the phone's item types and the record and vCard forms that the export
    /// writes and the import reads.
    /// </summary>
    public class ImportTests
    {
        /// <summary>
        /// Each row gives SMS flags and the direction and send state the import must derive from
        /// them.
        /// </summary>
        [Theory]
        [InlineData(SMSSync.SMSType.MSGFLAG_READ, false, SmsSendState.Read)]
        [InlineData(0, false, SmsSendState.UnRead)]
        [InlineData(SMSSync.SMSType.MSGFLAG_FROMME | SMSSync.SMSType.MSGFLAG_READ, true, SmsSendState.Success)]
        [InlineData(SMSSync.SMSType.MSGFLAG_FROMME | SMSSync.SMSType.MSGFLAG_UNSENT, true, SmsSendState.NotSent)]
        public void SmsFlagsGiveReadStateAndDirection(int flags, bool sent, SmsSendState state)
        {
            AlvaLorSms sms = new AlvaLorSms();
            SMSSync.ToSms(new SMSRecord { Address = "10086", Body = "b", Time = new DateTime(2010, 1, 2), Flags = flags }, sms);
            Assert.Equal(sent, sms.IsSendOrRecv);
            Assert.Equal(state, sms.SendState);
            // For received rows the mask is READ | -1, which is all bits, so the exported Flags
            // must be exactly READ or 0 with no other bit. For sent rows only the READ bit is
            // compared, and even the NotSent row must export with READ set.
            Assert.Equal(flags == 0 ? 0 : SMSSync.SMSType.MSGFLAG_READ, MobileExportForm.ToRecord(sms).Flags & (SMSSync.SMSType.MSGFLAG_READ | (sent ? 0 : -1)));
        }

        /// <summary>
        /// A 90 s call keeps its duration only when connected, otherwise it imports as 0 s. Missed
        /// becomes IN_MISSED, and ToRecord must give back both direction and Connected.
        /// </summary>
        [Theory]
        [InlineData(CallDirection.Outgoing, true, CallType.OUT_ACCEPT, 90)]
        [InlineData(CallDirection.Outgoing, false, CallType.OUT_MISSED, 0)]
        [InlineData(CallDirection.Incoming, true, CallType.IN_ACCEPT, 90)]
        [InlineData(CallDirection.Missed, false, CallType.IN_MISSED, 0)]
        public void CallDirectionGivesCallTypeAndDuration(CallDirection direction, bool connected, CallType type, int seconds)
        {
            DateTime start = new DateTime(2010, 1, 2, 8, 0, 0);
            AlvaLorCallItem call = new AlvaLorCallItem();
            CallHistorySync.ToCall(new CallRecord { Number = "10086", StartTime = start, EndTime = start.AddSeconds(90), Direction = direction, Connected = connected }, call);
            Assert.Equal(type, call.CallType);
            Assert.Equal(seconds, (int)call.DurationTime.TotalSeconds);
            CallRecord back = MobileExportForm.ToRecord(call);
            Assert.Equal(new object[] { direction, connected }, new object[] { back.Direction, back.Connected });
        }

        [Fact]
        public void AppointmentKeepsItsTimesAndContactItsLabelsThroughTheExportFiles()
        {
            DateTime start = new DateTime(2010, 3, 5, 14, 0, 0);
            AlvaLorAppointmentItem item = new AlvaLorAppointmentItem();
            CalenderSync.ToAppointment(new AppointmentRecord { Subject = "会", Start = start, End = start.AddMinutes(45) }, item);
            Assert.Equal(new DateTime?[] { start, start.AddMinutes(45) }, new[] { item.StartDate, item.EndDate });
            // The import sets EndDate and leaves Duration at 0.
            Assert.Equal(0, item.Duration);
            item.Duration = 30;
            // Once Duration is nonzero, ToRecord takes End from Start plus Duration: 14:00 + 30
            // min = 14:30, not the stored 14:45.
            Assert.Equal(start.AddMinutes(30), MobileExportForm.ToRecord(item).End);

            Contact contact = new Contact();
            contact.LastName = "张";
            contact.FirstName = "三";
            contact.DisplayAs = "张三";
            contact.Note = "第一行\n第二行";
            contact.AddPhone(M8_CONTACT_LABEL.MOBILE, "13800138000");
            contact.AddPhone(M8_CONTACT_LABEL.HOME, "0756-1");
            contact.AddPhone(M8_CONTACT_LABEL.FAX, "0756-2");
            contact.AddEmail(M8_CONTACT_LABEL.WORK, "a@b.cn");
            contact.AddAddress(M8_CONTACT_LABEL.HOME, "路1号", "珠海", "广东", "中国", "519000");
            // The contact goes through vCard text and back, so the writer and the parser are
            // checked together.
            Contact back = ContactSync.ToContact(vCardTool.Parse(MobileExportForm.ToCard(contact).ToString()));
            Assert.Equal(new[] { "张", "三", "张三", "第一行\n第二行" }, new[] { back.LastName, back.FirstName, back.DisplayAs, back.Note });
            // Labels come back as numbers: MOBILE 1, HOME 4, FAX 16. The WORK email below comes
            // back as 8.
            Assert.Equal(new[] { "1:13800138000", "4:0756-1", "16:0756-2" }, back.Phone.ConvertAll(p => p.Label + ":" + p.PhoneNumber).ToArray());
            Assert.Equal(8, back.Email[0].Label);
            Assert.Equal(new[] { "4", "路1号", "珠海", "广东", "中国", "519000" },
                new[] { back.Address[0].Label.ToString(), back.Address[0].Street, back.Address[0].City, back.Address[0].State, back.Address[0].Country, back.Address[0].PostalCode });
        }

        [Fact]
        public void LanguageFileGivesTextsAndDefaultsAndReplacesPlaceholders()
        {
            string file = Path.GetTempFileName();
            // A line starting with '#' is skipped. Spaces around '=' are trimmed, but the space
            // inside the value is kept.
            File.WriteAllText(file, "# c\nText.Stop = 停 止\nText.Back=返回\n");
            LanguageManager lang = LanguageManager.GetInstance(file);
            Assert.Equal("停 止", lang.GetString("Text.Stop", "x"));
            Assert.Equal("默认", lang.GetString("Text.None", "默认"));
            Form form = new Form();
            // ApplyText replaces a %key% control text with that key's value.
            form.Controls.Add(new Label { Text = "%Text.Back%" });
            lang.ApplyText(form);
            Assert.Equal("返回", form.Controls[0].Text);
            // An empty path still yields the built-in texts.
            Assert.Equal("导入", LanguageManager.GetInstance("").GetString("Common.Button.Import", "x"));
        }
    }
}
