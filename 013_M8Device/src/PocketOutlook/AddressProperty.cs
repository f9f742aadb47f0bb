/*
 * Holds one postal address of a contact as five separate strings, not the single string value its
 * base class keeps, and computes Value from them. The parameterless constructor fixes the property
 * id to ADDRESS. The full constructor chains to it before setting the label and fields. Contact
 * reads and writes these fields one by one when it exchanges records with the device.
 */
using System;

namespace M8Device.PocketOutlook
{
    /// <summary>
    /// 住址属性
    /// </summary>
    public class AddressProperty : Property
    {
        /// <summary>
        /// 街道
        /// </summary>
        private string street;
        /// <summary>
        /// 城市
        /// </summary>
        private string city;
        /// <summary>
        /// 州/省
        /// </summary>
        private string state;
        /// <summary>
        /// 国家
        /// </summary>
        private string country;
        /// <summary>
        /// 邮政编码
        /// </summary>
        private string postalCode;

        /// <summary>
        /// 初始化PropertyID住址属性
        /// </summary>
        public AddressProperty()
        {
            PropertyID = (int)M8_CONTACT_PROPERTY.ADDRESS;
        }

        /// <summary>
        /// 初始化AddressProperty
        /// </summary>
        /// <param name="label">标签</param>
        /// <param name="street">街道</param>
        /// <param name="city">城市</param>
        /// <param name="state">州/省</param>
        /// <param name="country">国家</param>
        /// <param name="postalCode">邮政编码</param>
        public AddressProperty(M8_CONTACT_LABEL label, string street, string city, string state, string country, string postalCode)
            : this()
        {
            Label = (int)label;
            this.street = street;
            this.city = city;
            this.state = state;
            this.country = country;
            this.postalCode = postalCode;
        }

        /// <summary>
        /// 街道
        /// </summary>
        public string Street
        {
            get { return street; }
            set { street = value; }
        }
        /// <summary>
        /// 城市
        /// </summary>
        public string City
        {
            get { return city; }
            set { city = value; }
        }

        /// <summary>
        /// 州/省
        /// </summary>
        public string State
        {
            get { return state; }
            set { state = value; }
        }

        /// <summary>
        /// 国家
        /// </summary>
        public string Country
        {
            get { return country; }
            set { country = value; }
        }

        /// <summary>
        /// 邮政编码
        /// </summary>
        public string PostalCode
        {
            get { return postalCode; }
            set { postalCode = value; }
        }

        public override string Value
        {
            get
            {
                // Joins the parts with single spaces, largest unit first. For country "C", state
                // "S", city "T", street "R" and code "P" it gives "C S T R P". A null part becomes
                // empty text but its separating space stays.
                return country + " " + state + " " + city + " " + street + " " + postalCode;
            }
        }
        public override string ToString()
        {
            // Uses the same order as Value but leaves out the postal code.
            return country + " " + state + " " + city + " " + street;
        }

        public override bool Equals(object obj)
        {
            // The base check requires a matching id, label and propValue. Then all five address
            // fields must match with string ==, which compares ordinally and treats null as equal
            // to null.
            if (!base.Equals(obj)) return false;
            AddressProperty ap = obj as AddressProperty;
            if (street == ap.street && city == ap.city && state == ap.state && country == ap.country && postalCode == ap.postalCode)
            {
                return true;
            }
            return false;
        }
    }
}
