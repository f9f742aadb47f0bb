using System.Collections.Generic;
using System.Linq;
using PriviZo.Dll.FileManager;
using Xunit;

namespace PriviZoTests.FileManagerTests
{
    public class HistoryManageTests
    {
        /// <summary>
        /// Each key is stored with its upper-case form as the value, so the entry for "c" has the
        /// value "C".
        /// </summary>
        private static HistoryManage Filled(int capacity, params string[] keys)
        {
            HistoryManage history = new HistoryManage(capacity);
            foreach (string key in keys)
                history.Add(key, key.ToUpper());
            return history;
        }

        [Fact]
        public void A_full_history_drops_the_oldest_entry_and_keeps_its_order_across_the_ring()
        {
            // Five adds into capacity 3 leave c, d, e. "a" and "b" fall off the oldest end, and
            // "e" stays current.
            HistoryManage history = Filled(3, "a", "b", "c", "d", "e");
            Assert.Equal(3, history.Capacity);
            Assert.Equal(3, history.Count);
            Assert.Equal("e", history.Current);
            // The back list runs newest first, so it starts with the entry just behind the current
            // one.
            Assert.Equal(new[] { "d", "c" }, history.GetBackList().Select(p => p.Key));
            Assert.Equal("C", history.GetBackList()[1].Value);
            Assert.Equal("c", history.Back(2));
            // After Back(2) the current entry is "c". The forward list then runs oldest first,
            // from "d" to "e", and Forward(2) lands on its last entry.
            Assert.Equal(new[] { "d", "e" }, history.GetForwardList().Select(p => p.Key));
            Assert.Equal("e", history.Forward(2));
            Assert.Equal(20, new HistoryManage().Capacity);
        }

        [Fact]
        public void Adding_after_going_back_cuts_off_the_forward_list()
        {
            HistoryManage history = Filled(5, "a", "b", "c", "d");
            // Going back two from "d" makes "b" current and leaves "c" and "d" ahead. Adding "x"
            // discards both, leaving a, b, x.
            history.Back(2);
            Assert.Equal(2, history.ForwardListCount);
            history.Add("x", "X");
            Assert.Equal(0, history.ForwardListCount);
            Assert.Equal(3, history.Count);
            Assert.Equal(new[] { "b", "a" }, history.GetBackList().Select(p => p.Key));
            Assert.Null(history.Forward());
        }

        [Fact]
        public void Back_and_forward_stop_at_the_ends_and_every_move_is_told_with_its_kind()
        {
            HistoryManage history = new HistoryManage(4);
            List<ChangedType> told = new List<ChangedType>();
            history.ItemChanged += (s, e) => told.Add(e.ChangedType);
            Assert.Null(history.Current);
            Assert.Null(history.Back());
            Assert.Equal(0, history.Count);

            history.Add("a", "A");
            history.Add("b", "B");
            // A move past either end returns null and neither moves nor raises ItemChanged. That
            // is why only one Back and one Forward appear in the event list.
            Assert.Null(history.Back(2));
            Assert.Equal("a", history.Back());
            Assert.Null(history.Back());
            Assert.Equal(0, history.BackListCount);
            Assert.Null(history.Forward(2));
            Assert.Equal("b", history.Forward());
            Assert.Null(history.Forward());
            history.Clear();
            Assert.Equal(0, history.Count);
            Assert.Null(history.Current);
            Assert.Equal("Add Add Back Forward Clear", string.Join(" ", told));
        }
    }
}
