namespace PriviZo.Dll.AddressBook
{
    /// <summary>
    /// 通讯录信息比较结果
    /// </summary>
    enum CompareType
    {
        /// <summary>
        /// 2个都是空的
        /// </summary>
        Empty = 0,
        /// <summary>
        /// 左边多
        /// </summary>
        Left = 1,
        /// <summary>
        /// 右边多
        /// </summary>
        Right = 2,
        /// <summary>
        /// 完全相等
        /// </summary>
        Equals = 3,
        /// <summary>
        /// 不相等
        /// </summary>
        Different = 4
    }
}
