/*
 * Image-based button derived from PictureBox. It keeps separate images for the normal, hover and
 * pressed states, falling back to built-in resource images when given null, and also holds text,
 * icon and tooltip settings and a four-sided split of the background image. The constructor sets
 * each image property to null to load the defaults, turns off automatic sizing, sets a 3,3,3,3
 * split, builds the tooltip font and control, and hooks up the mouse handlers. Most settings are
 * plain fields behind properties; the alignment setters keep the text and the icon from sharing a
 * non-centre position.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing.Text;

namespace M8ImportSyncGuide
{
    /// <summary>
    /// NdGui库中用来定义按钮的类
    /// </summary>
    [DefaultEvent("Click")]
    public partial class ndButton : PictureBox
    {
        #region 成员数据
        #region 成员变量

        private const int WS_EX_TRANSPARENT = 0x20;

        //要显示在按钮上的提示文本的字体
        private Font m_ToolTipFont;

        //提示文本控件
        private ToolTip m_ToolTipControl;

        //默认的鼠标离开后显示的背景图片
        private Image m_imgMouseLeave = null;

        //默认的鼠标经过时显示的图片
        private Image m_imgMouseHover = null;

        //默认的鼠标按下时显示的图片
        private Image m_imgMouseDown = null;

        //按钮的默认文字
        private string m_Text = "";

        //按钮文字的颜色
        private Color m_TextColor = Color.White;
                
        //按钮文字的位置
        private ContentAlignment m_TextAlign = ContentAlignment.MiddleCenter;

        //按钮展开按钮的图片，目前是没用的。
        private Image imgMore = null;

        //按钮显示的小图标图片
        private Image m_imgIcon = null;

        //按钮显示的小图标图片对齐方式
        private ContentAlignment m_IconImageAlign = ContentAlignment.MiddleCenter;

        //按钮文字是否空出一片地方给图标显示
        private bool m_IconHoldPlace = true;

        //展开按钮图片是否显示，目前是没用的。
        private bool m_ShowMoreIcon = false;

        //鼠标划过按钮显示的提示文字
        private string m_ToolTip = "";

        //提示文本颜色
        private Color m_ToolTipColor = Color.FromArgb(122, 117, 117);

        //是否允许在按钮上现实提示文本
        private bool m_ToolTipShowOnButton = false;
        
        //按钮的背景图片（目前是没用的）
        private Image m_imgBackImage = null;

        //是否自动调整按钮大小
        private bool m_AutoSize = true;

        //背景图片的切割位置
        private quariNexSplitStructure m_Split = new quariNexSplitStructure(0, 0, 0, 0);
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public ndButton()
        {
            //以DoubleBuffer的方式绘制该控件
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.DoubleBuffer, true);

            //设置默认资源
            ndImageMouseHover = null;
            // Passing null loads the default resource images; the leave setter also shows its
            // image, so the button has a visible image from the start.
            ndImageMouseDown = null;
            ndImageMouseLeave = null;

            //设置默认属性
            this.BackColor = Color.Transparent;
            // Switching auto size off does not resize, so the button keeps its current size even
            // though an image has just been set.
            ndAutoSize = false;
            // Parsed into four values of 3; the string format is the one quariNexSplitStructure
            // reads.
            ndSplit = "3,3,3,3";

            //要显示在按钮上的提示文本的字体
            m_ToolTipFont = new Font(this.Font.FontFamily, 9, FontStyle.Regular);

            //初始化ToolTipControl
            m_ToolTipControl = new ToolTip();
            // ndToolTip is still empty at this point, so the tooltip starts with empty text.
            m_ToolTipControl.SetToolTip(this, ndToolTip);
            // The press, leave and move handlers are attached once, here in the constructor.
            this.MouseDown += new MouseEventHandler(ndButton_MouseDown);
            this.MouseLeave += new EventHandler(ndButton_MouseLeave);
            this.MouseMove += new MouseEventHandler(ndButton_MouseMove); 
        }
        #endregion

        #region 公共方法

        #region 属性列表

        /// <summary>
        /// 获取或设置按钮文本
        /// <para>注意：控件的text属性默认是对用户不可操作的</para>
        /// </summary>
        public string Text
        {
            // Being an auto-property declared in this class, it uses its own value rather than the
            // inherited Control.Text.
            get;
            set;
        }

        /// <summary>
        /// 按钮展开按钮的图片，目前是没用的。
        /// </summary>
        public Image ndImageMore
        {
            get;
            set;
        }

        /// <summary>
        /// 背景图片的切割位置(Width1,Height1,Width2,Height2)
        /// </summary>
        [Category("PriviZo 属性"), Description("背景图片的切割位置（Width1,Height1,Width2,Height2）")]
        public string ndSplit
        {
            // Returns the split as four comma-separated numbers, for example "3,3,3,3" after
            // construction.
            get
            {
                return m_Split.GetString;
            }
            set
            {
                // A string that does not hold four integers resets all four values to 0 instead of
                // throwing.
                m_Split = new quariNexSplitStructure(value);
            }
        }

        /// <summary>
        /// 设置Button在鼠标离开状态时的显示的背景图
        /// </summary>
        [Category("PriviZo 属性"), Description("鼠标离开后显示的图片")]
        public Image ndImageMouseLeave
        {
            get
            {
                return m_imgMouseLeave;
            }
            set
            {
                if (value != null)
                {
                    m_imgMouseLeave = value;
                    // Also replaces the displayed Image at once, whatever state the button is in.
                    this.Image = m_imgMouseLeave;
                }
                else
                {
                    // Null is replaced with the btnnormal resource image, which is also displayed.
                    m_imgMouseLeave = global::MobileSyncGuide.Properties.Resources.btnnormal;
                    this.Image = m_imgMouseLeave;
                }
            }
        }

        /// <summary>
        /// 按钮的高亮资源
        /// <para>当按钮被设计完成时系统会自动配备默认的高亮资源(即按钮的默认显示)</para>
        /// </summary>
        [Category("PriviZo 属性"), Description("鼠标移到按钮上时显示的图片")]
        public Image ndImageMouseHover
        {
            get
            {
                return m_imgMouseHover;
            }
            set
            {
                // Unlike the leave setter, this only stores the image; null is replaced with the
                // btnhover resource.
                if (value != null)
                    m_imgMouseHover = value;
                else
                    m_imgMouseHover = global::MobileSyncGuide.Properties.Resources.btnhover;
            }
        }

        /// <summary>
        /// 按钮的按下资源
        /// <para>当按钮被设计完成时系统会自动配备默认的按下资源</para>
        /// </summary>
        [Category("PriviZo 属性"), Description("鼠标按下时显示的图片")]
        public Image ndImageMouseDown
        {
            get
            {
                return m_imgMouseDown;
            }
            set
            {
                // Null is replaced with the btnclick resource; the image is only stored here.
                if (value != null)
                    m_imgMouseDown = value;
                else
                    m_imgMouseDown = global::MobileSyncGuide.Properties.Resources.btnclick;
            }
        }

        /// <summary>
        /// 是否根据图片大小自动调整按钮大小
        /// </summary>
        [Category("PriviZo 属性"), Description("是否根据图片大小自动调整按钮大小"), Browsable(true)]
        public bool ndAutoSize
        {
            get
            {
                return m_AutoSize;
            }
            set
            {
                m_AutoSize = value;
                // Only switching on while an Image is present resizes, to that image's size;
                // switching off keeps the size, and later image changes do not resize.
                if (value && Image != null)
                {
                    this.Width = Image.Width;
                    this.Height = Image.Height;
                }
            }
        }

        /// <summary>
        /// 是否根据图片大小自动调整按钮大小
        /// </summary>
        [Browsable(true), Category("PriviZo 属性"), Description("是否根据图片大小自动调整按钮大小")]
        public bool AutoSize
        {
            // A separate auto-property; setting it changes neither ndAutoSize nor the inherited
            // AutoSize.
            get;
            set;
        }

        /// <summary>
        /// 按钮文字
        /// </summary>
        [Category("PriviZo 属性"), Description("按钮文字")]
        public string ndText
        {
            get
            {
                return m_Text;
            }
            set
            {
                m_Text = value;
            }
        }

        /// <summary>
        /// 按钮文字的字体
        /// </summary>
        [Browsable(true), Category("PriviZo 属性"), Description("按钮文字字体")]
        public Font ndTextFont
        {
            // No default is given, so it stays null until assigned.
            get;
            set;
        }

        /// <summary>
        /// 按钮文字的颜色
        /// </summary>
        [Category("PriviZo 属性"), Description("按钮文字颜色")]
        public Color ndTextColor
        {
            get
            {
                return m_TextColor;
            }
            set
            {
                m_TextColor = value;
            }
        }

        /// <summary>
        /// 按钮文字的对齐方式
        /// </summary>
        [Category("PriviZo 属性"), Description("按钮文字对齐方式")]
        public ContentAlignment ndTextAlign
        {
            get
            {
                return m_TextAlign;
            }
            set
            {
                // Example: with an icon at MiddleLeft, asking for MiddleLeft text stores
                // MiddleCenter; MiddleCenter itself is always accepted, and so is any value when
                // no icon is set.
                if (ndIconImage != null && value == ndIconImageAlign && value != ContentAlignment.MiddleCenter)
                    m_TextAlign = ContentAlignment.MiddleCenter;
                else
                    m_TextAlign = value;
            }
        }

        /// <summary>
        /// 按钮小图标的图片。小图标一般是宣传进来的资源信息
        /// </summary>
        [Category("PriviZo 属性"), Description("按钮上小图标的图片")]
        public Image ndIconImage
        {
            get
            {
                return m_imgIcon;
            }
            set
            {
                m_imgIcon = value;
            }
        }

        /// <summary>
        /// 按钮图标的对齐方式
        /// </summary>
        [Category("PriviZo 属性"), Description("按钮上小图标的对齐方式")]
        public ContentAlignment ndIconImageAlign
        {
            get
            {
                return m_IconImageAlign;
            }
            set
            {
                m_IconImageAlign = value;
                //如果文字和图片都设置在同一个位置了，则文字默认是在中间的
                if (ndText != "" && value == ndTextAlign && value != ContentAlignment.MiddleCenter)
                    m_IconImageAlign = ContentAlignment.MiddleCenter;
            }
        }

        /// <summary>
        /// 文字是否空出一片地方给小图标
        /// </summary>
        public bool ndIconHoldPlace
        {
            get
            {
                return m_IconHoldPlace;
            }
            set
            {
                m_IconHoldPlace = value;
            }
        }
        /// <summary>
        /// 展开按钮是否显示，目前是没用的。
        /// </summary>
        public bool ndIconMore
        {
            get
            {
                return m_ShowMoreIcon;
            }
            set
            {
                m_ShowMoreIcon = value;
            }
        }

        /// <summary>
        /// 设置按钮提示文本
        /// </summary>
        public string ndToolTip
        {
            get
            {
                return m_ToolTip;
            }
            set
            {
                // Only stores the text; the ToolTip created in the constructor keeps the text it
                // was given then.
                m_ToolTip = value;
            }
        }

        /// <summary>
        /// 显示在按钮上的提示文字颜色，仅在允许在按钮上显示提示文本的时候有效
        /// </summary>
        [Category("PriviZo 属性"), Description("显示在按钮上的提示文字颜色，仅在允许在按钮上显示提示文本的时候有效")]
        public Color ndToolTipColor
        {
            get
            {
                return m_ToolTipColor;
            }
            set
            {
                m_ToolTipColor = value;
            }
        }
        
        /// <summary>
        /// 显示在按钮上的提示文字字体，仅在允许在按钮上显示提示文本的时候有效
        /// </summary>
        [Category("PriviZo 属性"), Description("显示在按钮上的提示文字字体，仅在允许在按钮上显示提示文本的时候有效"), Browsable(true)]
        public Font ndToolTipFont
        {
            // An auto-property with no default, so it stays null until set; the constructor fills
            // m_ToolTipFont, not this property.
            get;
            set;
        }

        /// <summary>
        /// 是否相在按钮上显示提示文本
        /// </summary>
        public bool ndShowToolTipOnButton
        {
            get
            {
                return m_ToolTipShowOnButton;
            }
            set
            {
                m_ToolTipShowOnButton = value;
            }
        }
        #endregion
        #endregion

        #region 工具函数

        //设置控件的显示样式
        protected override CreateParams CreateParams
        {
            get
            {
                // Returns the base parameters unchanged, so no extended window style is added.
                return base.CreateParams;
            }
        }

        #endregion
        #endregion
    }
}
