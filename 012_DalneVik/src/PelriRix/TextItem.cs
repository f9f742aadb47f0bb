/*
 * Holds one piece of text with its font, colour and alignment, and raises PropertyChanged each
 * time any of these four is assigned. Each setter stores the value first and then raises the event
 * with the property's name, so a handler that reads the item sees the new value. No setter
 * compares the old and new values, so assigning the same value again still notifies.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DalneVik.Renders;
using DalneVik.Skins;

namespace DalneVik.PelriRix
{
    public class TextItem : INotifyPropertyChanged
    {
        private string mText = String.Empty;

        /// <summary>
        /// Starts as null, matching DefaultValue(null), so a new item carries no font of its own
        /// until one is assigned.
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
            get { return mText; }
            set { mText = value; OnPropertyChanged("Text"); }
        }

        [DefaultValue(null)]
        [Description("设置或获取文本的字体。")]
        [Category("TextItem")]
        public Font Font
        {
            get { return mFont; }
            set { mFont = value; OnPropertyChanged("Font"); }
        }

        [Category("TextItem")]
        [Description("设置或获取文本的颜色。")]
        [DefaultValue(typeof(Color), "WindowText")]
        public Color ForeColor
        {
            get { return mForeColor; }
            set { mForeColor = value; OnPropertyChanged("ForeColor"); }
        }

        [Category("TextItem")]
        [Description("设置或获取文本的对齐方式。")]
        [DefaultValue(typeof(ContentAlignment), "MiddleCenter")]
        public ContentAlignment Align
        {
            get { return mAlign; }
            set { mAlign = value; OnPropertyChanged("Align"); }
        }

        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the event is null and nothing is raised.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Runs PriviZo.Startup once, before the first use of this type.
        /// </summary>
        static TextItem() { PriviZo.Startup(); }
    }
}
