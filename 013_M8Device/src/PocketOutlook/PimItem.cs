/*
 * Represents one item whose values are kept in a PimPropertySet keyed by integer property ids,
 * with flags for its state and events for when it is added, changed or removed. Update must come
 * after the item has been marked as added: its first call raises itemAdded and clears isNew, and
 * later calls raise itemChanged, each passing the item's index in its parent collection.
 * Delete(int) raises itemRemoved with an index the caller supplies. The Get helpers read stored
 * values back as strings or nullable dates.
 */
using System;

namespace M8Device.PocketOutlook
{
    public class PimItem
    {
        /// <summary>
        /// Backing field for ItemId, zero until set.
        /// </summary>
        protected int Poomid;
        public int ItemId
        {
            get
            {
                return Poomid;
            }
            set
            {
                Poomid = value;
            }
        }
        private PimPropertySet properties = null;
        public PimPropertySet Properties
        {
            get
            {
                return properties;
            }
        }
        /// <summary>
        /// Update asks this collection for the item's index, but only when a handler is subscribed.
        /// </summary>
        internal PimItemCollection parent;
        internal bool editing;
        internal bool isNew;
        internal bool isAdded;
        internal bool isDeleted;
        internal bool isChanged;
        /// <summary>
        /// A new item starts as new and not yet added, so Update throws until isAdded is set.
        /// </summary>
        internal PimItem()
        {
            editing = false;
            isAdded = false;
            isNew = true;
            isChanged = false;
            properties = new PimPropertySet(this);
        }
        ~PimItem()
        {
        }
        public delegate void ItemEventHandler(Object sender, ItemEventArgs e);
        public event ItemEventHandler itemAdded;
        public event ItemEventHandler itemChanged;
        public event ItemEventHandler itemRemoved;
        public virtual bool Delete()
        {
            return true;
        }
        /// <summary>
        /// For example, the first Update after adding raises itemAdded, and a second call raises
        /// itemChanged.
        /// </summary>
        public virtual bool Update()
        {
            // can't Update an item that has not been added to a collection yet.
            if (!isAdded)
            {
                throw new Exception("Cannot Update a PimItem that has not been Added to a Collection");
            }
            // Notify ItemAddedEvent/ItemChangedEvent
            if (isNew == true)
            {
                if (itemAdded != null)
                {
                    // pass in the index of this item in the parent collection
                    ItemEventArgs e = new ItemEventArgs(parent.IndexOf(this), this.ItemId);
                    e.IsConnWithDevice = true;
                    itemAdded(this, e);
                }
                // Cleared even with no subscriber, so every later Update counts as a change.
                isNew = false;
            }
            else
            {

                if (itemChanged != null)
                {
                    // pass in the index of this item in the parent collection
                    ItemEventArgs e = new ItemEventArgs(parent.IndexOf(this), this.ItemId);
                    e.IsConnWithDevice = true;
                    itemChanged(this, e);
                }
            }
            return true;
        }
        /// <summary>
        /// The index comes from the caller and is not looked up, and IsConnWithDevice is left unset
        /// here, unlike in Update.
        /// </summary>
        protected internal void Delete(int index)
        {
            // Notify ItemRemovedEvent
            if (itemRemoved != null)
                itemRemoved(this, new ItemEventArgs(index, this.ItemId));
        }
        internal void SetPropThroughPropId(int propId, object value)
        {
            properties[propId] = value;
        }
        internal int GetIntValueThroughPropId(int propId)
        {
            return 0;
        }
        internal string GetStringValueThroughPropId(int propId)
        {
            return null;
        }
        /// <summary>
        /// A missing id gives string.Empty. A stored value that is not a string makes the cast
        /// throw.
        /// </summary>
        internal string GetStringProp(int propId)
        {
            if (properties.Contains(propId) == true)
            {
                return ((string)properties[propId]);
            }
            else
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Works on the value's ToString form, so a missing id or text that cannot be parsed gives
        /// null.
        /// </summary>
        internal DateTime? GetDateTimeProp(int propId)
        {
            DateTime? result = null;
            if (properties.Contains(propId) == true)
            {
                DateTime date;
                if( DateTime.TryParse(properties[propId].ToString(), out date) )
                    result = new DateTime?(date);
            }
            return result;
        }
    }
}
