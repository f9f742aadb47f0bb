using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DalneVik.Renders;
using DalneVik.Skins;

namespace DalneVik.PelriRix
{
    /// <summary>
    /// One line of text with its own font, colour and alignment. The defaults here match the
    /// DefaultValue attributes, so the designer does not serialise unchanged values.
    /// </summary>
    public class TextItem
    {
        private string mText = String.Empty;

        /// <summary>
        /// A null font stays null here, matching DefaultValue(null).
        /// </summary>
        private Font mFont;

        private Color mForeColor = SystemColors.WindowText;

        private ContentAlignment mAlign = ContentAlignment.MiddleCenter;

        public TextItem()
        {
        }

        #region 公共属性

        [Description("设置或获取显示的文本。")]
        [DefaultValue("")]
        [Category("TextItem")]
        public string Text
        {
            set { mText = value; }
        }

        [DefaultValue(null)]
        [Description("设置或获取文本的字体。")]
        [Category("TextItem")]
        public Font Font
        {
            set { mFont = value; }
        }

        [Category("TextItem")]
        [Description("设置或获取文本的颜色。")]
        [DefaultValue(typeof(Color), "WindowText")]
        public Color ForeColor
        {
            set { mForeColor = value; }
        }

        [Category("TextItem")]
        [Description("设置或获取文本的对齐方式。")]
        [DefaultValue(typeof(ContentAlignment), "MiddleCenter")]
        public ContentAlignment Align
        {
            set { mAlign = value; }
        }

        #endregion

        /// <summary>
        /// Runs PriviZo.Startup once, before the first use of this type.
        /// </summary>
        static TextItem() { PriviZo.Startup(); }
    }
}
