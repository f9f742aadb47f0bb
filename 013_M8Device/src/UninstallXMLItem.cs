using System.Collections.Generic;
using System.Xml;

namespace M8Device
{
    /// <summary>
    /// The uninstall list of an installed program (its deletelist.xml): one entry per registry key
    /// the program wrote, with the key's values, e.g.
    /// &lt;deletelist&gt;&lt;registry key="..."&gt;&lt;value name="DisplayName"&gt;...&lt;/value&gt;&lt;/registry&gt;&lt;/deletelist&gt;.
    /// </summary>
    public class UninstallXMLItem
    {
        public class UnRegistryItem
        {
            public string Key = string.Empty;
            public Dictionary<string, string> InforDirtionary = new Dictionary<string, string>();
        }

        public List<UnRegistryItem> UnRegistryCollection = new List<UnRegistryItem>();

        public UninstallXMLItem()
        {
        }

        public UninstallXMLItem(string xmlFile)
        {
            XmlDocument document = new XmlDocument();
            document.Load(xmlFile);
            foreach (XmlElement registry in document.GetElementsByTagName("registry"))
            {
                UnRegistryItem item = new UnRegistryItem();
                item.Key = registry.GetAttribute("key");
                foreach (XmlElement value in registry.GetElementsByTagName("value"))
                    item.InforDirtionary[value.GetAttribute("name")] = value.InnerText;
                UnRegistryCollection.Add(item);
            }
        }
    }
}
