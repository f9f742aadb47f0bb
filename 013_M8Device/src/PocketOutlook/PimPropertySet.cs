/*
 * Keeps a map from integer property IDs to values for a PimItem, held in a Hashtable that the
 * indexer and Value both expose. Add and the indexer setter both overwrite an existing key, so a
 * repeated ID replaces its earlier value.
 */
using System;
using System.Collections;

namespace M8Device.PocketOutlook
{
    public class PimPropertySet
    {
        // Fields
        private PimItem parent;
        private Hashtable propertyIdTable = new Hashtable();

        // Methods
        internal PimPropertySet(PimItem parent)
        {
            this.parent = parent;
        }

        public void Add(int propertyID)
        {
            // Storing a boxed 0 means Contains reports true for this ID and the indexer returns 0
            // rather than null.
            Add(propertyID, 0);
        }

        public void Add(int propertyID, object value)
        {
            propertyIdTable[propertyID] = value;
        }

        public bool Contains(int propId)
        {
            if (propertyIdTable.Contains(propId))
            {
                return true;
            }
            return false;
        }

        private enum PropertyType
        {
            Blob = 0x41,
            Bool = 11,
            DateTime = 0x40,
            Double = 5,
            Int16 = 2,
            Int32 = 3,
            String = 0x1f,
            UInt16 = 0x12,
            UInt32 = 0x13
        }

        // Properties
        public object this[int propertyID]
        {
            get
            {
                // An ID that was never added gives null from the Hashtable, not an exception.
                return propertyIdTable[propertyID];
            }
            set
            {
                propertyIdTable[propertyID] = value;
            }
        }

        public Hashtable Value
        {
            get
            {
                // Returns the live table, so changes made through Value change this set as well.
                return this.propertyIdTable;
            }
        }
    }
}
