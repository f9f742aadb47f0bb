namespace M8Device.PocketOutlook
{
    /// <summary>
    /// 网址属性
    /// </summary>
    public class WebpageProperty : Property
    {
        /// <summary>
        /// 初始化WebpageProperty
        /// </summary>
        public WebpageProperty()
        {
            // This ID is what the Webpage list uses to pick entries out of Contact.propertyList.
            PropertyID = (int)M8_CONTACT_PROPERTY.WEBPAGE;
        }

        /// <summary>
        /// 初始化WebpageProperty
        /// </summary>
        /// <param name="label">标签</param>
        /// <param name="webpage">网址</param>
        public WebpageProperty(M8_CONTACT_LABEL label, string webpage)
            : this()
        {
            Label = (int)label;
            Webpage = webpage;
        }

        /// <summary>
        /// 网址
        /// </summary>
        public string Webpage
        {
            // The address is stored in the base value, which Equals and CompareTo compare.
            get { return propValue; }
            set { propValue = value; }
        }
    }
}
