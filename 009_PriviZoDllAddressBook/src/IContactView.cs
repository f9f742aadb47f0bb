using M8Device.PocketOutlook;
namespace PriviZo.Dll.AddressBook
{
    /// <summary>
    /// 联系人信息页接口
    /// </summary>
    interface IContactView
    {
        /// <summary>
        /// 设置数据源
        /// </summary>
        /// <param name="contact">联系人信息</param>
        void SetDataSource(M8Device.PocketOutlook.Contact contact, DataSourceChangedDelegate dataSourceChangedCallback, BeginEditDelegate begingEditCallback);

        /// <summary>
        /// 获取呈现后的数据源
        /// </summary>
        Contact GetDataSource();

        /// <summary>
        /// 提交更改
        /// </summary>
        /// <param name="isKeepChange">是否要求保持编辑态并清空</param>
        void SubmitEdit(bool isKeepChange);
    }
}
