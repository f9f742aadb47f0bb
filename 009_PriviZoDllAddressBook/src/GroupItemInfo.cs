/*
 * Describes one group-tree node by its kind and group name. The form stores one in each node's Tag
 * and compares both fields to find the previously selected group after it rebuilds the tree.
 */
namespace PriviZo.Dll.AddressBook
{
    class GroupItemInfo
    {
        /// <summary>
        /// 节点类型
        /// </summary>
        public EnumGroupType GroupType
        {
            get { return groupType; }
            set { groupType = value; }
        }
        private EnumGroupType groupType=EnumGroupType.All;

        /// <summary>
        /// 分组名字
        /// </summary>
        public string GroupName
        {
            get { return groupName; }
            set { groupName = value; }
        }
        /// <summary>
        /// Stays empty for the All and Others kinds, which have no name.
        /// </summary>
        private string groupName=string.Empty;

        public GroupItemInfo()
        {
        }
        public GroupItemInfo(EnumGroupType groupType)
            : this(groupType, string.Empty)
        { 
        }
        public GroupItemInfo(EnumGroupType groupType,string groupName)
        {
            this.GroupType = groupType;
            this.GroupName = groupName;
        }
    }
    
}
