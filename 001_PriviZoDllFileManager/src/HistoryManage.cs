using System.Collections.Generic;

namespace PriviZo.Dll.FileManager
{
    /// <summary>
    /// Event param
    /// </summary>
    public class ItemChangedEventArgs
    {
        private ChangedType mChangedType;

        public ChangedType ChangedType
        {
            set { mChangedType = value; }
        }
    }

    public partial class HistoryManage
    {
        private const int mDefaultCapacity = 20;

        private int mCurrentIndex = -1,
            mHeadIndex = -1,
            mTailIndex = -1;

        private List<KeyValuePair<string, string>> mLstHistory = null;

        #region Public Propertys
        public int Capacity
        {
            get;
        }

        public int Count
        {
            get;
        }

        public string Current
        {
            get;
        }

        public int BackListCount
        {
            get;
        }

        public int ForwardListCount
        {
            get;
        }
        #endregion

        #region Events
        public event ItemChangedEventHandler ItemChanged;
        #endregion

        #region Construction Methods
        /// <summary>
        /// Uses the default capacity of 20 entries.
        /// </summary>
        public HistoryManage():this(mDefaultCapacity)
        {
        }

        public HistoryManage(int capacity)
        {
            // The list is created with the given capacity, and the loop below fills every slot
            // with empty pairs.
            mLstHistory = new List<KeyValuePair<string, string>>(capacity);

            // Loops to the list's Capacity, not its Count, so all slots exist up front and can be
            // reached by index.
            for (int i = 0; i < mLstHistory.Capacity; i++)
            {
                mLstHistory.Add(new KeyValuePair<string, string>(string.Empty, string.Empty));
            }

            mCurrentIndex = -1;
            mHeadIndex = -1;
            // The tail starts at the last slot while current and head stay at -1, marking the
            // history as empty.
            mTailIndex = capacity - 1;
        }

        #endregion
    }
}
