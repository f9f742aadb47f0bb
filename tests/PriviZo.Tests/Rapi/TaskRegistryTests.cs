using System;
using System.Collections.Generic;
using System.Text;
using M8Device;
using M8Device.Data;
using M8Device.PocketOutlook;
using Xunit;

namespace PriviZoTests.Rapi
{
    /// <summary>
    /// Tasks and the registry through CeRapiInvoke into the stand-in phone's agent DLL.
    /// </summary>
    public class TaskRegistryTests
    {
        [Fact]
        public void TasksAreSavedListedByDayAndDeleted()
        {
            StandInPhone.Start();
            TaskCollection tasks = TaskCollection.GetInstantiated();
            Task rent = new Task { Subject = "Pay rent", Body = "before noon", Importance = OlImportance.olImportanceHigh,
                StartDate = new DateTime(2031, 5, 1), DueDate = new DateTime(2031, 5, 3) };
            Task gym = new Task { Subject = "Gym", StartDate = new DateTime(2031, 6, 10), IsRecurring = true };
            gym.RecurrencePattern.RecurrenceType = RecurrenceType.olRecursWeekly;
            gym.RecurrencePattern.DayOfWeekmask = OlDaysOfWeek.olMonday;
            gym.RecurrencePattern.EndTime = new DateTime(2031, 6, 10, 20, 0, 0);
            // Each task is saved before its OID is read below.
            Assert.True(rent.Save());
            Assert.True(gym.Save());
            rent.Subject = "Rent paid";
            rent.Complete = true;
            // A second save of the same task updates it under its OID instead of adding another
            // task.
            Assert.True(rent.Save());

            List<Task> all = tasks.GetAllTask();
            Task read = all.Find(t => t.OID == rent.OID);
            Assert.Equal(new object[] { "Rent paid", "before noon", true, OlImportance.olImportanceHigh, new DateTime(2031, 5, 3) },
                new object[] { read.Subject, read.Body, read.Complete, read.Importance, read.DueDate });
            read = all.Find(t => t.OID == gym.OID);
            Assert.True(read.IsRecurring);
            Assert.Equal(OlDaysOfWeek.olMonday, read.RecurrencePattern.DayOfWeekmask);
            // The queried day lies between rent's start and due dates, and gym starts a month
            // later, so only rent is listed.
            Assert.Equal(new[] { rent.OID }, tasks.GetTasksByDay(new DateTime(2031, 5, 2), new DateTime(2031, 5, 2), false).ConvertAll(t => t.OID));

            Assert.True(rent.Delete());
            // A second delete of the same task fails, so Delete reports whether something was
            // removed.
            Assert.False(rent.Delete());
            Assert.True(tasks.Delete(new IntCollection { gym.OID }));
            Assert.False(tasks.Delete(new IntCollection { gym.OID }));
            // With nothing in range, GetTasksByDay returns null, not an empty list.
            Assert.Null(tasks.GetTasksByDay(new DateTime(2031, 1, 1), new DateTime(2031, 12, 31), false));
        }

        [Fact]
        public void RegistryKeysAndValuesAreBrowsed()
        {
            StandInPhone.Start();
            RegistryKey root = new RegistryKey(Registry.LocalMachine, @"\");
            // Sub-key lookup ignores case ("ident" finds Ident), and FullPath ends with a
            // backslash.
            KeyItem ident = root.GetSubKey("ident");
            Assert.Equal(@"\Ident\", ident.FullPath);
            Assert.False(ident.IsSubKey);
            Assert.True(root.GetSubKey("Software").IsSubKey);
            ValueItem name = new RegistryKey(Registry.LocalMachine, ident.FullPath, RegistryType.Value).GetSubValue("NAME");
            Assert.Equal(RegistryValueType.REG_SZ, name.ValueType);
            // REG_SZ data is UTF-16 with its terminating null included in ValueData.
            Assert.Equal(global::M8Phone.Phone.Model + "\0", Encoding.Unicode.GetString(name.ValueData));
            // A missing key yields an empty KeyCollection rather than an exception.
            Assert.Empty(new RegistryKey(Registry.CurrentUser, @"\No\Such\Key").KeyCollection);
        }
    }
}
