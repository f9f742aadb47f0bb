/*
 * A context menu strip whose drawing goes to NdToolStripRender when a skin is set, and to the
 * standard manager renderer when the skin is cleared. It stores the options the renderer reads
 * while drawing: the side bar flags for the menu and its child drop-downs, and the corner
 * rounding. It also keeps a tooltip font and color, and passes ImageSize through to
 * ImageScalingSize.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using DalneVik.Design;
using DalneVik.Renders;
using DalneVik.Skins;
using DalneVik.Utilities;

namespace DalneVik.PelriRix
{
	/// <summary>
	/// 表示快捷菜单。
	/// </summary>
	public class NdContextMenuStrip:ContextMenuStrip
	{
		private NdContextMenuStripSkin mSkin;
		private bool mShowSideBar;
		private bool mShowChildDropDownSideBar;
		private Font mToolTipFont;
		private Color mToolTipColor;
		/// <summary>
		/// 初始化DalneVik.PelriRix.NdContextMenuStrip 的新实例。
		/// </summary>
		public NdContextMenuStrip()
		{
			// User painting with optimized double buffering and a repaint on resize; UpdateStyles
			// applies the bits.
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			this.UpdateStyles();
			mShowSideBar = false;
			mShowChildDropDownSideBar = false;
			// The font is cloned at construction, so changing Font later does not change the
			// tooltip font.
			mToolTipFont = this.Font.Clone() as Font;
			mToolTipColor = Color.White;
		}
		/// <summary>
		/// Read by the renderer as a fraction of half the shorter border side; for example 0.5 on a
		/// 200×100 strip gives 0.5 × 99 / 2, which truncates to a radius of 24.
		/// </summary>
		float mRoundAngle = 0;
		/// <summary>
		/// 获取或设置控件的皮肤。
		/// </summary>
		[Category("NdContextMenuStrip")]
		public NdContextMenuStripSkin Skin
		{
			get { return mSkin; }
			set
			{
				// A new renderer is built on each non-null set and keeps its own reference to the
				// skin passed here, so swapping a skin's contents needs no reassignment, but
				// replacing the skin does.
				mSkin = value;
				// The skin's renderer draws the menu; without a skin the standard one does.
				if (value != null)
					this.Renderer = new NdToolStripRender(this, value);
				else
					this.RenderMode = ToolStripRenderMode.ManagerRenderMode;
			}
		}

		/// <summary>
		/// 获取或设置快捷菜单的侧栏显示状态。
		/// </summary>
		[DefaultValue(false)]
		[Category("NdContextMenuStrip")]
		public bool ShowSideBar
		{
			get { return mShowSideBar; }
			set { mShowSideBar = value; }
		}
		/// <summary>
		/// 获取或设置快捷菜单子级的侧栏显示状态。
		/// </summary>
		[DefaultValue(false)]
		[Category("NdContextMenuStrip")]
		public bool ShowChildDropDownSideBar
		{
			get { return mShowChildDropDownSideBar; }
			set { mShowChildDropDownSideBar = value; }
		}
		/// <summary>
		/// 获取或设置边角的圆角程度(范围：0~1）。
		/// </summary>
		[Category("NdContextMenuStrip")]
		[DefaultValue(0f)]
		public float RoundAngle
		{
			get { return mRoundAngle; }
			set { mRoundAngle = value; }
		}
		/// <summary>
		/// 获取或设置ToolTip字体。
		/// </summary>
		[DefaultValue(null)]
		[Category("NdContextMenuStrip")]
		public System.Drawing.Font ToolTipFont
		{
			get { return mToolTipFont; }
			set { mToolTipFont = value; }
		}
		/// <summary>
		/// 获取或设置ToolTip文本的颜色。
		/// </summary>
		[DefaultValue(typeof(System.Drawing.Color), "White")]
		[Category("NdContextMenuStrip")]
		public Color ToolTipColor
		{
			get { return mToolTipColor; }
			set { mToolTipColor = value; }
		}
		/// <summary>
		/// 设置ContextMenuStrip实例中图像的尺寸。
		/// </summary>
		[Category("NdContextMenuStrip")]
		public System.Drawing.Size ImageSize
		{
			set
			{
				// Write-only; the value goes straight to ImageScalingSize.
				this.ImageScalingSize = value;
			}
		}
	}
}
