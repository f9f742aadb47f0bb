using System.Collections;
using System.Windows.Forms;

namespace M8Common
{
    /// <summary>
    /// 列表视图按列排序：比较两行在 SortColumn 列的文本（不区分大小写），Order 为升序或降序，None 时不排序。
    /// </summary>
    public class ListViewColumnSorter : IComparer
    {
        private readonly CaseInsensitiveComparer mComparer = new CaseInsensitiveComparer();

        /// <summary>
        /// 排序的列，从 0 起。
        /// </summary>
        public int SortColumn { get; set; }

        /// <summary>
        /// 排序方向。
        /// </summary>
        public SortOrder Order { get; set; }

        public int Compare(object x, object y)
        {
            ListViewItem a = (ListViewItem)x;
            ListViewItem b = (ListViewItem)y;
            // With None, every pair compares equal.
            if (Order == SortOrder.None)
                return 0;
            int result = mComparer.Compare(Text(a), Text(b));
            // Descending negates the comparison.
            return Order == SortOrder.Ascending ? result : -result;
        }

        private string Text(ListViewItem item)
        {
            // A row with fewer subitems than SortColumn + 1 sorts as empty text.
            return SortColumn < item.SubItems.Count ? item.SubItems[SortColumn].Text : string.Empty;
        }
    }
}
