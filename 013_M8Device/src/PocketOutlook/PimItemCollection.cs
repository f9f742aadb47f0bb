namespace M8Device.PocketOutlook
{
    /// <summary>
    /// Base of the contact and calendar collections.
    /// </summary>
    public class PimItemCollection : ItemCollection<PimItem>
    {
        internal PimItemCollection()
        {
        }

        /// <summary>
        /// Adds the item once and follows its events: a change during an edit flags the item, a
        /// removal takes it out of the list (during an edit it is only flagged deleted).
        /// </summary>
        public new void Add(PimItem item)
        {
            if (Contains(item))
                return;
            item.isAdded = true;
            item.parent = this;
            item.itemAdded += item_itemChanged;
            item.itemChanged += item_itemChanged;
            item.itemRemoved += item_itemRemoved;
            base.Add(item);
        }

        private void item_itemChanged(object sender, ItemEventArgs e)
        {
            if (IsBeingEdited)
                ((PimItem)sender).isChanged = true;
        }

        private void item_itemRemoved(object sender, ItemEventArgs e)
        {
            if (e.Index >= 0 && e.Index < Count)
            {
                if (IsBeingEdited)
                    this[e.Index].isDeleted = true;
                else
                    RemoveAt(e.Index);
            }
        }
    }
}
