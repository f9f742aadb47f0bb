/*
 * Adds the caption-box buttons, resizing, system drag and caption-button placement of QuariNexForm
 * to the form layout. Its stream holds the name, the 19 base numbers, the 6 form numbers and then
 * these 10, and reading runs base-first in the same order. ApplyTo sets these extra values only
 * when the control is a QuariNexForm; an empty resize region is not applied.
 */
using System.ComponentModel;
using DalneVik.PelriRix;
using System.Drawing;

namespace DalneVik.Entities
{
	/// <summary>
	/// 表示定义 QuariNexForm 内各控件的布局规则。
	/// </summary>
	public class NdFormLayout : FormLayout
	{
		private bool mCloseBox;
		private bool mMaximizeBox;
		private bool mMinimizeBox;
		private bool mResizeable;
		private bool mUseSystemDrag;
		private System.Drawing.Size mResizeActiveRegion;
		private System.Drawing.Point mCaptionButtonRelativeLocation;
		private QuariNexForm.CaptionButtonAnchorTo mCaptionButtonsAnchorTo;


		/// <summary>
		/// 初始化 DalneVik.Entities.NdFormLayout 的新实例。
		/// </summary>
		public NdFormLayout()
		{
			// Starts with all three boxes shown, resizing on, system drag off, an empty resize
			// region, and caption buttons at offset 0,0 anchored to the right.
			mCloseBox = true;
			mMaximizeBox = true;
			mMinimizeBox = true;
			mResizeable = true;
			mUseSystemDrag = false;
			// Size.Empty here means "not set": ApplyTo then leaves the form's own resize region
			// untouched.
			mResizeActiveRegion = Size.Empty;
			mCaptionButtonRelativeLocation = Point.Empty;
			mCaptionButtonsAnchorTo = QuariNexForm.CaptionButtonAnchorTo.Right;
		}
		/// <summary>
		/// 使用指定的名称初始化 DalneVik.Entities.NdFormLayout 的新实例。
		/// </summary>
		/// <param name="name">布局名称。</param>
		public NdFormLayout(string name)
			: this()
		{
			// Goes through the Name property, so it raises PropertyChanged, though no listener can
			// be attached yet.
			this.Name = name;
		}

