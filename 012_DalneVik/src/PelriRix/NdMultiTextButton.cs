/*
 * A button that draws a collection of text items over the base button painting, each with its own
 * text, font, color and alignment, inside the button's padding. It repaints whenever the
 * collection reports a change. Text and ContentAlignment are hidden from the property grid and
 * only forward their values to the base.
 */
using System;
using DalneVik.Skins;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Drawing;
namespace DalneVik.PelriRix
{
    /// <summary>
    /// 自定义NdMultiTextButton类
    /// 继承NdButton类
    /// </summary>
    public class NdMultiTextButton : NdButton
    {
        private TextItemCollection mTextItems;
		/// <summary>
		/// 初始化DalneVik.PelriRix.NdMultiTextButton 的新实例。
		/// </summary>
        public NdMultiTextButton()
        {
            // Created once and never replaced, since TextItems has no setter, so the subscription
            // made here lasts for the control's lifetime.
            mTextItems = new TextItemCollection();
            mTextItems.PropertyChanged += new PropertyChangedEventHandler(mTextItems_PropertyChanged);
            // Padding sets the text area; for example a 120×40 button with padding 10 draws its
            // items in a 100×20 rectangle at 10,10.
            Padding = new System.Windows.Forms.Padding(10);
        }

        /// <summary>
        /// 设置或获取显示的文本项。
        /// </summary>
        [DefaultValue(null)]
        [Category("NdMultiTextButton")]
        [Description("设置或获取显示的文本项。")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TextItemCollection TextItems
        {
            get
            {
                return mTextItems;
            }
        }
        /// <summary>
        /// 已屏蔽属性。
        /// </summary>
        [Description("不支持的属性。")]
        [Category("NdMultiTextButton")]
        [Browsable(false)]
        [DefaultValue("")]
        public new String Text
        {
            set
            {
                base.Text = value;
            }
        }
        /// <summary>
        ///  已屏蔽属性。
        /// </summary>
        [Browsable(false)]
        [Description("不支持的属性。")]
        [Category("NdMultiTextButton")]
        public new ContentAlignment ContentAlignment
        {
            set { base.ContentAlignment = value; }
        }

        /// <summary>
        /// Draws each text item over the button, inside the padding, by its own alignment.
        /// </summary>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);
            // A button smaller than its padding gives a negative width or height here.
            Rectangle r = new Rectangle(Padding.Left, Padding.Top, Width - Padding.Horizontal, Height - Padding.Vertical);
            // Items draw in collection order over the base painting. An item without a font uses
            // the button's font, and while the button is disabled every item is drawn in GrayText
            // instead of its own color.
            foreach (TextItem item in mTextItems)
                PaintHelper.DrawText(e.Graphics, item.Text, item.Font ?? Font, r, Enabled ? item.ForeColor : SystemColors.GrayText, item.Align);
        }

        private void mTextItems_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.Invalidate();
        }
    }
}
