using System;
using M8Device.PocketOutlook;

namespace PriviZo.Dll.AddressBook
{
    /// <summary>
    /// Carries the contact before and after a data-source change, plus a Cancel flag that the
    /// handler sets to refuse the change.
    /// </summary>
    public class DataSourceChangingEventArgs:EventArgs
    {
        public Contact OldData
        {
            set { m_OldData = value; }
        }

        public Contact NewData
        {
            get { return m_NewData; }
            set { m_NewData = value; }
        }

        public bool Cancel
        {
            get { return cancel; }
            set { cancel = value; }
        }

        Contact m_OldData = null;
        Contact m_NewData = null;
        bool cancel = false;

        /// <summary>
        /// With this constructor both contacts stay null and Cancel stays false until they are set.
        /// </summary>
        public DataSourceChangingEventArgs() { }
        public DataSourceChangingEventArgs(Contact oldData, Contact newData)
        {
            m_OldData = oldData;
            m_NewData = newData;
        }
    }
}
