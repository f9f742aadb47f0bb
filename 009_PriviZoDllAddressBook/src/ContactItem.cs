using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PriviZo.Dll.AddressBook
{
    public partial class ContactItem : UserControl
    {
        #region 变量定义部分

        /// <summary>
        /// Starts as an empty string rather than null, so reading ToolTip before any assignment
        /// needs no null check.
        /// </summary>
        private string tooltip = string.Empty;//显示提示信息
        private int labelKey = 0;
        private int typeId = 3;
        private object value = null;
        private object tag = null;
        #endregion 变量定义部分

        /// <summary>
        /// 类型ID
        /// </summary>
        /// 
        public int TypeId {
            get { return typeId; }
            set { typeId = value; }
        }
        public object Value {
            set { this.value=value; }
        }
        /// <summary>
        /// This hides Control.Tag. A write through a ContactItem reference lands in the private
        /// field, but code that holds the item as a Control uses the base Tag.
        /// </summary>
        public object Tag {
            set { this.tag = value; }
        }
        public ContactItem() {
            InitializeComponent();
            InitControls();
        }

        #region 自身属性
        /// <summary>
        /// 是否显示删除按钮
        /// </summary>
        [Category("ContactItem")]
        public bool BtnDeleteVisible { get; set; }

        /// <summary>
        /// 删除按钮显示文本
        /// </summary>
        [Category("ContactItem")]
        public string BtnDeleteText { get; set; }
        [Category("ContactItem")]
        public ContentAlignment BtnDeleteTextAlign { get; set; }
        [Category("ContactItem")]
        public Color BtnDeleteTextColor { get; set; }
        [Category("ContactItem")]
        public Image BtnDeleteImage { get; set; }
        #endregion 自身属性

        #region 标签样式属性
        /// <summary>
        /// This is a plain auto-property. Assigning it does not by itself change ndBtnLabel, which
        /// the designer creates hidden.
        /// </summary>
        [Category("ContactItem")]
        public bool BtnLabelVisible {  get; set; }

        [Category("ContactItem")]
        public string BtnLabelText { get; set; }


        [Category("ContactItem")]
        public int BtnLabelKey {
            // Write-only. The key is kept in labelKey, which stays 0 until set.
            set { this.labelKey = value; }
        }

        [Category("ContactItem")]
        public ContentAlignment BtnLabelTextAlign { get; set; }

        [Category("ContactItem")]
        public Color BtnLabelTextColor { get; set; }

        [Category("ContactItem")]
        public Image BtnLabelImage { get; set; }
        #endregion 标签样式属性

        #region 增加属性

        [Category("ContactItem")]
        public bool BtnExVisible { get; set; }

        [Category("ContactItem")]
        public string BtnExText { get; set; }


        [Category("ContactItem")]
        public ContentAlignment BtnExTextAlign { get; set; }

        [Category("ContactItem")]
        public Color BtnExTextColor { get; set; }

        [Category("ContactItem")]
        public Image BtnExImage { get; set; }
        #endregion 增加属性

        [Category("ContactItem")]
        public string ToolTip {
            get { return tooltip; }
            set { tooltip = value; }
        }

        /// <summary>
        /// This hides Control.Text with an auto-property. Assigning it touches neither the base
        /// Text nor ndTxt.
        /// </summary>
        [Category("ContactItem")]
        public string Text { get; set; }

        [Category("ContactItem")]
        public HorizontalAlignment TextAlign { get; set; }

        /// <summary>
        /// Write-only. It forwards straight to ndTxt.ReadOnly and keeps no copy.
        /// </summary>
        [Category("ContactItem")]
        public bool ReadOnly {
            set { this.ndTxt.ReadOnly = value; }
        }

        #region 事件
        public event EventHandler BtnDeleteClick;

        public event EventHandler BtnLabelClick;

        public event EventHandler BtnExClick;

        /// <summary>
        /// This hides Control.TextChanged. Handlers attached through a Control reference subscribe
        /// to the base event, not to this one.
        /// </summary>
        public event EventHandler TextChanged;
        #endregion 事件
    }
}
