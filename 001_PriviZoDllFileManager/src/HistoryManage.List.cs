using System.Collections.Generic;

namespace PriviZo.Dll.FileManager
{
    /// <summary>
    /// What changed in the history.
    /// </summary>
    public enum ChangedType
    {
        Add,
        Back,
        Forward,
        Clear
    }

    public delegate void ItemChangedEventHandler(object sender, ItemChangedEventArgs e);

    /// <summary>
    /// The history is a ring over the fixed slots: mHeadIndex is the oldest entry, mTailIndex the
    /// newest, mCurrentIndex the one shown; the entries after it are the forward list.
    /// </summary>
    public partial class HistoryManage
    {
        #region Public Methods
        /// <summary>
        /// Makes (key, value) the current entry after the current one. The forward list is cut off;
        /// when all slots are used the oldest entry is dropped.
        /// </summary>
        public void Add(string key, string value)
        {
            int next = (mCurrentIndex + 1) % Capacity;
            if (mHeadIndex == -1)
                mHeadIndex = next;
            else if (next == mHeadIndex)
                mHeadIndex = (mHeadIndex + 1) % Capacity;
            mLstHistory[next] = new KeyValuePair<string, string>(key, value);
            mCurrentIndex = mTailIndex = next;
            OnItemChanged(ChangedType.Add);
        }

        public string Back()
        {
            return Back(1);
        }

        /// <summary>
        /// Goes back the given number of entries and returns the new current key, or null (and
        /// stays) when the back list is shorter.
        /// </summary>
        public string Back(int steps)
        {
            if (steps < 1 || steps > BackListCount)
                return null;
            mCurrentIndex = (mCurrentIndex - steps + Capacity) % Capacity;
            OnItemChanged(ChangedType.Back);
            return Current;
        }

        public string Forward()
        {
            return Forward(1);
        }

        /// <summary>
        /// Goes forward the given number of entries and returns the new current key, or null (and
        /// stays) when the forward list is shorter.
        /// </summary>
        public string Forward(int steps)
        {
            if (steps < 1 || steps > ForwardListCount)
                return null;
            mCurrentIndex = (mCurrentIndex + steps) % Capacity;
            OnItemChanged(ChangedType.Forward);
            return Current;
        }

        /// <summary>
        /// The entries before the current one, the nearest first.
        /// </summary>
        public List<KeyValuePair<string, string>> GetBackList()
        {
            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
            for (int i = 1; i <= BackListCount; i++)
                list.Add(mLstHistory[(mCurrentIndex - i + Capacity) % Capacity]);
            return list;
        }

        /// <summary>
        /// The entries after the current one, the nearest first.
        /// </summary>
        public List<KeyValuePair<string, string>> GetForwardList()
        {
            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
            for (int i = 1; i <= ForwardListCount; i++)
                list.Add(mLstHistory[(mCurrentIndex + i) % Capacity]);
            return list;
        }

        public void Clear()
        {
            mCurrentIndex = mHeadIndex = -1;
            mTailIndex = Capacity - 1;
            OnItemChanged(ChangedType.Clear);
        }
        #endregion

        private void OnItemChanged(ChangedType type)
        {
            if (ItemChanged != null)
            {
                ItemChangedEventArgs e = new ItemChangedEventArgs();
                e.ChangedType = type;
                ItemChanged(this, e);
            }
        }
    }
}
