using System.Data;

namespace PriviZo.Dll.AddressBook {
    public static class ISOCountry {
        /// <summary>
        /// Static, so every caller shares one table. The property hands out that same instance.
        /// </summary>
        private static DataTable m_ISOTable;

        public static DataTable ISOTable {
            get { return m_ISOTable; }
        }
    }
}
