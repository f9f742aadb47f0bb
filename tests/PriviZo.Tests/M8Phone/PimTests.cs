using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using M8Device;
using M8Device.Generic;
using M8Device.Phone;
using M8Device.PocketOutlook;
using M8Device.SMS;
using Xunit;

namespace PriviZoTests.M8Phone
{
    public class PimTests
    {
        /// <summary>
        /// Per-run tag so each test finds its own items on the shared phone.
        /// </summary>
        private static readonly string Tag = Guid.NewGuid().ToString("N").Substring(0, 8);

        [Fact]
        public void ContactsAreAddedUpdatedLookedUpByNumberAndDeleted()
        {
            StandInPhone.Start();
            ContactCollection contacts = ContactCollection.Instance;
            contacts.Refresh();
            Contact contact = contacts.AddNew();
            contact.LastName = "张";
            contact.FirstName = "三" + Tag;
            contact.DisplayAs = "张三" + Tag;
            contact.Note = "备注";
            // The number is stored with a space after the 139 prefix, to check lookup ignores
            // formatting.
            string number = new Random().Next(10000000, 99999999).ToString();
            contact.AddPhone(M8_CONTACT_LABEL.MOBILE, "139 " + number);
            Assert.True(contact.Update());
            int id = contact.ItemId;
            // The first Update assigns a nonzero ID. Later Updates, in or out of an edit block,
            // keep the same ID.
            Assert.NotEqual(0, id);
            contact.CompanyName = "魅族";
            Assert.True(contact.Update());
            Assert.Equal(id, contact.ItemId);
            contacts.BeginEdit();
            contact.Note = "备注二";
            Assert.True(contact.Update());
            contacts.EndEdit();

            Assert.True(contacts.Refresh());
            Contact read = contacts.GetContactByID(id);
            Assert.Equal(new[] { "魅族", "张三" + Tag, "备注二" }, new[] { read.CompanyName, read.DisplayAs, read.Note });
            // Lookup matches despite the +86 prefix and the space, and returns the same instance
            // as GetContactByID.
            Assert.Same(read, contacts.GetContactByTelNumber("+86139" + number));
            Assert.True(read.Delete());
            // Delete removes the item from the collection at once, not only after Refresh. A
            // second Delete fails.
            Assert.False(contacts.Contains(id));
            Assert.True(contacts.Refresh());
            Assert.False(contacts.Contains(id));
            Assert.False(read.Delete());
        }

        [Fact]
        public void GroupsAreAddedRenamedAndDeletedWithTheirContacts()
        {
            StandInPhone.Start();
            ContactCollection contacts = ContactCollection.Instance;
            contacts.Refresh();
            string group = "组" + Tag, renamed = group + "改";
            // Both names are added as groups.
            Assert.True(contacts.AddGroup(group, renamed + "乙"));
            Assert.Contains(contacts.GetGroups(), g => g.GroupName == group);
            Contact contact = contacts.AddNew();
            contact.DisplayAs = group;
            contact.Groups = group;
            Assert.True(contact.Update());

            // Renaming moves the contacts of the group along with it.
            Assert.True(contacts.UpdateGroup(group, 0, renamed, 1));
            Assert.Equal(new[] { renamed, renamed + "乙" }, contacts.GetGroups().Select(g => g.GroupName).Where(n => n.StartsWith(group)).OrderBy(n => n));
            contacts.Refresh();
            Assert.Equal(renamed, contacts.GetContactByID(contact.ItemId).Groups);

            Assert.True(contacts.DeleteGroup(renamed, renamed + "乙"));
            Assert.DoesNotContain(contacts.GetGroups(), g => g.GroupName == renamed);
            contacts.Refresh();
            // Deleting a group leaves its contacts with an empty group.
            Assert.Equal(string.Empty, contacts.GetContactByID(contact.ItemId).Groups);
            Assert.True(contacts.GetContactByID(contact.ItemId).Delete());
        }

