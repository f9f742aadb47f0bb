/*
 * Keeps the folders visited as a fixed ring of (path, name) pairs: head, current and tail index
 * into the circular list, every count is a distance taken modulo Capacity, and head -1 means
 * empty.
 */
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
            get { return mChangedType; }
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
            get { return mLstHistory.Count; }
        }

        public int Count
        {
            // Example: capacity 20, head 18, tail 2 gives (2 - 18 + 20) % 20 + 1 = 5 entries,
            // wrapping past the end.
            get { return mHeadIndex == -1 ? 0 : (mTailIndex - mHeadIndex + Capacity) % Capacity + 1; }
        }

        public string Current
        {
            get { return mCurrentIndex == -1 ? null : mLstHistory[mCurrentIndex].Key; }
        }

        public int BackListCount
        {
            // Steps from the oldest entry to the current one; ForwardListCount likewise counts
            // from current to tail.
            get { return mHeadIndex == -1 ? 0 : (mCurrentIndex - mHeadIndex + Capacity) % Capacity; }
        }

        public int ForwardListCount
        {
            get { return mHeadIndex == -1 ? 0 : (mTailIndex - mCurrentIndex + Capacity) % Capacity; }
        }
        #endregion

        #region Events
        public event ItemChangedEventHandler ItemChanged;
        #endregion

        #region Construction Methods
        public HistoryManage():this(mDefaultCapacity)
        {
        }

        public HistoryManage(int capacity)
        {
            mLstHistory = new List<KeyValuePair<string, string>>(capacity);

            // Every slot is filled with an empty pair so indices into the ring are valid from the
            // start.
            for (int i = 0; i < mLstHistory.Capacity; i++)
            {
                mLstHistory.Add(new KeyValuePair<string, string>(string.Empty, string.Empty));
            }

            mCurrentIndex = -1;
            mHeadIndex = -1;
            mTailIndex = capacity - 1;
        }

        #endregion
    }
}
