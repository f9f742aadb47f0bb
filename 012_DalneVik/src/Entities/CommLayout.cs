/*
 * Holds a named set of WinForms layout values (location, size, anchor, dock, padding, margin, size
 * limits and visibility), raises PropertyChanged from its setters, writes itself to a stream,
 * reads itself back, and copies its values onto a control. WriteStream writes the name and then
 * calls the virtual OnWriteStream, so a derived layout appends its own numbers after the 19 base
 * numbers. ReadStream follows the same path, so a stream must be read by the same class chain, in
 * the same base-first order, that wrote it. ApplyTo is virtual in the same way, letting subclasses
 * set extra properties after the base ones.
 */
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
		/// <summary>
		/// Null until set through Name, the name constructor or ReadStream; the default constructor
		/// leaves it unset.
		/// </summary>
		private string _name;
		private System.Drawing.Point mLocation;
		private System.Drawing.Size mSize;
		private AnchorStyles mAnchor;
		private DockStyle mDock;
		private System.Windows.Forms.Padding mPadding;
		private System.Windows.Forms.Padding mMargin;
		private System.Drawing.Size mMaximumSize;
		private System.Drawing.Size mMinimumSize;
		/// <summary>
		/// Stored in the stream as 1 or 0, and read back as true for any nonzero number.
		/// </summary>
		private bool mVisialbe;
		/// <summary>
		/// 初始化 DalneVik.Entities.CommLayout 的新实例。
		/// </summary>
		public CommLayout()
		{
			// A fresh layout is a visible 100×100 control at 0,0, anchored top-left, not docked,
			// with zero padding and margin; Size.Empty for the two size limits is what WinForms
			// treats as no limit.
			mLocation = Point.Empty;
			mDock = DockStyle.None;
			mPadding = Padding.Empty;
			mMargin = Padding.Empty;
			mMaximumSize = Size.Empty;
			mMinimumSize = Size.Empty;
			mVisialbe = true;
			mSize = new Size(100, 100);
			mAnchor = AnchorStyles.Top | AnchorStyles.Left;
		}
		/// <summary>
		/// 使用布局名称初始化 DalneVik.Entities.CommLayout 的新实例。
		/// </summary>
		/// <param name="name">布局名称。</param>
		public CommLayout(string name)
			: this()
		{
			// Runs after the default constructor, so only the name differs from the defaults; it
			// assigns the field directly and raises no PropertyChanged.
			_name = name;
		}
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Tells the listeners which layout property was set.
		/// </summary>
		protected void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
		/// <summary>
		/// 获取或设置布局名称。
		/// </summary>
		[Description("获取或设置布局名称")]
		[Category("布局")]
		public string Name
		{
			get { return _name; }
			// Every setter here raises PropertyChanged on each set, even when the new value equals
			// the old one.
			set { _name = value; OnPropertyChanged("Name"); }
		}
		/// <summary>
		/// 获取或设置赋予此布局的控件的Location。
		/// </summary>
		[Description("获取或设置赋予此布局的控件坐标")]
		[Category("布局")]
		public System.Drawing.Point Location
		{
			get { return mLocation; }
			set { mLocation = value; OnPropertyChanged("Location"); }
		}
		/// <summary>
		/// 获取或设置赋予此布局的控件的Size。
		/// </summary>
		[Description("获取或设置赋予此布局的控件Size")]
		[Category("布局")]
		public System.Drawing.Size Size
		{
			get { return mSize; }
			set { mSize = value; OnPropertyChanged("Size"); }
		}
		/// <summary>
		/// 获取或设置赋予此布局的控件随父窗体拉伸变化。
		/// </summary>
		[Description("获取或设置赋予此布局的控件如何锚定到其容器的边缘")]
		[Category("布局")]
		public System.Windows.Forms.AnchorStyles Anchor
		{
			get { return mAnchor; }
			set { mAnchor = value; OnPropertyChanged("Anchor"); }
		}
		/// <summary>
		/// 获取或设置赋予此布局的控件停靠在父容器的方式。
		/// </summary>
		[Description("获取或设置赋予此布局的控件停靠的位置和方式")]
		[Category("布局")]
		public System.Windows.Forms.DockStyle Dock
		{
			get { return mDock; }
			set { mDock = value; OnPropertyChanged("Dock"); }
		}
		/// <summary>
		/// 获取或设置赋予此布局的控件的内部边距。
		/// </summary>
		[Description("获取或设置赋予此布局的控件的内部边距")]
		[Category("布局")]
		public System.Windows.Forms.Padding Padding
		{
			get { return mPadding; }
			set { mPadding = value; OnPropertyChanged("Padding"); }
		}
		/// <summary>
		/// 获取或设置赋予此布局的控件与周围控件的边距。
		/// </summary>
		[Description("获取或设置赋予此布局的控件与别的控件的边距")]
		[Category("布局")]
		public System.Windows.Forms.Padding Margin
		{
			get { return mMargin; }
			set { mMargin = value; OnPropertyChanged("Margin"); }
		}
		/// <summary>
		/// 获取或设置赋予此布局的控件的最大Size。
		/// </summary>
		[Description("获取或设置赋予此布局的控件的最大Size")]
		[Category("布局")]
		public System.Drawing.Size MaximumSize
		{
			get { return mMaximumSize; }
			set { mMaximumSize = value; OnPropertyChanged("MaximumSize"); }
		}
		/// <summary>
		/// 获取或设置赋予此布局的控件的最小Size。
		/// </summary>
		[Description("赋予此布局的控件最小Size")]
		[Category("布局")]
		public System.Drawing.Size MinimumSize
		{
			get { return mMinimumSize; }
			set { mMinimumSize = value; OnPropertyChanged("MinimumSize"); }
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
			// The event carries the property name exactly as spelled here, so a listener that
			// filters by name must match "Visialbe".
			set { mVisialbe = value; OnPropertyChanged("Visialbe"); }
		}
		public void WriteStream(Stream stream)
		{
			// The name string comes first in the stream, before any number, and ReadStream reads
			// it back in that position.
			SkinStremHelper.WriteStringStream(stream, _name);
			OnWriteStream(stream);
		}
		public void ReadStream(Stream stream)
		{
			// Fields are assigned directly here and in OnReadStream, so loading a layout raises no
			// PropertyChanged for any property.
			_name = SkinStremHelper.ReadStringStream(stream);
			OnReadStream(stream);
		}
		/// <summary>
		/// Saves or loads this layout's fields; a derived layout adds its own after calling the
		/// base.
		/// </summary>
		protected virtual void OnWriteStream(System.IO.Stream stream)
		{
			// Writes exactly 19 integers in a fixed order: location X, Y, size width, height,
			// anchor, dock, padding and then margin as left, top, right, bottom, maximum width,
			// height, minimum width, height, and visibility as 1 or 0. OnReadStream reads them
			// back by these same positions, so adding or moving a value means changing both
			// methods.
			SkinStremHelper.WriteNumbers(stream, mLocation.X, mLocation.Y, mSize.Width, mSize.Height, (int)mAnchor, (int)mDock,
				mPadding.Left, mPadding.Top, mPadding.Right, mPadding.Bottom, mMargin.Left, mMargin.Top, mMargin.Right, mMargin.Bottom,
				mMaximumSize.Width, mMaximumSize.Height, mMinimumSize.Width, mMinimumSize.Height, mVisialbe ? 1 : 0);
		}
		protected virtual void OnReadStream(System.IO.Stream stream)
		{
			// Takes the 19 numbers in the order OnWriteStream wrote them; for example n[4] = 5
			// becomes Top | Left, since Top is 1 and Left is 4, and the enum casts take any number
			// unchecked.
			int[] n = SkinStremHelper.ReadNumbers(stream, 19);
			mLocation = new Point(n[0], n[1]);
			mSize = new Size(n[2], n[3]);
			mAnchor = (AnchorStyles)n[4];
			mDock = (DockStyle)n[5];
			mPadding = new Padding(n[6], n[7], n[8], n[9]);
			mMargin = new Padding(n[10], n[11], n[12], n[13]);
			mMaximumSize = new Size(n[14], n[15]);
			mMinimumSize = new Size(n[16], n[17]);
			mVisialbe = n[18] != 0;
		}
		/// <summary>
		/// 将此布局赋予控件。
		/// </summary>
		public virtual void ApplyTo(Control control)
		{
			// Dock is assigned after Location, Size and Anchor; a dock style other than None lets
			// the container override the location and size just set.
			control.Location = mLocation;
			control.Size = mSize;
			control.Anchor = mAnchor;
			control.Dock = mDock;
			control.Padding = mPadding;
			control.Margin = mMargin;
			control.MaximumSize = mMaximumSize;
			control.MinimumSize = mMinimumSize;
			control.Visible = mVisialbe;
		}
	}
}
