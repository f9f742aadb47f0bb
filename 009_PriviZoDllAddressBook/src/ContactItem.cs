/*
 * One editable row of contact detail: a text box with a label button on its left and delete and
 * extra buttons on its right, laid out by the designer's table. Most properties pass straight
 * through to those child controls, while TypeId, BtnLabelKey and Value are plain storage that the
 * owning form reads back. Clicks and text changes of the children are raised again as this
 * control's own events with the row itself as sender, so handlers can cast sender to ContactItem.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PriviZo.Dll.AddressBook
{
    public partial class ContactItem : UserControl
    {
        #region 变量定义部分

        private string tooltip = string.Empty;//显示提示信息
        private int labelKey = 0;
        /// <summary>
        /// The kind of detail as an int; it is 3 until the owner sets it.
        /// </summary>
        private int typeId = 3;
        /// <summary>
        /// Whatever the owner attaches, such as an AddressProperty for address rows; this control
        /// never reads or changes it.
        /// </summary>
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
            get { return this.value; }
            set { this.value=value; }
        }
        /// <summary>
        /// Hides Control.Tag with a setter only; the value goes into the private tag field and is
        /// never returned.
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
        public bool BtnDeleteVisible {
            get { return ndBtnDelete.Visible; }
            set { ndBtnDelete.Visible = value; }
        }

        /// <summary>
        /// 删除按钮显示文本
        /// </summary>
        [Category("ContactItem")]
        public string BtnDeleteText {
            // SkinControlText is the text the skinned button shows; BtnLabelText and BtnExText
            // work the same way.
            get { return ndBtnDelete.SkinControlText; }
            set { ndBtnDelete.SkinControlText = value; }
        }
        [Category("ContactItem")]
        public ContentAlignment BtnDeleteTextAlign {
            get { return ndBtnDelete.ContentAlignment; }
            set { ndBtnDelete.ContentAlignment = value; }
        }
        [Category("ContactItem")]
        public Color BtnDeleteTextColor {
            get { return ndBtnDelete.TextColor; }
            set { ndBtnDelete.TextColor = value; }
        }
        [Category("ContactItem")]
        public Image BtnDeleteImage {
            get { return ndBtnDelete.Image; }
            set { ndBtnDelete.Image = value; }
        }
        #endregion 自身属性

        #region 标签样式属性
        /// <summary>
        /// Shows or hides ndBtnLabel, which the designer creates hidden.
        /// </summary>
        [Category("ContactItem")]
        public bool BtnLabelVisible {
            get { return ndBtnLabel.Visible; }
            set { ndBtnLabel.Visible = value; }
        }

        [Category("ContactItem")]
        public string BtnLabelText {
            get { return ndBtnLabel.SkinControlText; }
            set { ndBtnLabel.SkinControlText = value; }
        }


        [Category("ContactItem")]
        public int BtnLabelKey {
            // The key is kept in labelKey, which stays 0 until set.
            get { return this.labelKey; }
            set { this.labelKey = value; }
        }

        [Category("ContactItem")]
        public ContentAlignment BtnLabelTextAlign {
            get { return ndBtnLabel.ContentAlignment; }
            set { ndBtnLabel.ContentAlignment = value; }
        }

        [Category("ContactItem")]
        public Color BtnLabelTextColor {
            get { return ndBtnLabel.TextColor; }
            set { ndBtnLabel.TextColor = value; }
        }

        [Category("ContactItem")]
        public Image BtnLabelImage {
            get { return ndBtnLabel.Image; }
            set { ndBtnLabel.Image = value; }
        }
        #endregion 标签样式属性

        #region 增加属性

        [Category("ContactItem")]
        public bool BtnExVisible {
            get { return ndBtnEx.Visible; }
            set { ndBtnEx.Visible = value; }
        }

        [Category("ContactItem")]
        public string BtnExText {
            get { return ndBtnEx.SkinControlText; }
            set { ndBtnEx.SkinControlText = value; }
        }


        [Category("ContactItem")]
        public ContentAlignment BtnExTextAlign {
            get { return ndBtnEx.ContentAlignment; }
            set { ndBtnEx.ContentAlignment = value; }
        }

        [Category("ContactItem")]
        public Color BtnExTextColor {
            get { return ndBtnEx.TextColor; }
            set { ndBtnEx.TextColor = value; }
        }

        [Category("ContactItem")]
        public Image BtnExImage {
            get { return ndBtnEx.Image; }
            set { ndBtnEx.Image = value; }
        }
        #endregion 增加属性

        [Category("ContactItem")]
        public string ToolTip {
            get { return tooltip; }
            set {
                tooltip = value;
                // The tip is attached to the text box, so it appears when hovering over the text
                // rather than over the buttons.
                mToolTip.SetToolTip(ndTxt, value);
            }
        }

        /// <summary>
        /// This hides Control.Text: it is the text of ndTxt.
        /// </summary>
        [Category("ContactItem")]
        public string Text {
            get { return ndTxt.Text; }
            set { ndTxt.Text = value; }
        }

        [Category("ContactItem")]
        public HorizontalAlignment TextAlign { get; set; }

        [Category("ContactItem")]
        public bool ReadOnly {
            // Write-only; it makes the text box read-only while the buttons keep working.
            set { this.ndTxt.ReadOnly = value; }
        }

        #region 事件
        public event EventHandler BtnDeleteClick;

        public event EventHandler BtnLabelClick;

        public event EventHandler BtnExClick;

        /// <summary>
        /// Hides Control.TextChanged; raised from ndTxt_TextChanged with this row as sender.
        /// </summary>
        public event EventHandler TextChanged;
        #endregion 事件

        private ToolTip mToolTip;

        /// <summary>
        /// 初始化子控件：提示框；标签按钮放得下“类别(标签)”；没有皮肤图片时按钮文字用前景色显示。
        /// </summary>
        private void InitControls() {
            // components is created here because the designer leaves it null; the designer's
            // Dispose then disposes the tooltip along with it.
            components = new Container();
            mToolTip = new ToolTip(components);
            ndBtnLabel.Width = 84;
            // Color.Empty replaces the designer's Transparent text colour on all three buttons.
            ndBtnLabel.TextColor = Color.Empty;
            ndBtnDelete.TextColor = Color.Empty;
            ndBtnEx.TextColor = Color.Empty;
        }

        private void ndTxt_TextChanged(object sender, EventArgs e) {
            // Raised with this, not ndTxt, as sender, so a handler's cast to ContactItem works;
            // the three button events below do the same.
            if (TextChanged != null)
                TextChanged(this, e);
        }

        private void ndBtnDelete_Click(object sender, EventArgs e) {
            // With no handler attached, the click is simply dropped.
            if (BtnDeleteClick != null)
                BtnDeleteClick(this, e);
        }

        private void ndBtnEx_Click(object sender, EventArgs e) {
            if (BtnExClick != null)
                BtnExClick(this, e);
        }

        private void ndBtnLabel_Click(object sender, EventArgs e) {
            if (BtnLabelClick != null)
                BtnLabelClick(this, e);
        }
    }
}
