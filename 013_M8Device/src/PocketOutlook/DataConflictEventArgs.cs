/*
 * Event data for a clash between two contacts. It holds a source record, a target record and a
 * handling choice that a handler may change; the choice stays Skip if the handler leaves it unset.
 */
using System;

namespace M8Device.PocketOutlook
{
    [Serializable()]
    public class DataConflictEventArgs : EventArgs
    {
        private Contact m_srcData;

        public Contact SrcData
        {
            get { return m_srcData; }
            set { m_srcData = value; }
        }

        private Contact m_tagData;

        public Contact TagData
        {
            get { return m_tagData; }
            set { m_tagData = value; }
        }

        private ConflictHandleType m_handleType = ConflictHandleType.Skip;

        public ConflictHandleType HandleType
        {
            get { return m_handleType; }
            set { m_handleType = value; }
        }

    }
}
