/*
 * Keeps TextItem objects in a private list and hands that same list to the NdItemList base through
 * the Items override, so list operations from the base act on it. The non-generic IList and
 * ICollection members forward to the typed Count and indexer. The OnPropertyChanged override
 * passes whatever event args it receives to this collection's PropertyChanged subscribers
 * unchanged.
 */
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;

namespace DalneVik.PelriRix
{
    public  class TextItemCollection:NdItemList<TextItem>,IList,INotifyPropertyChanged
    {
        private List<TextItem> mTextItemList;
        private PropertyChangedEventHandler propertyChangedHandler;


        public TextItemCollection()
        {
            mTextItemList = new List<TextItem>();
        }

        #region 公共属性

        public int Count
        {
            get { return mTextItemList.Count; }
        }

        public TextItem this[int index]
        {
            get { return mTextItemList[index]; }
            set { mTextItemList[index] = value; }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region 显式实现

        bool IList.IsFixedSize
        {
            get { return false; }
        }

        bool IList.IsReadOnly
        {
            get { return false; }
        }

        object IList.this[int index]
        {
            get { return this[index]; }
            // A value that is not a TextItem makes the cast throw InvalidCastException; null
            // passes the cast and is stored.
            set { this[index] = (TextItem)value; }
        }

        int ICollection.Count
        {
            get { return Count; }
        }

        bool ICollection.IsSynchronized
        {
            get { return false; }
        }

        object ICollection.SyncRoot
        {
            // IsSynchronized is false and SyncRoot is the collection itself, so code that needs
            // locking must lock on this object.
            get { return this; }
        }


        #endregion

        #region 列表操作

        protected override List<TextItem> Items { get { return mTextItemList; } }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, e);
        }

        #endregion

        /// <summary>
        /// Runs PriviZo.Startup once, before the first use of this type.
        /// </summary>
        static TextItemCollection() { PriviZo.Startup(); }
    }
}
