using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using M8Device;
using M8Device.Generic;
using M8Device.Phone;
using M8Device.PocketOutlook;
using M8Device.SMS;
using Xunit;

namespace PriviZoTests.M8Device
{
    public class RecordTests
    {
        /// <summary>
        /// Notes parsed from this RTF are expected to read as "备注\r\nline2", with \par becoming
        /// CRLF.
        /// </summary>
        private const string RtfNote = @"{\rtf1\ansi\ansicpg936{\fonttbl{\f0\fnil\fcharset134 SimSun;}}\f0 \'b1\'b8\'d7\'a2\par line2}";

        /// <summary>
        /// A payload as the phone writes it: ints, strings and length-prefixed blocks in order.
        /// </summary>
        private static byte[] Record(params object[] values)
        {
            // Any value that is neither int nor string must be a byte[] and is written as a
            // length-prefixed block. Nesting Record calls builds records inside records.
            ByteWriter writer = new ByteWriter();
            foreach (object value in values)
            {
                if (value is int)
                    writer.Write((int)value);
                else if (value is string)
                    writer.Write((string)value);
                else
                    writer.Write((byte[])value);
            }
            return writer.Buffer;
        }

        [Fact]
        public void ContactRecordsFromThePhoneParseIntoTheirFields()
        {
            using (FakePhone phone = new FakePhone())
            {
                // This answer has status 2 with two records and Refresh still returns true. The
                // status-1 answer to GetCallRecords below makes Refresh fail.
                phone.Answer(Function.GetAllContact, 2, Record(
                    Record(0x1000, 7, 0x1001, "家人, 朋友", 0x1002, "魅族", 0x1005, "三", 0x1006, "张", 0x1007, "张三",
                        0x1008, "2001-02-03 00:00:00", 0x1009, Encoding.ASCII.GetBytes(RtfNote),
                        0x100A, 2, Record(1, "13800000000", 4, "010-1234"),
                        0x100D, 1, Record(8, "北京", "北京市", "中国", "长安街 1 号", "100000")),
                    Record(0x1000, 8, 0x1007, "李四", 0x1008, "")));
                Assert.True(ContactCollection.Instance.Refresh());

                Contact c = ContactCollection.Instance.GetContactByID(7);
                Assert.Equal("家人, 朋友", c.Groups);
                Assert.Equal("魅族", c.CompanyName);
                Assert.Equal("张三", c.LastName + c.FirstName);
                Assert.Equal("张三", c.DisplayAs);
                Assert.Equal(new DateTime(2001, 2, 3), c.Birthday);
                Assert.Equal("备注\r\nline2", c.Note);
                Assert.Equal(4, c.Phone[1].Label);
                Assert.Equal("010-1234", c.Phone[1].PhoneNumber);
                Assert.Equal("长安街 1 号", c.Address[0].Street);
                Assert.Equal("北京", c.Address[0].City);
                Assert.Equal("100000", c.Address[0].PostalCode);
                Assert.Null(ContactCollection.Instance.GetContactByID(8).Birthday);
            }
        }

