namespace PriviZo.Dll.AddressBook
{
    /// <summary>
    /// 通讯录的状态
    /// </summary>
    enum States
    {
        /// <summary>
        /// 空状态
        /// </summary>
        IsNone = 0,

        /// <summary>
        /// 通讯录正常状态
        /// </summary>
        IsNormal = 1,

        /// <summary>
        /// 添加动作状态
        /// </summary>
        IsAdding = 2,

        /// <summary>
        /// 编辑动作状态
        /// </summary>
        IsEditing = 3,

        /// <summary>
        /// 执行动作状态
        /// </summary>
        IsExecuting = 4,

        /// <summary>
        /// 断开连接状态（发生死机和拔掉线缆所导致网络断开）
        /// </summary>
        IsDisconnect = 5
    }
}
