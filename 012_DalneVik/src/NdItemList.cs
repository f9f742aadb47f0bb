using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace DalneVik
{
    /// <summary>
    /// The list operations shared by the library's designer-editable collections: each item is
    /// watched while it is in the list, and every change is told through OnPropertyChanged.
    /// </summary>
    public abstract class NdItemList<T> : IList where T : class, INotifyPropertyChanged
    {
        protected abstract List<T> Items { get; }

        protected abstract void OnPropertyChanged(PropertyChangedEventArgs e);

        public int Add(T item)
        {
            Insert(Items.Count, item);
            return Items.Count - 1;
        }

        public void Insert(int index, T item)
        {
            item.PropertyChanged += new PropertyChangedEventHandler(ItemChanged);
            Items.Insert(index, item);
            OnPropertyChanged(new PropertyChangedEventArgs("Item_Add"));
        }

        public void RemoveAt(int index)
        {
            Items[index].PropertyChanged -= new PropertyChangedEventHandler(ItemChanged);
            Items.RemoveAt(index);
            OnPropertyChanged(new PropertyChangedEventArgs("Item_Remove"));
        }

        public void Remove(T item)
        {
            int i = Items.IndexOf(item);
            if (i >= 0)
                RemoveAt(i);
        }

        public void Clear()
        {
            while (Items.Count > 0)
                RemoveAt(0);
        }

        public int IndexOf(T item) { return Items.IndexOf(item); }

        public bool Contains(T item) { return Items.Contains(item); }

        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }

        protected void ItemChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(e);
        }

        int IList.Add(object value) { return Add((T)value); }

        void IList.Insert(int index, object value) { Insert(index, (T)value); }

        void IList.Remove(object value) { Remove(value as T); }

        bool IList.Contains(object value) { return Contains(value as T); }

        int IList.IndexOf(object value) { return IndexOf(value as T); }

        void IList.Clear() { Clear(); }

        void IList.RemoveAt(int index) { RemoveAt(index); }

        bool IList.IsFixedSize { get { return false; } }

        bool IList.IsReadOnly { get { return false; } }

        object IList.this[int index]
        {
            get { return Items[index]; }
            set { Items[index] = (T)value; }
        }

        void ICollection.CopyTo(Array array, int index) { ((ICollection)Items).CopyTo(array, index); }

        int ICollection.Count { get { return Items.Count; } }

        bool ICollection.IsSynchronized { get { return false; } }

        object ICollection.SyncRoot { get { return this; } }
    }
}