        [Fact]
        public void SmsCallAndAppointmentRecordsFromThePhoneParseIntoTheirFields()
        {
            using (FakePhone phone = new FakePhone())
            {
                // SMS fields are index/value pairs. The value at index 9, 41, is the ID that
                // GetSmsByID looks up.
                phone.Answer(Function.GetAllSms, 0, Record(Record(0, "13800000000", 1, 2, 2, 1, 3, 8,
                    4, "2009-03-04 05:06:07", 5, "你好", 6, "2009-03-04 05:06:00", 7, "x", 8, "g", 9, 41, 10, 3)));
                // The duration is in seconds: 3725 s is 1 h 2 min 5 s.
                phone.Answer(Function.GetCallRecords, 0, Record(Record(0, "10086", 1, "2009-03-04 05:06:07",
                    2, 1, 3, 3725, 4, 2, 5, 9, 6, 51)));
                // Categories are split so that each name lands in Catoriages. The trailing ';' of
                // the recipient list is dropped when read.
                phone.Answer(Function.GetAllCalendar, 0, Record(Record(0, 61, 1, "工作, 私人", 2, "会议",
                    3, "2009-03-04 09:00:00", 4, "室", 6, "2009-03-04 10:30:00", 7, 0, 8, 2, 9, 1,
                    10, Encoding.ASCII.GetBytes(RtfNote), 11, "a@b;c@d;", 13, -1, 15, 10, 16, 4, 17, 1, 25, 2, 30, -1),
                    Record(0, 62, 2, "待定", 3, "4501-01-01 00:00:00")));

                Assert.True(AlvaLorSmsCollection.Instance.Refresh());
                AlvaLorSms sms = AlvaLorSmsCollection.Instance.GetSmsByID(41);
                Assert.Equal("13800000000", sms.MobileNumber);
                Assert.Equal(SmsSendState.Success, sms.SendState);
                Assert.True(sms.IsSendOrRecv);
                Assert.Equal(SmsType.SMS, sms.SmsType);
                Assert.Equal(new DateTime(2009, 3, 4, 5, 6, 7), sms.Time);
                Assert.Equal("你好", sms.Content);
                Assert.Equal(new DateTime(2009, 3, 4, 5, 6, 0), sms.NetTime);
                Assert.Equal("x|g|3", sms.ExtraInfo + "|" + sms.GroupName + "|" + sms.AutoIndex);

                Assert.True(AlvaLorCallCollection.Instance.Refresh());
                AlvaLorCallItem call = (AlvaLorCallItem)AlvaLorCallCollection.Instance.Single();
                Assert.Equal("10086", call.CallMobileNumber);
                Assert.Equal(new DateTime(2009, 3, 4, 5, 6, 7), call.CallTimeStamp);
                Assert.Equal(CallType.OUT_ACCEPT, call.CallType);
                Assert.Equal(new TimeSpan(1, 2, 5), call.DurationTime);
                Assert.Equal("2|9|51", call.RingCount + "|" + call.AutoIndex + "|" + call.ItemID);

                Assert.True(AlvaLorAppointmentCollection.Instance.Refresh());
                AlvaLorAppointmentItem item = AlvaLorAppointmentCollection.Instance.FindAppointmentByID(61);
                Assert.Equal("会议", item.Subject);
                Assert.Equal("室", item.Location);
                Assert.Equal("工作, 私人", item.Categories);
                Assert.True(AlvaLorAppointmentCollection.Instance.Catoriages.Contains("私人"));
                Assert.Equal(new DateTime(2009, 3, 4, 9, 0, 0), item.StartDate);
                Assert.Equal(new DateTime(2009, 3, 4, 10, 30, 0), item.EndDate);
                Assert.Equal("2|1", (int)item.BusyStatus + "|" + (int)item.Sensitivity);
                Assert.Equal("备注\r\nline2", item.Body);
                Assert.Equal("a@b;c@d", item.Recipients);
                Assert.True(item.ReminderSet && item.IsRecurring && !item.AllDayEvent);
                Assert.Equal("10|4", item.ReminderMinutesBeforeStart + "|" + item.ReminderOptions);
                Assert.Equal(RecurrenceType.olRecursWeekly, item.RecurrencePattern.RecurrenceType);
                Assert.Equal(OlDaysOfWeek.olMonday, item.RecurrencePattern.DayOfWeekmask);
                AlvaLorAppointmentItem undated = AlvaLorAppointmentCollection.Instance.FindAppointmentByID(62);
                Assert.Equal("待定", undated.Subject);
                Assert.Null(undated.StartDate);

                // Deletes the phone answers with an error status keep the call and the appointment.
                phone.Answer(Function.DeleteCallRecords, 2, new byte[0]);
                phone.Answer(Function.DeleteAppointments, -1, new byte[0]);
                AlvaLorCallCollection.Instance.BeginEdit();
                call.Delete();
                AlvaLorCallCollection.Instance.EndEdit();
                AlvaLorAppointmentCollection.Instance.BeginEdit();
                item.Delete();
                AlvaLorAppointmentCollection.Instance.EndEdit();
                Assert.Contains(call, AlvaLorCallCollection.Instance);
                Assert.Contains(item, AlvaLorAppointmentCollection.Instance);
                // A call read the phone fails keeps the list and says so.
                phone.Answer(Function.GetCallRecords, 1, new byte[0]);
                Assert.False(AlvaLorCallCollection.Instance.Refresh());
                Assert.Contains(call, AlvaLorCallCollection.Instance);
            }
        }

        [Fact]
        public void ContactNoteIsSentAsRtfInCodePage936AndReadsBackAsItsText()
        {
            using (FakePhone phone = new FakePhone())
            {
                byte[] note = null;
                // This handler walks the update request. It expects a record block starting with
                // two zero ints for a contact not yet on the phone, then tag/string pairs until
                // tag 0x1009, whose value is a byte block.
                phone.Answers[Function.UpdateContact] = payload =>
                {
                    ByteReader reader = new ByteReader(ref payload);
                    byte[] record = reader.ReadByteArray();
                    ByteReader fields = new ByteReader(ref record);
                    Assert.Equal(0, fields.ReadInt32());
                    Assert.Equal(0, fields.ReadInt32());
                    while (note == null)
                    {
                        if (fields.ReadInt32() == 0x1009)
                            note = fields.ReadByteArray();
                        else
                            fields.ReadString();
                    }
                    // The reply carries 9, which the contact takes as its ItemId.
                    return new KeyValuePair<int, byte[]>(0, Record(9));
                };
                Contact contact = new Contact();
                contact.DisplayAs = "王五";
                contact.Note = "备注\r\n第二行 {a\\b}";
                ContactCollection.Instance.Add(contact);
                Assert.True(contact.Update());
                Assert.Equal(9, contact.ItemId);

                // Every note byte is ASCII. Non-ASCII text, braces and the backslash must all go
                // out escaped for the note to parse back unchanged.
                Assert.DoesNotContain(note, b => b >= 0x80);
                Contact back = new Contact();
                back.TryParse(Record(0x1009, note));
                Assert.Equal(contact.Note, back.Note);
            }
        }

