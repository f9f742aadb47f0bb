namespace M8Device.PocketOutlook
{
    /// <summary>
    /// Msn属性
    /// </summary>
    public class MsnProperty : Property
    {
        /// <summary>
        /// 初始化MsnProperty
        /// </summary>
        public MsnProperty()
        {
            // This ID is what the MSN list uses to pick entries out of Contact.propertyList.
            PropertyID = (int)M8_CONTACT_PROPERTY.MSN;
        }

        /// <summary>
        /// 初始化MsnProperty
        /// </summary>
        /// <param name="label">标签</param>
        /// <param name="msn">msn号码</param>
        public MsnProperty(M8_CONTACT_LABEL label,string msn)
            : this()
        {
            Label = (int)label;
            MSN = msn;
        }

        /// <summary>
        /// MSN
        /// </summary>
        public string MSN
        {
            // The id is stored in the base value, which Equals and CompareTo compare.
            get { return propValue; }
            set { propValue = value; }
        }
    }
}
