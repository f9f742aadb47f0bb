/*
 * A borderless Windows Forms message box. The parameterless constructor sets layout defaults:
 * caption and dialog button anchoring, close box, a button size derived from the font and a text
 * width cap of 60% of the primary screen. The message constructors then store the text, a title
 * with line breaks removed, the button set, icon and default button, and optionally build a
 * checkbox, before calling InitDialog and playing a system beep. The skin comes from the static
 * MessageBoxSkin at creation time. Assigning Skin later subscribes to that skin's PropertyChanged
 * so any skin change repaints the form. Win32 imports are declared for dragging, beeping and
 * extracting icons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using DalneVik.Skins;
using Point = System.Drawing.Point;

namespace DalneVik.PelriRix
{
    public partial class NdMessageBox : Form
    {
        /// <summary>
        /// Standard Win32 values: sending WM_NCLBUTTONDOWN with HT_CAPTION after ReleaseCapture
        /// makes Windows treat a mouse press as a press on the title bar.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;
        [DllImport("user32.dll")]
        public static extern int SendMessage(
            IntPtr hWnd,      // handle to destination window
            int Msg, // message
            int wParam,  // first message parameter
            int lParam);
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
        /// <summary>
        /// Plays a system sound; the constructors pass one value for the Hand icon and another for
        /// every other icon.
        /// </summary>
        [DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
        private static extern bool MessageBeep(uint type);
        //
        // 摘要:
        //     Extract icon from an executable or DLL.
        //
        // 参数:
        //   lpszFile:
        //     The file name to extract from.
        //
        //   nIconIndex:
        //     icon index.
        //
        //   phiconLarge:
        //     Large icon array. You can pass IntPtr.Zero, in this case , this parameter will
        //     be ignored.
        //
        //   phiconSmall:
        //     Small icon array. You can pass IntPtr.Zero, in this case , this parameter will
        //     be ignored.
        //
        //   nIcons:
        //     The number of icons to be extract.
        //
        // 返回结果:
        //     If the function succeeds, the return value is the number of icons extracted.
        //     If the specified file is not found or is invalid, the return value is zero.
        [DllImport("Shell32.dll")]
        public static extern int ExtractIconEx(string libName, int iconIndex, IntPtr[] largeIcon,
                IntPtr[] smallIcon, int nIcons);
        #region 构造与析构函数
        /// <summary>
        ///     构造函数
        /// </summary>
        public NdMessageBox()
        {
            // Written through base because the FormBorderStyle property below hides it with an
            // auto-property that never reaches the window; setting it there would leave the system
            // frame in place.
            base.FormBorderStyle = FormBorderStyle.None;
            DoubleBuffered = true;
            StartPosition = FormStartPosition.CenterScreen;
            // For example, a 1920-pixel-wide primary screen gives a cap of 1152 pixels.
            _maxStringWidth = (int)(Screen.PrimaryScreen.Bounds.Width * 0.6);
            _ltButtons = new List<ButtonInfo>();
            //标题栏按钮的对其方式
            m_CaptionButtonsAnchorTo = ButtonAnchorTo.Right;
            m_CaptionButtonRelativeLocation = Point.Empty;
            //设置窗体目前常用的四个对齐方式
            m_DialogButtonsAnchorTo = ButtonAnchorTo.Middle;
            // Dialog buttons start offset by ItemSip on both axes, that is (10, 10).
            m_DialogButtonRelativeLocation = new Point(ItemSip, ItemSip);

            //默认显示关闭按钮
            closeBox = true;
            m_CloseBoxState = PushButtonState.Normal;
            _defaultResult = DialogResult.None;
            _messageDefaultButton = MessageBoxDefaultButton.Button1;
            // Every button is 90 pixels wide and ItemSip taller than the current font; a font
            // height of 17 gives 27. This uses the font the form has at construction time.
            _buttonSize = new Size(90, Font.Height + ItemSip);
            FormClosing += NdMessageBox_FormClosing;
        }
        public NdMessageBox(string message, string title, MessageBoxButtons messageButton,
            MessageBoxIcon messageIcon, MessageBoxDefaultButton defaultButton) : this()
        {
            // When the button set's entry in Answers has exactly two items and Button3 is
            // requested, the default stays Button1, because there is no third button to select.
            if (!(Answers[messageButton].Length == 2 && defaultButton == MessageBoxDefaultButton.Button3))
            {
                _messageDefaultButton = defaultButton;
            }
            _message = message;
            // Removes "\r\n" first so a pair is dropped as one unit, then any lone "\n" or "\r",
            // which keeps the title on one line.
            _title = title.Replace("\r\n", "");
            _title = _title.Replace("\n", "");
            _title = _title.Replace("\r", "");
            _messageButton = messageButton;
            _messageIcon = messageIcon;

            // Assigns the field directly instead of going through Skin, so no PropertyChanged
            // handler is attached at construction.
            mSkin = MessageBoxSkin;
            _showCheckBox = false;
            _checkValue = false;
            // Runs only after every field above is set, because layout depends on the message,
            // buttons, icon and default button.
            InitDialog();
            if (_messageIcon == MessageBoxIcon.Hand)
            {
                MessageBeep((uint)0x0000001EL);
            }
            else
            {
                MessageBeep((uint)0x00000005L);
            }
        }
        public NdMessageBox(string message, string title, MessageBoxButtons messageButton,
            MessageBoxIcon messageIcon, MessageBoxDefaultButton defaultButton, string checkBoxText, ref bool checkBox) : this()
        {
            // Uses the same default-button rule as the constructor without a checkbox.
            if (!(Answers[messageButton].Length == 2 && defaultButton == MessageBoxDefaultButton.Button3))
            {
                _messageDefaultButton = defaultButton;
            }
            _message = message;
            _title = title.Replace("\r\n", "");
            _title = _title.Replace("\n", "");
            _title = _title.Replace("\r", "");
            _messageButton = messageButton;
            _messageIcon = messageIcon;

            // Skin handling matches the constructor without a checkbox.
            mSkin = MessageBoxSkin;
            _showCheckBox = true;
            // The ref argument is only read here; the checkbox result is exposed afterwards
            // through CheckValue.
            _checkValue = checkBox;
            // The checkbox takes the form's Font, ForeColor and BackColor as they are at this
            // moment, and must exist before InitDialog runs.
            _checkboxInfo = new CheckBoxInfo(checkBoxText, checkBox);
            _checkboxInfo.TextFont = Font;
            _checkboxInfo.TextColor = ForeColor;
            _checkboxInfo.BackColor = BackColor;
            _checkboxInfo.CheckBoxEnable = true;
            _checkboxInfo.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;

            InitDialog();
            if (_messageIcon == MessageBoxIcon.Hand)
            {
                MessageBeep((uint)0x0000001EL);
            }
            else
            {
                MessageBeep((uint)0x00000005L);
            }
        }
        #endregion

        #region 其他公共属性定义

        [Browsable(true)]
        [Category("NdMessageBox")]
        public NdMessageBoxSkin Skin
        {
            // Unsubscribes from the old skin before replacing it so the old skin's changes stop
            // repainting this form, then repaints with the new skin.
            get { return mSkin; }
            set
            {
                if (mSkin != null)
                    mSkin.PropertyChanged -= mSkin_PropertyChanged;
                mSkin = value;
                if (mSkin != null)
                    mSkin.PropertyChanged += mSkin_PropertyChanged;
                Invalidate();
            }
        }
        [Category("NdMessageBox")]
        [Description("获取或设置是否显示关闭按钮")]
        [Browsable(true)]
        public bool CloseBox
        {
            get { return closeBox; }
            set { closeBox = value; }
        }
        [Category("NdMessageBox")]
        [Description("获取或设置标题栏按钮对其方式")]
        [Browsable(true)]
        public ButtonAnchorTo DailogButtonsAnchorTo
        {
            get { return m_DialogButtonsAnchorTo; }
            set { m_DialogButtonsAnchorTo = value; }
        }
        [Category("NdMessageBox")]
        [Description("标题栏按钮区域的相对位置")]
        [Browsable(true)]
        public Point DailogButtonRelativeLocation
        {
            get { return m_DialogButtonRelativeLocation; }
            set { m_DialogButtonRelativeLocation = value; }
        }
        [Category("NdMessageBox")]
        [Description("获取或设置标题栏按钮对其方式")]
        [Browsable(true)]
        public ButtonAnchorTo CaptionButtonsAnchorTo
        {
            get { return m_CaptionButtonsAnchorTo; }
            set { m_CaptionButtonsAnchorTo = value; }
        }
        [Category("NdMessageBox")]
        [Description("标题栏按钮区域的相对位置")]
        [Browsable(true)]
        public Point CaptionButtonRelativeLocation
        {
            get { return m_CaptionButtonRelativeLocation; }
            set { m_CaptionButtonRelativeLocation = value; }
        }
        [Category("NdMessageBox")]
        [Description("获取或设置标题栏关闭按钮的状态")]
        [Browsable(false)]
        public PushButtonState CloseBoxState
        {
            get { return m_CloseBoxState; }
            // Unlike the other caption settings, changing this state repaints straight away so the
            // close box shows hover or press feedback.
            set { m_CloseBoxState = value; Invalidate(); }
        }
        [Category("NdMessageBox")]
        [Description("获取或设置窗体的字体")]
        [Browsable(true)]
        public Font Font
        {
            // Forwards to base.Font; the attributes only change how the property appears in the
            // designer.
            get { return base.Font; }
            set { base.Font = value; }
        }
        /// <summary>
        /// 获取复选框的值
        /// </summary>
        public Boolean CheckValue { get { return _checkValue; } }
        #endregion
        #region 从父类继承的关于UI的属性
        [Browsable(false)]
        [Category("quariNex")]
        [Description("窗体不再支持该属性")]
        public new Image BackgroundImage
        {
            // Write-only; the value still reaches the base form.
            set
            {
                base.BackgroundImage = value;
            }
        }
        [Category("quariNex")]
        [Browsable(false)]
        [Description("窗体不再支持该属性")]
        public new ImageLayout BackgroundImageLayout
        {
            set
            {
                base.BackgroundImageLayout = value;
            }
        }
        [Category("quariNex")]
        [Description("窗体不再支持该属性")]
        [Browsable(false)]
        public new FormBorderStyle FormBorderStyle
        {
            // Only stores the value and never reaches base.FormBorderStyle, so the form stays
            // borderless whatever is assigned here.
            get;
            set;
        }
        [Description("设置或获取窗体是否使用双倍缓冲")]
        [Category("quariNex")]
        [Browsable(false)]
        protected new bool DoubleBuffered
        {
            set
            {
                // The constructor's DoubleBuffered = true goes through this setter to the base
                // form.
                base.DoubleBuffered = value;
            }
        }
        #endregion
        #region 全局变量定义
        /// <summary>
        /// Drag tracking: whether the system drag is used, whether a drag is in progress, and where
        /// it started.
        /// </summary>
        private bool useSystemDrag = false;
        private bool isDrag = false;
        private Point startPoint = Point.Empty;
        //工具栏宽度
        private const int CloseButtonWidth = 16;
        private const int IconWidth = 32;
        private const int ItemSip = 10;
        private const int TextSip = 6;
        private const int ButtonSip = 5;
        private Rectangle theRectangle = Rectangle.Empty;

        private static NdMessageBoxSkin _MessageBoxSkin;
        /// <summary>
        /// Shared by every message box; each constructor copies it into the instance, so changing
        /// it later does not affect boxes that are already created.
        /// </summary>
        public static NdMessageBoxSkin MessageBoxSkin { get; set; }

        private String _message;
        private String _title;
        private MessageBoxButtons _messageButton;
        private MessageBoxIcon _messageIcon;
        private MessageBoxDefaultButton _messageDefaultButton;
        private Size _buttonSize;
        private List<ButtonInfo> _ltButtons;
        private int _maxStringWidth;

        #endregion
        #region 鼠标检测
        private bool m_MouseDown = false;
        //标题栏相关
        private ButtonAnchorTo m_CaptionButtonsAnchorTo;
        private Point m_CaptionButtonRelativeLocation;
        //标题栏相关
        private ButtonAnchorTo m_DialogButtonsAnchorTo;
        private Point m_DialogButtonRelativeLocation;

        //标题栏按钮部分
        private bool closeBox;
        private PushButtonState m_CloseBoxState;

        private NdMessageBoxSkin mSkin;
        //标题栏按钮
        private Rectangle m_CloseRect;
        //消息图标部分
        private Rectangle m_IconRect;
        //消息文本部分
        private Rectangle m_TextRect;

        private ButtonInfo _currentButton;

        //复选框
        private bool _showCheckBox;
        private bool _checkValue;
        private CheckBoxInfo _checkboxInfo;
        /// <summary>
        /// None until something assigns a result.
        /// </summary>
        private DialogResult _defaultResult;

        /// <summary>
        /// Any property change on the current skin triggers a full repaint.
        /// </summary>
        private void mSkin_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Invalidate();
        }
        #endregion
    }
}