		/// <summary>
		/// 获取或设置一个值，指示在控件框中是否显示关闭按钮。
		/// </summary>
		[Description("获取或设置赋予此布局窗体是否显示关闭按钮")]
		[Category("布局")]
		public bool CloseBox
		{
			get { return mCloseBox; }
			set { mCloseBox = value; OnPropertyChanged("CloseBox"); }
		}
		/// <summary>
		/// 获取或设置一个值，指示在控件框中是否显示最大化按钮。
		/// </summary>
		[Description("获取或设置赋予此布局窗体是否显示最大化按钮")]
		[Category("布局")]
		public bool MaximizeBox
		{
			get { return mMaximizeBox; }
			set { mMaximizeBox = value; OnPropertyChanged("MaximizeBox"); }
		}
		/// <summary>
		/// 获取或设置一个值，指示在控件框中是否显示最小化按钮。
		/// </summary>
		[Description("获取或设置赋予此布局窗体是否显示最小化按钮")]
		[Category("布局")]
		public bool MinimizeBox
		{
			get { return mMinimizeBox; }
			set { mMinimizeBox = value; OnPropertyChanged("MinimizeBox"); }
		}
		/// <summary>
		/// 获取或设置一个值，表示窗体是否可以拉伸。
		/// </summary>
		[Category("布局")]
		[Description("获取或设置显示在赋予此布局窗体是否可以拉伸")]
		public bool Resizeable
		{
			get { return mResizeable; }
			set { mResizeable = value; OnPropertyChanged("Resizeable"); }
		}
		/// <summary>
		/// 获取或设置窗体用于拉伸的客户端有效区域大小。
		/// </summary>
		[Description("获取或设置显示在赋予此布局窗体拉伸的大小")]
		[Category("布局")]
		public System.Drawing.Size ResizeActiveRegion
		{
			get { return mResizeActiveRegion; }
			set { mResizeActiveRegion = value; OnPropertyChanged("ResizeActiveRegion"); }
		}
		/// <summary>
		/// 获取或设置窗体是否允许系统拖放。
		/// </summary>
		[Description("获取或设置赋予此布局窗体是否有系统拖曳")]
		[Category("布局")]
		public bool UseSystemDrag
		{
			get { return mUseSystemDrag; }
			set { mUseSystemDrag = value; OnPropertyChanged("UseSystemDrag"); }
		}
		/// <summary>
		/// 获取或设置窗体的控制按钮组的相对坐标。
		/// </summary>
		[Description("获取或设置赋予此布局窗体的CaptionButton相对位置")]
		[Category("布局")]
		public System.Drawing.Point CaptionButtonRelativeLocation
		{
			get { return mCaptionButtonRelativeLocation; }
			set { mCaptionButtonRelativeLocation = value; OnPropertyChanged("CaptionButtonRelativeLocation"); }
		}
		/// <summary>
		/// 获取或设置窗体的控制按钮组对齐方式。
		/// </summary>
		[Description("获取或设置赋予此布局窗体的CaptionButton对齐方式")]
		[Category("布局")]
		public QuariNexForm.CaptionButtonAnchorTo CaptionButtonsAnchorTo
		{
			get { return mCaptionButtonsAnchorTo; }
			set { mCaptionButtonsAnchorTo = value; OnPropertyChanged("CaptionButtonsAnchorTo"); }
		}
		protected override void OnWriteStream(System.IO.Stream stream)
		{
			base.OnWriteStream(stream);
			// Writes ten numbers: the five flags as 1 or 0, the resize region width and height,
			// the caption offset X and Y, and the anchor enum as an int.
			SkinStremHelper.WriteNumbers(stream, mCloseBox ? 1 : 0, mMaximizeBox ? 1 : 0, mMinimizeBox ? 1 : 0, mResizeable ? 1 : 0,
				mUseSystemDrag ? 1 : 0, mResizeActiveRegion.Width, mResizeActiveRegion.Height,
				mCaptionButtonRelativeLocation.X, mCaptionButtonRelativeLocation.Y, (int)mCaptionButtonsAnchorTo);
		}
		protected override void OnReadStream(System.IO.Stream stream)
		{
			base.OnReadStream(stream);
			// Must follow base.OnReadStream, which has already consumed the 19 base and 6 form
			// numbers from the stream.
			int[] n = SkinStremHelper.ReadNumbers(stream, 10);
			mCloseBox = n[0] != 0;
			mMaximizeBox = n[1] != 0;
			mMinimizeBox = n[2] != 0;
			mResizeable = n[3] != 0;
			mUseSystemDrag = n[4] != 0;
			mResizeActiveRegion = new Size(n[5], n[6]);
			mCaptionButtonRelativeLocation = new Point(n[7], n[8]);
			mCaptionButtonsAnchorTo = (QuariNexForm.CaptionButtonAnchorTo)n[9];
		}
		public override void ApplyTo(System.Windows.Forms.Control control)
		{
			base.ApplyTo(control);
			QuariNexForm form = control as QuariNexForm;
			if (form != null)
			{
				// The CloseBox value is applied to the form's ControlBox property.
				form.ControlBox = mCloseBox;
				form.MaximizeBox = mMaximizeBox;
				form.MinimizeBox = mMinimizeBox;
				form.Resizeable = mResizeable;
				// Only a size whose width and height are both 0 counts as empty; for example 0×0
				// is skipped, while 8×8 or 0×5 is assigned.
				if (!mResizeActiveRegion.IsEmpty)
					form.ResizeActiveRegion = mResizeActiveRegion;
				form.UseSystemDrag = mUseSystemDrag;
				form.CaptionButtonRelativeLocation = mCaptionButtonRelativeLocation;
				form.CaptionButtonsAnchorTo = mCaptionButtonsAnchorTo;
			}
		}

	}
}
