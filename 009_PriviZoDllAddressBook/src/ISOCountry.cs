/*
 * Builds a shared two-column DataTable of countries once, in the static constructor, from the
 * isoCountry text resource.
 */
using System.Data;

namespace PriviZo.Dll.AddressBook {
    public static class ISOCountry {
        private static DataTable m_ISOTable;

        /// <summary>
        /// 从资源 isoCountry（每行“代码,名称”）读入国家表：列 Code、Name
        /// </summary>
        static ISOCountry() {
            m_ISOTable = new DataTable("ISOCountry");
            m_ISOTable.Columns.Add("Code");
            m_ISOTable.Columns.Add("Name");
            foreach (string line in Properties.Resources.isoCountry.Split(new char[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries)) {
                string[] parts = line.Split(',');
                // Blank lines are already dropped, a line with no comma is skipped, and parts
                // after the second are ignored, so A,B,C gives Code A and Name B.
                if (parts.Length >= 2)
                    m_ISOTable.Rows.Add(parts[0].Trim(), parts[1].Trim());
            }
        }

        public static DataTable ISOTable {
            get { return m_ISOTable; }
        }
    }
}