        [Fact]
        public void AppointmentsAreAddedReadExpandedAndDeleted()
        {
            StandInPhone.Start();
            AlvaLorAppointmentCollection calendar = AlvaLorAppointmentCollection.Instance;
            calendar.Refresh();
            calendar.BeginEdit();
            AlvaLorAppointmentItem weekly = calendar.AddNew();
            weekly.Subject = "周会" + Tag;
            // A Monday at 9:00 lasting 90 minutes, so the end reads back as 10:30.
            weekly.StartDate = new DateTime(2009, 3, 2, 9, 0, 0);
            weekly.Duration = 90;
            weekly.IsRecurring = true;
            weekly.RecurrencePattern.RecurrenceType = RecurrenceType.olRecursWeekly;
            AlvaLorAppointmentItem once = calendar.AddNew();
            once.Subject = "一次" + Tag;
            once.StartDate = new DateTime(2009, 3, 5, 14, 0, 0);
            once.EndDate = new DateTime(2009, 3, 5, 15, 0, 0);
            calendar.EndEdit();
            int weeklyId = weekly.ItemId, onceId = once.ItemId;
            Assert.NotEqual(0, weeklyId);

            Assert.True(calendar.Refresh());
            AlvaLorAppointmentItem read = calendar.FindAppointmentByID(weeklyId);
            Assert.Equal(weekly.Subject, read.Subject);
            Assert.Equal(new DateTime(2009, 3, 2, 10, 30, 0), read.EndDate);
            List<AlvaLorAppointmentItem> march = calendar.GetAppointmentByDate(read, new DateTime(2009, 3, 1), new DateTime(2009, 3, 31), true);
            // Weekly from 2 March gives every Monday in March: 2, 9, 16, 23, 30.
            Assert.Equal(new[] { 2, 9, 16, 23, 30 }, march.Select(a => a.StartDate.Value.Day));
            // Every two weeks until 16 March.
            read.RecurrencePattern.Interval = 2;
            read.RecurrencePattern.NoEndDate = false;
            read.RecurrencePattern.PatternEndDate = new DateTime(2009, 3, 16);
            Assert.Equal(new[] { 2, 16 }, calendar.GetAppointmentByDate(read, new DateTime(2009, 3, 1), new DateTime(2009, 3, 31), true).Select(a => a.StartDate.Value.Day));
            // 14:00 to 15:00 reads back as a 60-minute Duration.
            Assert.Equal(60, calendar.FindAppointmentByID(onceId).Duration);
            Assert.Single(calendar.GetAppointmentByDate(calendar.FindAppointmentByID(onceId), new DateTime(2009, 3, 5), new DateTime(2009, 3, 6), true));
            Assert.Empty(calendar.GetAppointmentByDate(calendar.FindAppointmentByID(onceId), new DateTime(2009, 2, 1), new DateTime(2009, 2, 28), true));

            calendar.BeginEdit();
            read.Delete();
            calendar.FindAppointmentByID(onceId).Delete();
            calendar.EndEdit();
            calendar.Refresh();
            Assert.DoesNotContain(calendar, a => a.ItemId == weeklyId || a.ItemId == onceId);

            // The phone refuses to delete what it no longer holds: the appointment stays.
            calendar.Add(read);
            // The item was added back only locally, so the phone refuses the delete. The Refresh
            // at the end brings the collection back in line with the phone.
            calendar.BeginEdit();
            read.Delete();
            calendar.EndEdit();
            Assert.Contains(read, calendar);
            calendar.Refresh();
        }

