/*
 * A list of NdTabPage objects tied to the NdTabControl passed to the constructor. Count reads the
 * owner's TabPages. The explicit IList Clear and RemoveAt forward to the class's public methods.
 * The collection reports itself as growable, writable and not synchronized.
 */
using System.Collections;

namespace DalneVik.PelriRix
{
    public partial class NdTabPageCollection : IList
    {
        private readonly NdTabControl owner;

        public NdTabPageCollection(NdTabControl owner)
        {
            this.owner = owner;
        }

        void IList.Clear()
        {
            this.Clear();
        }

        bool IList.IsFixedSize
        {
            get
            {
                return false;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        void IList.RemoveAt(int index)
        {
            this.RemoveAt(index);
        }

        /// <summary>
        /// Looks the page up with IndexOfKey; a missing key gives -1 and therefore null, not an
        /// exception.
        /// </summary>
        public NdTabPage this[string key]
        {
            get
            {
                int index = this.IndexOfKey(key);
                if (index != -1)
                {
                    return this[index];
                }
                return null;
            }
        }

        public int Count
        {
            get { return owner.TabPages.Count; }
        }

        bool ICollection.IsSynchronized
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the collection itself, so locking on SyncRoot is the same as locking on this
        /// object.
        /// </summary>
        object ICollection.SyncRoot
        {
            get
            {
                return this;
            }
        }
    }
}