        [Fact]
        public void XmlBackupOfEachCollectionGivesBackWhatWasWritten()
        {
            // The finally block removes the temp file even when an assert fails.
            string file = Path.GetTempFileName();
            try
            {
                Contact contact = new Contact();
                contact.ItemId = 3;
                contact.DisplayAs = "张三";
                contact.Groups = "家人";
                contact.Note = "备注";
                contact.Birthday = new DateTime(2001, 2, 3);
                contact.AddPhone(M8_CONTACT_LABEL.MOBILE, "13800000000");
                contact.AddAddress(M8_CONTACT_LABEL.HOME, "长安街", "北京", "北京市", "中国", "100000");
                Assert.True(ContactCollection.Instance.WriteToXml(file, new List<Contact> { contact }));
                // ReadFromXml returns new objects, so the contact is checked field by field with
                // Compare.
                Assert.True(ContactCollection.Compare(contact, ContactCollection.Instance.ReadFromXml(file).Single()));

                AlvaLorAppointmentItem item = new AlvaLorAppointmentItem();
                item.Subject = "会议";
                item.Body = "备注";
                item.StartDate = new DateTime(2009, 3, 4, 9, 0, 0);
                item.EndDate = new DateTime(2009, 3, 4, 10, 30, 0);
                item.IsRecurring = true;
                item.Duration = 90;
                item.ReminderSet = true;
                item.RecurrencePattern.RecurrenceType = RecurrenceType.olRecursMonthly;
                Assert.True(AlvaLorAppointmentCollection.Instance.WriteToXml(file, new List<AlvaLorAppointmentItem> { item }));
                AlvaLorAppointmentItem item2 = AlvaLorAppointmentCollection.Instance.ReadFromXml(file).Single();
                Assert.Equal("会议|备注|True|90|True", item2.Subject + "|" + item2.Body + "|" + item2.IsRecurring + "|" + item2.Duration + "|" + item2.ReminderSet);
                Assert.Equal(item.StartDate, item2.StartDate);
                Assert.Equal(item.EndDate, item2.EndDate);
                Assert.Equal(RecurrenceType.olRecursMonthly, item2.RecurrencePattern.RecurrenceType);

                AlvaLorSms sms = new AlvaLorSms();
                sms.MobileNumber = "13800000000";
                sms.Content = "你好";
                sms.Time = new DateTime(2009, 3, 4, 5, 6, 7);
                sms.SendState = SmsSendState.Success;
                sms.IsSendOrRecv = true;
                sms.GroupName = "g";
                Assert.True(AlvaLorSmsCollection.Instance.WriteToXml(file, new List<AlvaLorSms> { sms }));
                AlvaLorSms sms2 = AlvaLorSmsCollection.Instance.ReadFromXml(file).Single();
                Assert.Equal("13800000000|你好|Success|True|g", sms2.MobileNumber + "|" + sms2.Content + "|" + sms2.SendState + "|" + sms2.IsSendOrRecv + "|" + sms2.GroupName);
                Assert.Equal(sms.Time, sms2.Time);

                AlvaLorCallItem call = new AlvaLorCallItem();
                call.CallMobileNumber = "10086";
                call.CallTimeStamp = new DateTime(2009, 3, 4, 5, 6, 7);
                call.CallType = CallType.IN_MISSED;
                call.DurationTime = TimeSpan.FromSeconds(65);
                call.RingCount = 2;
                Assert.True(AlvaLorCallCollection.Instance.WriteToXml(file, new List<AlvaLorCallItem> { call }));
                AlvaLorCallItem call2 = AlvaLorCallCollection.Instance.ReadFromXml(file).Single();
                // A 65-second duration prints as 00:01:05.
                Assert.Equal("10086|IN_MISSED|00:01:05|2", call2.CallMobileNumber + "|" + call2.CallType + "|" + call2.DurationTime + "|" + call2.RingCount);
                Assert.Equal(call.CallTimeStamp, call2.CallTimeStamp);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