        [Fact]
        public void CallRecordsAreAddedReadAndDeleted()
        {
            StandInPhone.Start();
            AlvaLorCallCollection calls = AlvaLorCallCollection.Instance;
            calls.Refresh();
            // 3725 s is 1 h 2 min 5 s, which checks that durations over an hour survive.
            AlvaLorCallItem call = new AlvaLorCallItem
            {
                CallMobileNumber = "10086" + Tag, CallTimeStamp = new DateTime(2009, 3, 4, 5, 6, 7),
                CallType = CallType.OUT_ACCEPT, DurationTime = TimeSpan.FromSeconds(3725), RingCount = 2
            };
            calls.BeginEdit();
            calls.Add(call);
            calls.EndEdit();
            // The ID is assigned at EndEdit.
            Assert.NotEqual(0, call.ItemID);

            Assert.True(calls.Refresh());
            AlvaLorCallItem read = calls.Cast<AlvaLorCallItem>().Single(c => c.ItemID == call.ItemID);
            Assert.Equal(call.CallMobileNumber, read.CallMobileNumber);
            Assert.Equal(new object[] { call.CallTimeStamp, CallType.OUT_ACCEPT, call.DurationTime, 2 },
                new object[] { read.CallTimeStamp, read.CallType, read.DurationTime, read.RingCount });
            calls.BeginEdit();
            read.Delete();
            calls.EndEdit();
            calls.Refresh();
            Assert.DoesNotContain(calls, c => c.ItemID == call.ItemID);

            // The phone refuses to delete what it no longer holds: the record stays.
            calls.Add(read);
            // read was re-added only locally, so the delete must fail and leave it in place.
            calls.BeginEdit();
            read.Delete();
            calls.EndEdit();
            Assert.Contains(read, calls);
            calls.Refresh();
        }

        [Fact]
        public void SmsAreAddedReadDeletedAndFollowThePhonesNotices()
        {
            StandInPhone.Start();
            AlvaLorSmsCollection messages = AlvaLorSmsCollection.Instance;
            messages.Refresh();
            messages.BeginEdit();
            AlvaLorSms sms = messages.AddNew();
            sms.MobileNumber = "138 " + Tag;
            sms.Content = "你好" + Tag;
            sms.SmsType = SmsType.SMS;
            messages.EndEdit();
            int id = sms.ItemId;
            Assert.NotEqual(0, id);
            // The number keeps its space exactly as typed.
            Assert.Equal("138 " + Tag, sms.MobileNumber);
            Assert.True(messages.Refresh());
            Assert.Equal(new[] { "138 " + Tag, "你好" + Tag }, new[] { messages.GetSmsByID(id).MobileNumber, messages.GetSmsByID(id).Content });

            // Another program on the PC adds and deletes one: the collection follows the SmsNotify pushes,
            // also while a message of its own is not yet sent (ID 0).
            AlvaLorSms draft = messages.AddNew();
            // Laid out as the AddSms request expects: ID 0, number, an int field and text. The
            // record is then nested as a byte block in the request.
            ByteWriter record = new ByteWriter();
            record.Write(0);
            record.Write("10086");
            record.Write(5);
            record.Write("通知" + Tag);
            ByteWriter request = new ByteWriter();
            request.Write(record.Buffer);
            byte[] reply;
            Assert.Equal(0, Device.Instance.Command.Invoke(Function.AddSms, request.Buffer, out reply));
            // The new ID is the int at offset 4 of the reply.
            int other = BitConverter.ToInt32(reply, 4);
            // The notice arrives asynchronously, so this polls for up to 5 s.
            Assert.True(SpinWait.SpinUntil(() => messages.GetSmsByID(other) != null && messages.GetSmsByID(other).Content == "通知" + Tag, 5000));
            Assert.Equal(0, Device.Instance.Command.Invoke(Function.DeleteSms, BitConverter.GetBytes(other), out reply));
            Assert.True(SpinWait.SpinUntil(() => !messages.Contains(other), 5000));
            draft.Delete();

            AlvaLorSms read = messages.GetSmsByID(id);
            messages.BeginEdit();
            read.Delete();
            messages.EndEdit();
            messages.Refresh();
            Assert.Null(messages.GetSmsByID(id));

            // The phone refuses to delete a message it does not hold: the message stays.
            read.ItemId = -1;
            // ID -1 is one the phone does not hold.
            messages.Add(read);
            messages.BeginEdit();
            read.Delete();
            messages.EndEdit();
            Assert.Contains(read, messages);
            messages.Refresh();
        }
    }
}
