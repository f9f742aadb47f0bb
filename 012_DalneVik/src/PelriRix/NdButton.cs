/*
 * A user-painted WinForms button that implements IButtonControl and ISkinSupportable. It stores a
 * skin, an image and image-list settings, a content alignment, a dialog result and a push-button
 * state. The Skin setter moves the PropertyChanged subscription from the old skin to the new one,
 * so any change in the current skin causes a repaint. The ISkinSupportable members send a general
 * skin through the typed Skin property and report a fixed control type name.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.VisualStyles;
using DalneVik.Engine;
using DalneVik.Renders;
using DalneVik.Skins;

namespace DalneVik.PelriRix
{
    /// <summary>
    /// 表示一个Button控件。
    /// </summary>
    [ToolboxItem(true)]
    public partial class NdButton : Control, IButtonControl, ISkinSupportable
    {
        private NdButtonSkin mSkin = null;
        private System.Drawing.ContentAlignment mContentAlignment = System.Drawing.ContentAlignment.MiddleCenter;
        private bool mIsDefault = false;
        /// <summary>
        /// Starts as Normal and is exposed only read-only through State.
        /// </summary>
        private System.Windows.Forms.VisualStyles.PushButtonState state = PushButtonState.Normal;
        private Image mImage = null;
        private ImageList mImageList = null;
        /// <summary>
        /// Defaults to 0 and, like the image list and the text-image relation, can only be set from
        /// outside.
        /// </summary>
        private int mImageIndex;
        private TextImageRelation mTextImageRelation = TextImageRelation.Overlay;
        private DialogResult mDialogResult = DialogResult.None;
        /// <summary>
        /// 初始化DalneVik.PelriRix.NdButton 的新实例。
        /// </summary>
        public NdButton()
        {
            // UserPaint with AllPaintingInWmPaint and DoubleBuffer makes the control draw itself
            // in one buffered pass, ResizeRedraw repaints on every resize, and Selectable lets it
            // take focus; UpdateStyles applies the new bits.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw |
            ControlStyles.Selectable | ControlStyles.SupportsTransparentBackColor |
            ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.UpdateStyles();
        }
        /// <summary>
        /// 获取或设置皮肤。
        /// </summary>
        [DefaultValue(null)]
        [Category("NdButton")]
        [Description("获取或设置皮肤。")]
        public NdButtonSkin Skin
        {
            get
            {
                return mSkin;
            }
            set
            {
                // The old skin is unhooked first, so a replaced skin no longer repaints this
                // button. Assigning the same skin again unhooks and rehooks it, leaving a single
                // subscription.
                if (mSkin != null)
                    mSkin.PropertyChanged -= new PropertyChangedEventHandler(mSkin_PropertyChanged);
                mSkin = value;
                if (mSkin != null)
                    mSkin.PropertyChanged += new PropertyChangedEventHandler(mSkin_PropertyChanged);
                // Repaints on every set, including null and an unchanged value.
                Invalidate();
            }
        }
        /// <summary>
        ///  获取或设置控件内容的对齐方式。
        /// </summary>
        [Description("获取或设置控件内容的对齐方式。")]
        [Category("NdButton")]
        [DefaultValue(System.Drawing.ContentAlignment.MiddleCenter)]
        public System.Drawing.ContentAlignment ContentAlignment
        {
            get { return mContentAlignment; }
            // Only stores the value; no repaint is requested here.
            set { mContentAlignment = value; }
        }
        /// <summary>
        /// 与该按钮相关联的图像。
        /// </summary>
        public Image Image
        {
            get { return mImage; }
            set { mImage = value; Invalidate(); }
        }
        /// <summary>
        /// 获取或设置与控件关联的图像列表。
        /// </summary>
        public ImageList ImageList
        {
            set { mImageList = value; Invalidate(); }
        }
        /// <summary>
        /// 获取或设置附加的索引。
        /// </summary>
        public int ImageIndex
        {
            set { mImageIndex = value; Invalidate(); }
        }
        /// <summary>
        /// 获取或设置图像相对于该控件的文本的显示位置。
        /// </summary>
        public TextImageRelation TextImageRelation
        {
            set { mTextImageRelation = value; Invalidate(); }
        }
        /// <summary>
        /// 获取当前按钮的状态。	
        /// </summary>
        internal PushButtonState State
        {
            get { return state; }
        }

        private void mSkin_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.Invalidate();
        }
        /// <summary>
        /// [重写]当鼠标在该按钮上移动时引发。
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
        }
        #region IButtonControl 成员
        /// <summary>
        /// 获取或设置一个值，该值与将此控件单击时由父窗体返回的 DialogResult 相对应。
        /// </summary>
        public DialogResult DialogResult
        {
            get { return mDialogResult; }
            set { mDialogResult = value; }
        }

        #endregion
        #region ISkinSupportable 成员

        VelvaNo ISkinSupportable.Skin
        {
            get
            {
                return this.Skin;
            }
            set
            {
                // A skin of another type becomes null through the as cast, which clears the
                // button's skin and its subscription.
                this.Skin = value as NdButtonSkin;
            }
        }
        string ISkinSupportable.ControlType
        {
            get
            {
                // A fixed name, so a subclass that does not re-implement this member, such as
                // NdMultiTextButton, reports the same one.
                return "NdButton";
            }
        }
        #endregion
    }
}
