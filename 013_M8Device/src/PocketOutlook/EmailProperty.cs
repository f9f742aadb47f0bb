namespace M8Device.PocketOutlook
{
    /// <summary>
    /// Email属性
    /// </summary>
    public class EmailProperty : Property
    {
        /// <summary>
        /// 初始化EmailProperty
        /// </summary>
        public EmailProperty()
        {
            // This ID is what the Email list uses to pick entries out of Contact.propertyList.
            PropertyID = (int)M8_CONTACT_PROPERTY.EMAIL;
        }

        /// <summary>
        /// 初始化EmailProperty
        /// </summary>
        /// <param name="label">标签</param>
        /// <param name="email">email地址</param>
        public EmailProperty(M8_CONTACT_LABEL label, string email)
            : this()
        {
            Label = (int)label;
            Email = email;
        }

        /// <summary>
        /// Email地址
        /// </summary>
        public string Email
        {
            // The address is stored in the base value, which Equals and CompareTo compare.
            get { return propValue; }
            set { propValue = value; }
        }
    }
}
