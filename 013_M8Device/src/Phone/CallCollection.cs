namespace M8Device.Phone
{
    /// <summary>
    /// Base of the call history collection.
    /// </summary>
    public class CallCollection : ItemCollection<CallItem>
    {
        internal CallCollection()
        {
        }
    }

    /// <summary>
    /// A call record; ItemID is its id on the phone.
    /// </summary>
    public class CallItem
    {
        internal bool isNew = true;
        internal bool isChanged = false;
        internal bool isDeleted = false;
        private int itemID = 0;

        public int ItemID
        {
            get { return itemID; }
            set { itemID = value; }
        }

        /// <summary>
        /// Flags the record deleted; the collection's next EndEdit deletes it on the phone.
        /// </summary>
        public virtual bool Delete()
        {
            isDeleted = true;
            return true;
        }
    }
}
