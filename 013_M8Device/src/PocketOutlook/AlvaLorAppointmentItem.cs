namespace M8Device.PocketOutlook
{
    /// <summary>
    /// 魅族手机日程事件Item,由于诺基亚日程结构和魅族日程结构似乎不同,故为魅族专门定制一个类,目前两个类基本类似,但暂时不能合并
    /// </summary>
    public class AlvaLorAppointmentItem:PimItem
    {
    }
}
