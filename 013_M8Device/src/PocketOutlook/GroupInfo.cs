/*
 * Plain data holder for one contact group: a sort id, the group's name and a contact count. The
 * constructor sets all three, and each stays writable afterwards. Nothing here keeps the count in
 * step with actual contacts.
 */
namespace M8Device.PocketOutlook
{
    public class GroupInfo
    {
        private int m_sortID;

        public int SortID
        {
            get { return m_sortID; }
            set { m_sortID = value; }
        }
        private string m_groupName;

        public string GroupName
        {
            get { return m_groupName; }
            set { m_groupName = value; }
        }
        private int m_contactCount;

        public int ContactCount
        {
            get { return m_contactCount; }
            set { m_contactCount = value; }
        }

        public GroupInfo(int sortId, string groupName, int contactCount)
        {
            m_sortID = sortId;
            m_groupName = groupName;
            m_contactCount = contactCount;
        }
    }
}
