namespace PriviZo.Dll.AddressBook
{
    /// <summary>
    /// 通讯录分组类型
    /// </summary>
    enum EnumGroupType
    {
        /// <summary>
        /// 所有
        /// </summary>
        All,

        /// <summary>
        /// 其他
        /// </summary>
        Others,

        /// <summary>
        /// 自定义
        /// </summary>
        Custom
    }
}
