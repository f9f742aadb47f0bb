namespace M8Device.PocketOutlook
{
    /// <summary>
    /// QQ属性
    /// </summary>
    public class QQProperty : Property
    {
        /// <summary>
        /// 初始化QQProperty
        /// </summary>
        public QQProperty()
        {
            // This ID is what the QQ list uses to pick entries out of Contact.propertyList.
            PropertyID = (int)M8_CONTACT_PROPERTY.QQ;
        }

        /// <summary>
        /// 初始化QQProperty
        /// </summary>
        /// <param name="label">标签</param>
        /// <param name="qq">QQ号码</param>
        public QQProperty(M8_CONTACT_LABEL label,string qq)
            : this()
        {
            Label = (int)label;
            QQ = qq;
        }

        /// <summary>
        /// QQ
        /// </summary>
        public string QQ
        {
            // The number is stored in the base value, which Equals and CompareTo compare.
            get { return propValue; }
            set { propValue = value; }
        }
    }
}
