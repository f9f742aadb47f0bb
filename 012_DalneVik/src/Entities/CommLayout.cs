using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
namespace DalneVik.Entities
{
	/// <summary>
	/// 表示定义容器内各控件的布局规则。
	/// </summary>
	public class CommLayout : INotifyPropertyChanged, IStreamSerializable
	{
		private string _name;
		private System.Drawing.Point mLocation;
		private System.Drawing.Size mSize;
		private AnchorStyles mAnchor;
		private DockStyle mDock;
		private System.Windows.Forms.Padding mPadding;
		private System.Windows.Forms.Padding mMargin;
		private System.Drawing.Size mMaximumSize;
		private System.Drawing.Size mMinimumSize;
		private bool mVisialbe;
		/// <summary>
		/// 初始化 DalneVik.Entities.CommLayout 的新实例。
		/// </summary>
		public CommLayout()
		{
			// Empty maximum and minimum sizes follow the Windows Forms rule that a zero size means
			// no limit.
			mLocation = Point.Empty;
			mDock = DockStyle.None;
			mPadding = Padding.Empty;
			mMargin = Padding.Empty;
			mMaximumSize = Size.Empty;
			mMinimumSize = Size.Empty;
			mVisialbe = true;
			// A new layout gives a control 100 by 100 pixels.
			mSize = new Size(100, 100);
			// Top and left anchoring matches the Windows Forms control default.
			mAnchor = AnchorStyles.Top | AnchorStyles.Left;
		}
		/// <summary>
		/// 使用布局名称初始化 DalneVik.Entities.CommLayout 的新实例。
		/// </summary>
		/// <param name="name">布局名称。</param>
		public CommLayout(string name)
			: this()
		{
			// Chains to the parameterless constructor first, so every other default is set before
			// the name.
			_name = name;
		}
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// 获取或设置布局名称。
		/// </summary>
		[Description("获取或设置布局名称")]
		[Category("布局")]
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}
		/// <summary>
		/// 获取或设置赋予此布局的控件的Location。
		/// </summary>
		[Description("获取或设置赋予此布局的控件坐标")]
		[Category("布局")]
		public System.Drawing.Point Location
		{
			get { return mLocation; }
			set { mLocation = value; }
		}
		/// <summary>
		/// 获取或设置赋予此布局的控件的Size。
		/// </summary>
		[Description("获取或设置赋予此布局的控件Size")]
		[Category("布局")]
		public System.Drawing.Size Size
		{
			get { return mSize; }
			set { mSize = value; }
		}
		/// <summary>
		/// 获取或设置赋予此布局的控件随父窗体拉伸变化。
		/// </summary>
		[Description("获取或设置赋予此布局的控件如何锚定到其容器的边缘")]
		[Category("布局")]
		public System.Windows.Forms.AnchorStyles Anchor
		{
			get { return mAnchor; }
			set { mAnchor = value; }
		}
		/// <summary>
		/// 获取或设置赋予此布局的控件停靠在父容器的方式。
		/// </summary>
		[Description("获取或设置赋予此布局的控件停靠的位置和方式")]
		[Category("布局")]
		public System.Windows.Forms.DockStyle Dock
		{
			get { return mDock; }
			set { mDock = value; }
		}
		/// <summary>
		/// 获取或设置赋予此布局的控件的内部边距。
		/// </summary>
		[Description("获取或设置赋予此布局的控件的内部边距")]
		[Category("布局")]
		public System.Windows.Forms.Padding Padding
		{
			get { return mPadding; }
			set { mPadding = value; }
		}
		/// <summary>
		/// 获取或设置赋予此布局的控件与周围控件的边距。
		/// </summary>
		[Description("获取或设置赋予此布局的控件与别的控件的边距")]
		[Category("布局")]
		public System.Windows.Forms.Padding Margin
		{
			get { return mMargin; }
			set { mMargin = value; }
		}
		/// <summary>
		/// 获取或设置赋予此布局的控件的最大Size。
		/// </summary>
		[Description("获取或设置赋予此布局的控件的最大Size")]
		[Category("布局")]
		public System.Drawing.Size MaximumSize
		{
			get { return mMaximumSize; }
			set { mMaximumSize = value; }
		}
		/// <summary>
		/// 获取或设置赋予此布局的控件的最小Size。
		/// </summary>
		[Description("赋予此布局的控件最小Size")]
		[Category("布局")]
		public System.Drawing.Size MinimumSize
		{
			get { return mMinimumSize; }
			set { mMinimumSize = value; }
		}
		/// <summary>
		/// 获取或设置赋予此布局的控件是否显示。
		/// </summary>
		[Description("赋予此布局的控件是否可见")]
		[Category("布局")]
		[DefaultValue(true)]
		public bool Visialbe
		{
			get { return mVisialbe; }
			set { mVisialbe = value; }
		}
		/// <summary>
		/// Empty hooks; a derived layout overrides them to save or load its own fields.
		/// </summary>
		protected virtual void OnWriteStream(System.IO.Stream stream)
		{
		}
		protected virtual void OnReadStream(System.IO.Stream stream)
		{
		}
	}
}
