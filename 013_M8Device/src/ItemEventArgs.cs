using System;
using System.ComponentModel;

namespace M8Device
{
    /// <summary>
    /// An item event: the item's position in its collection and its phone id.
    /// </summary>
    public class ItemEventArgs : EventArgs
    {
        private readonly int index;
        private readonly int id;
        private bool isConnWithDevice = false;

        public ItemEventArgs(int index, int id)
        {
            this.index = index;
            this.id = id;
        }

        public int Index
        {
            get { return index; }
        }

        public int ID
        {
            get { return id; }
        }

        /// <summary>
        /// True when the change has been sent to the phone.
        /// </summary>
        public bool IsConnWithDevice
        {
            get { return isConnWithDevice; }
            set { isConnWithDevice = value; }
        }
    }

    public delegate void ListItemChangedEventHandler(object sender, ListItemChangedEventArgs e);

    public class ListItemChangedEventArgs : ItemEventArgs
    {
        private readonly ListChangedType listChangedType;

        public ListItemChangedEventArgs(ListChangedType listChangedType, int index, int id)
            : base(index, id)
        {
            this.listChangedType = listChangedType;
        }

        public ListChangedType ListChangedType
        {
            get { return listChangedType; }
        }
    }

    /// <summary>
    /// Progress of an import or export: item Index (1-based) of Count; a handler sets Cancel to
    /// stop it.
    /// </summary>
    public class ImOrExportEventArgs : EventArgs
    {
        public int Count;
        public int Index;
        public object Tag;
        public bool Cancel;
    }
}
