using System;
using System.Collections;
using System.Windows.Forms;

namespace DalneVik.PelriRix
{
    /// <summary>
    /// NdPopPanel 与 NdPopForm 的绘制状态，对应皮肤的 3 帧。
    /// </summary>
    public enum PopPanelState
    {
        Normal,
        Hot,
        Disabled
    }

    /// <summary>
    /// NdPanel 的绘制状态，对应 NdPanelSkin 的 3 帧。
    /// </summary>
    public enum PanelState
    {
        Normal,
        Hot,
        Disabled
    }

    /// <summary>
    /// 按钮组的对齐方式。
    /// </summary>
    public enum ButtonAnchorTo
    {
        Left,
        Middle,
        Right
    }

    /// <summary>
    /// 选项卡控件；Pages 以 NdTabPage 为元素。
    /// </summary>
    public class NdTabControl : TabControl
    {
        /// <summary>
        /// Holds no pages itself; every call goes to this control's TabPages.
        /// </summary>
        private NdTabPageCollection pages;

        public NdTabControl()
        {
            pages = new NdTabPageCollection(this);
        }

        public NdTabPageCollection Pages
        {
            get { return pages; }
        }
    }

    /// <summary>
    /// NdTabControl 的页，Name 是它在集合中的键。
    /// </summary>
    public class NdTabPage : TabPage
    {
    }

    public partial class NdTabPageCollection
    {
        public void Clear()
        {
            owner.TabPages.Clear();
        }

        public void RemoveAt(int index)
        {
            owner.TabPages.RemoveAt(index);
        }

        public int IndexOfKey(string key)
        {
            // Keys are page Names.
            return owner.TabPages.IndexOfKey(key);
        }

        public NdTabPage this[int index]
        {
            // Every page read here must be an NdTabPage, or the cast throws.
            get { return (NdTabPage)owner.TabPages[index]; }
            set { owner.TabPages[index] = value; }
        }

        public int Add(NdTabPage page)
        {
            owner.TabPages.Add(page);
            // The returned index assumes Add appends at the end.
            return owner.TabPages.Count - 1;
        }

        object IList.this[int index]
        {
            get { return this[index]; }
            set { this[index] = (NdTabPage)value; }
        }

        int IList.Add(object value) { return Add((NdTabPage)value); }

        /// <summary>
        /// A value that is not a TabPage reaches TabPages as null.
        /// </summary>
        bool IList.Contains(object value) { return owner.TabPages.Contains(value as TabPage); }

        int IList.IndexOf(object value) { return owner.TabPages.IndexOf(value as TabPage); }

        /// <summary>
        /// Only requires a TabPage, but the indexer above later expects an NdTabPage.
        /// </summary>
        void IList.Insert(int index, object value) { owner.TabPages.Insert(index, (TabPage)value); }

        void IList.Remove(object value) { owner.TabPages.Remove(value as TabPage); }

        void ICollection.CopyTo(Array array, int index) { ((ICollection)owner.TabPages).CopyTo(array, index); }

        public IEnumerator GetEnumerator() { return owner.TabPages.GetEnumerator(); }
    }
}
