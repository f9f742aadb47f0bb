/*
 * Defines the base record for a contact's multi-valued entries: a property id giving its kind, an
 * integer label, and a string value that subclasses expose under their own names. Equality
 * compares id, label and stored value. So Contact's delete methods, which use List.Contains and
 * Remove, match any entry with the same three values rather than only the same instance.
 */
using System;

namespace M8Device.PocketOutlook
{
    /// <summary>
    /// 联系人属性
    /// </summary>
    public class Property : IComparable<Property>
    {
        /// <summary>
        /// 属性标识
        /// </summary>
        private int propertyID;
        /// <summary>
        /// 属性标识
        /// </summary>
        public int PropertyID
        {
            get { return propertyID; }
            set { propertyID = value; }
        }

        /// <summary>
        /// 标签标识
        /// </summary>
        private int label;
        /// <summary>
        /// 标签标识
        /// </summary>
        public int Label
        {
            get { return label; }
            set { label = value; }
        }

        /// <summary>
        /// 属性值
        /// </summary>
        protected string propValue;
        /// <summary>
        /// 属性值
        /// </summary>
        public virtual string Value
        {
            get { return propValue; }
            set { propValue = value; }
        }

        /// <summary>
        /// 重载Equals
        /// </summary>
        /// <param name="obj">对象</param>
        /// <returns>bool</returns>
        public override bool Equals(object obj)
        {
            // Uses the raw propValue, not Value. A subclass that keeps its data in its own fields,
            // as AddressProperty does, has to add its own field checks.
            if (!(obj is Property)) return false;
            Property p = obj as Property;
            if (propertyID == p.propertyID && label == p.label && propValue == p.propValue)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 比较两个属性对象
        /// </summary>
        /// <param name="other">另外一个属性对象</param>
        /// <returns>0相等，-1小于传入的对象，1大于传入的对象</returns>
        public int CompareTo(Property other)
        {
            // Orders entries by id, then label, then Value. For example, ids 3 and 5 give -1 at
            // once. Equal ids and labels fall through to string.Compare on Value, which
            // AddressProperty computes from its joined fields.
            if (propertyID == other.propertyID)
            {
                if (label == other.label)
                {
                    if (Value == other.Value)
                    {
                        return 0;
                    }
                    else
                    {
                        return string.Compare(Value, other.Value);
                    }
                }
                else
                {
                    return (label < other.label) ? -1 : 1;
                }
            }
            else
            {
                return (propertyID < other.propertyID) ? -1 : 1;
            }
        }
    }
}
