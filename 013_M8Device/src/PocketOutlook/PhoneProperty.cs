namespace M8Device.PocketOutlook
{
    /// <summary>
    /// 电话属性
    /// </summary>
    public class PhoneProperty : Property
    {
        /// <summary>
        /// 初始化PhoneProperty
        /// </summary>
        public PhoneProperty()
        {
            // This ID is what the Phone list uses to pick entries out of Contact.propertyList.
            PropertyID = (int)M8_CONTACT_PROPERTY.PHONE;
        }

        /// <summary>
        /// 初始化PhoneProperty
        /// </summary>
        /// <param name="label">电话类型</param>
        /// <param name="phoneNumber">电话号码</param>
        public PhoneProperty(M8_CONTACT_LABEL label, string phoneNumber)
            : this()
        {
            Label = (int)label;
            PhoneNumber = phoneNumber;
        }

        /// <summary>
        /// 电话号码
        /// </summary>
        public string PhoneNumber
        {
            // The number is stored in the base value, so Equals and CompareTo compare it directly.
            get { return propValue; }
            set { propValue = value; }
        }
    }
}
