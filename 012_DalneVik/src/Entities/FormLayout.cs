/*
 * Extends the control layout with form settings: topmost, icon, taskbar button, transparency key,
 * window state and start position. These are written as six more numbers after the base 19 and
 * read back in that order. ApplyTo sets the base properties on any control and the form settings
 * only when the control is a Form.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DalneVik.Entities
{
	/// <summary>
	/// 表示定义窗体内各控件的布局规则。
	/// </summary>
	public class FormLayout : CommLayout
	{
		private bool mTopMost;
		private bool mShowIcon;
		private bool mShowInTaskbar;
		private System.Drawing.Color mTransparencyKey;
		private System.Windows.Forms.FormWindowState mWindowState;
		private System.Windows.Forms.FormStartPosition mStartPosition;


		/// <summary>
		/// 初始化DalneVik.Entities.FormLayout 的新实例。
		/// </summary>
		public FormLayout()
		{
			// The base constructor has already run, so a FormLayout also starts visible at
			// 100×100; the form values start with the icon and taskbar button shown, not topmost,
			// no transparency key, normal state and the Windows default location.
			mShowIcon = true;
			mTopMost = false;
			mShowInTaskbar = true;
			mTransparencyKey = Color.Empty;
			mStartPosition = FormStartPosition.WindowsDefaultLocation;
			mWindowState = FormWindowState.Normal;
		}
		/// <summary>
		/// 使用指定的名称初始化 DalneVik.Entities.FormLayout 的新实例。
		/// </summary>
		/// <param name="name">布局名称。</param>
		public FormLayout(string name)
			: this()
		{
			// Goes through the Name property rather than the field, so it raises PropertyChanged,
			// though no listener can be attached yet.
			this.Name = name;
		}

		/// <summary>
		/// 获取或设置显示窗体的初始位置。
		/// </summary>
		[Description("获取或设置显示在赋予此布局的窗体的启动位置")]
		[Category("布局")]
		public System.Windows.Forms.FormStartPosition StartPosition
		{
			get { return mStartPosition; }
			set { mStartPosition = value; OnPropertyChanged("StartPosition"); }
		}
		/// <summary>
		/// 获取或设置显示窗体的窗口状态。 
		/// </summary>
		[Description("获取或设置显示在赋予此布局的窗体的窗口状态")]
		[Category("布局")]
		public System.Windows.Forms.FormWindowState WindowState
		{
			get { return mWindowState; }
			set { mWindowState = value; OnPropertyChanged("WindowState"); }
		}
		/// <summary>
		/// 获取或设置是否在窗体控件框中显示窗体的图标。
		/// </summary>
		[Description("获取或设置显示在赋予此布局窗体是否显示图标")]
		[Category("布局")]
		public bool ShowIcon
		{
			get { return mShowIcon; }
			set { mShowIcon = value; OnPropertyChanged("ShowIcon"); }
		}
		/// <summary>
		/// 获取或设置一个值，指示窗体在 Windows 任务栏中是否显示。
		/// </summary>
		[Description("获取或设置显示在赋予此布局窗体是否在 Windows 任务栏中显示 ")]
		[Category("布局")]
		[DefaultValue(true)]
		public bool ShowInTaskbar
		{
			get { return mShowInTaskbar; }
			set { mShowInTaskbar = value; OnPropertyChanged("ShowInTaskbar"); }
		}
		/// <summary>
		/// 获取或设置窗体是否应显示为最顶层窗体。
		/// </summary>
		[Description("获取或设置显示在赋予此布局的窗体是否应显示为最顶层窗体")]
		[Category("布局")]
		[DefaultValue(false)]
		public bool TopMost
		{
			get { return mTopMost; }
			set { mTopMost = value; OnPropertyChanged("TopMost"); }
		}
		/// <summary>
		/// 获取或设置将完全透明的颜色 如果未使用任何颜色，则为 Empty。
		/// </summary>
		[Description("获取或设置显示在赋予此布局窗体透明区域的颜色")]
		[Category("布局")]
		public Color TransparencyKey
		{
			get { return mTransparencyKey; }
			set { mTransparencyKey = value; OnPropertyChanged("TransparencyKey"); }
		}
		protected override void OnWriteStream(System.IO.Stream stream)
		{
			base.OnWriteStream(stream);
			// Appends six numbers after the base 19: the three flags as 1 or 0, the key as a
			// packed ARGB int, then window state and start position.
			SkinStremHelper.WriteNumbers(stream, mTopMost ? 1 : 0, mShowIcon ? 1 : 0, mShowInTaskbar ? 1 : 0,
				mTransparencyKey.ToArgb(), (int)mWindowState, (int)mStartPosition);
		}
		protected override void OnReadStream(System.IO.Stream stream)
		{
			base.OnReadStream(stream);
			int[] n = SkinStremHelper.ReadNumbers(stream, 6);
			mTopMost = n[0] != 0;
			mShowIcon = n[1] != 0;
			mShowInTaskbar = n[2] != 0;
			// A packed value of 0 reads back as Color.Empty. Color.Empty packs to 0 as well, so an
			// empty key round-trips; any other color whose packed value is 0 also comes back as
			// Empty.
			mTransparencyKey = n[3] == 0 ? Color.Empty : Color.FromArgb(n[3]);
			mWindowState = (FormWindowState)n[4];
			mStartPosition = (FormStartPosition)n[5];
		}
		public override void ApplyTo(Control control)
		{
			base.ApplyTo(control);
			// The cast yields null for a control that is not a Form, and the form settings are
			// then skipped.
			Form form = control as Form;
			if (form != null)
			{
				form.TopMost = mTopMost;
				form.ShowIcon = mShowIcon;
				form.ShowInTaskbar = mShowInTaskbar;
				form.TransparencyKey = mTransparencyKey;
				form.WindowState = mWindowState;
				// StartPosition only affects where the form appears when it is shown after this
				// call.
				form.StartPosition = mStartPosition;
			}
		}
	}
}
