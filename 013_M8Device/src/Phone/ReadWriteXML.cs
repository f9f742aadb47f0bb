/*
 * Copies a list of objects to and from an XML file through a DataTable, with one column per public
 * instance property and one row per object. WriteXML stores the schema alongside the data, so
 * ReadXML gets typed values back.
 */
#region Using Directives

using System;
using System.Data;
using System.Collections.Generic;
using System.Reflection;

#endregion

namespace M8Device.Phone
{
    public class ReadWriteXML
    {
        public static bool ReadXML<T>(string fileName, List<T> collection) where T: new()
        {
            // A throwaway instance supplies the runtime type, and the new() constraint also lets
            // one T be created per row.
            PropertyInfo[] properties = (new T()).GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
            DataTable dt = new DataTable();
            try
            {
                dt.ReadXml(fileName);
                foreach (DataRow dr in dt.Rows)
                {
                    T item = new T();
                    foreach (PropertyInfo pInfo in properties)
                    {
                        if (dt.Columns.Contains(pInfo.Name))
                        {
                            try
                            {
                                // A property named ID, in any letter case, is never set. DBNull
                                // cells, and empty strings for string properties, keep the
                                // property's default.
                                if (
                                    !pInfo.Name.ToLower().Equals
                                            (
                                                "ID".ToLower()
                                            )
                                    &&
                                    (dr[pInfo.Name] != DBNull.Value
                                        && dr[pInfo.Name] != null &&
                                        (!pInfo.PropertyType.Equals(typeof(string))
                                        || !string.IsNullOrEmpty(dr[pInfo.Name].ToString())))
                                   ) pInfo.SetValue(item, dr[pInfo.Name], null);
                            }
                            catch
                            {
                                // One value that cannot be assigned ends the whole read with
                                // false, though items already added stay in collection.
                                return false;
                            }
                        }
                    }
                    // With a null collection the rows are still parsed, then discarded, and true
                    // is returned.
                    if (collection != null) collection.Add(item);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        public static bool WriteXML<T>(string fileName, List<T> collection, string tableName) where T: new()
        {
            PropertyInfo[] properties = (new T()).GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
            DataTable dt = new DataTable(tableName);
            foreach (PropertyInfo p in properties)
            {
                // DataColumn rejects Nullable types, so a DateTime? property gets a DateTime
                // column.
                if (p.PropertyType.Equals(typeof(DateTime?)))
                {
                    dt.Columns.Add(p.Name, typeof(DateTime));
                }
                else dt.Columns.Add(p.Name, p.PropertyType);
            }
            foreach (T c in collection)
            {
                DataRow dr = dt.NewRow();
                foreach (PropertyInfo p in properties)
                {
                    if (dt.Columns.Contains(p.Name))
                    {
                        object value = null;
                        try
                        {
                            value = p.GetValue(c, null);
                        }
                        catch
                        {
                            value = null;
                        }
                        // Null values, including those from getters that throw, are stored as
                        // DBNull.
                        dr[p.Name] = (value != null) ? value : DBNull.Value;
                    }
                }
                dt.Rows.Add(dr);
            }
            try
            {
                dt.WriteXml(fileName, XmlWriteMode.WriteSchema);
                return true;
            }
            catch { return false; }
        }

    }
}
