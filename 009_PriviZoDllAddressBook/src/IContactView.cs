using System;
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

    /// <summary>
    /// 数据源已改变：视图提交编辑时调用，e.OldData 为视图所显示的联系人，e.NewData 为写入了编辑内容的新联系人；
    /// 置 e.Cancel 则视图保持编辑态
    /// </summary>
    public delegate void DataSourceChangedDelegate(object sender, DataSourceChangingEventArgs e);

    /// <summary>
    /// 开始编辑：用户第一次修改视图中的内容
    /// </summary>
    public delegate void BeginEditDelegate(object sender, EventArgs e);

    /// <summary>
    /// 给号码发送短信
    /// </summary>
    public delegate void SendSMSDelegate(string phoneNumber);
}
