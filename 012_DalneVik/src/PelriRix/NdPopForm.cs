/*
 * A borderless, double-buffered pop-up form with a skin whose changes trigger a repaint. It also
 * stores settings for resizing, a resize hot region, system drag and dragging outside the
 * top-level window. The border style is forced to None in the constructor and through the hidden
 * FormBorderStyle property, and several base properties are hidden from the property grid while
 * still forwarding their values. It declares Win32 mouse message ids, the caption hit-test code,
 * two user32 imports and a SystemDragDrop event.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DalneVik.Skins;
using DalneVik.Renders;
using DalneVik.Engine;
using System.Runtime.InteropServices;


namespace DalneVik.PelriRix
{
	/// <summary>
	/// 表示一个弹出窗体。
	/// </summary>
    public partial class NdPopForm : Form,ISkinSupportable
    {
        /// <summary>
        /// Win32 non-client mouse message ids; WM_NCLBUTTONDOWN with HT_CAPTION as wParam tells a
        /// window that the left button went down on its caption.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int WM_NCLBUTTONUP = 0xA2;
        public const int WM_NCMOUSEMOVE = 0xA0;
		/// <summary>
		/// 窗体拖曳常量。
		/// </summary>
        public const int HT_CAPTION = 0x2;
		/// <summary>
		/// 发送一条消息。
		/// </summary>
		/// <param name="hWnd">指向处理进程的窗体句柄。</param>
		/// <param name="Msg">要发送的消息。</param>
		/// <param name="wParam">消息要求的补充信息。</param>
		/// <param name="lParam">消息要求的补充信息。</param>
		/// <returns>整数。</returns>
        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
        /// <summary>
        /// Releases mouse capture held by a window of the calling thread; followed by SendMessage
        /// with WM_NCLBUTTONDOWN and HT_CAPTION, this is the common way to let Windows drag a
        /// window by its caption.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture(); 

        private bool useSystemDrag = false;
        private bool isDragOutForm = false;
        private bool isDrag = false;
        private bool m_MouseDown = false;
        private Point startPoint = Point.Empty;
        private Rectangle theRectangle = Rectangle.Empty;
        private bool isResize = false;

        /// <summary>
        /// Exposed read-only through State.
        /// </summary>
        private PopPanelState state;
        private bool m_Resizeable = false;
        /// <summary>
        /// The default resize hot region is 17×17.
        /// </summary>
        private Size m_ResizeActiveRegion = new Size(17, 17);

        private NdPopPanelSkin mSkin = null;

		/// <summary>
		/// 初始化DalneVik.PelriRix.NdPopForm 的新实例。
		/// </summary>
        public NdPopForm()            
        {
			// Sets the base property directly, because the FormBorderStyle property declared below
			// hides it.
			base.FormBorderStyle = FormBorderStyle.None;
			base.DoubleBuffered = true;
            
        }

		public event EventHandler SystemDragDrop;
		/// <summary>
		/// 获取当前窗体在渲染时所用的状态。 
		/// </summary>
        internal PopPanelState State
        {
            get { return state; }
        }
		/// <summary>
		/// 获取或设置窗体的皮肤。
		/// </summary>
        [Category("quariNex")]
        [Browsable(true)]
        public NdPopPanelSkin Skin
        {
            get
            {
                return mSkin;
            }
            set
            {
                // Only a different skin moves the subscription, so assigning the same skin keeps
                // one handler; the form repaints either way.
                if (mSkin != value)
                {
                    if (mSkin != null)
                        mSkin.PropertyChanged -= mSkin_PropertyChanged;
                    mSkin = value;
                    if (mSkin != null)
                        mSkin.PropertyChanged += mSkin_PropertyChanged;
                }
                Invalidate();
            }
        }
		/// <summary>
		/// 获取或设置一个值，该值表示窗体是否可以拖动调整大小。
		/// </summary>
        [Browsable(true)]
        [Category("quariNex")]
        public bool Resizeable
        {
            get
            {
                return m_Resizeable;
            }
            set
            {
                m_Resizeable = value;
            }
        }
		/// <summary>
		/// 获取或设置窗体用于调整大小的客户端有效区域。
		/// </summary>
        [Category("quariNex")]
        [Browsable(true)]
        public Size ResizeActiveRegion
        {
            get
            {
                return m_ResizeActiveRegion;
            }
            set
            {
                m_ResizeActiveRegion = value;
            }
        }
		/// <summary>
		/// 获取或设置用户是否可以使用系统的拖拽。
		/// true 使用系统的拖拽；否则false。
		/// </summary>
		[Description("获取或设置是否使用系统标准方式拖放窗体")]
		[Category("quariNex")]
		[Browsable(true)]
        public bool UseSystemDrag
        {
            // Write-only; the value is just stored.
            set { useSystemDrag = value; }
        }

		/// <summary>
		/// 获取或设置用户是否可以拖拽窗体出当前窗口外。
		/// </summary>
		[Description("是否允许把提示窗体拖拽出顶级窗体")]
        [Category("quariNex")]
		[Browsable(true)]
        public bool IsDragOutForm
        {
            // Write-only; the value is just stored.
            set { isDragOutForm = value; }
        }
		/// <summary>
		/// 将图像绘制到控件的背景上。（NdPopForm 不支持）
		/// </summary>
		[Browsable(false)]
        [Category("quariNex")]
		[Description("窗体不再支持该属性")]
        public new Image BackgroundImage
        {
            // Hidden from the property grid, but still forwards to the base image.
            set { base.BackgroundImage = value; }
        }

		/// <summary>
		/// 获取或设置背景图像的布局。（NdPopForm 不支持）
		/// </summary>
		[Description("窗体不再支持该属性")]
		[Browsable(false)]
        [Category("quariNex")]
        public new ImageLayout BackgroundImageLayout
        {
            set { base.BackgroundImageLayout = value; }
        }
		/// <summary>
		/// （已重写）获取或设置窗体的图标。
		/// </summary>
		[Description("(已重写)获取或设置窗体的图标")]
		[Category("quariNex")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public new Icon Icon
        {
            set
            {
                base.Icon = value;               
            }
        }
		/// <summary>
		/// 获取或设置窗体的边框样式。（NdPopForm 不支持）
		/// </summary>
		[Description("窗体不再支持该属性")]
		[Browsable(false)]
        [Category("quariNex")]
        public new FormBorderStyle FormBorderStyle
        {
            // Always reports None and ignores the value passed, setting None on the base instead.
            get { return FormBorderStyle.None; }
            set { base.FormBorderStyle = FormBorderStyle.None; }
        }
		/// <summary>
		/// 设置或获取窗体是否使用双倍缓冲。NdPopForm 默认使用双倍缓冲。
		/// </summary>
		[Browsable(false)]
        [Category("quariNex")]
        [Description("设置或获取窗体是否使用双倍缓冲")]
        protected new bool DoubleBuffered
        {
            // Protected and write-only, so it hides the base property from outside callers; the
            // constructor has already set the base value to true.
            set { base.DoubleBuffered = value; }
        }
		/// <summary>
		/// 窗体皮肤更改时，引发更新。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        private void mSkin_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.Invalidate();
        }
        #region ISkinSupportable 成员

        VelvaNo ISkinSupportable.Skin
        {
            get
            {
				return this.Skin;
            }
            set
            {
                // A skin of another type becomes null through the as cast, which clears the form's
                // skin and unhooks its handler.
                this.Skin = value as NdPopPanelSkin;
            }
        }

        string ISkinSupportable.ControlType
        {
            get
            {
                // A fixed name reported to skin handling code.
                return "NdPopForm";
            }
        }

        #endregion
    }
}
