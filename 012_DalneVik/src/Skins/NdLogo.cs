/*
 * Describes a logo: its visibility, its position relative to an anchor corner, a size, and a
 * single-frame SkinImage source. Changes reported by the source are passed on as the logo's own
 * PropertyChanged. The visibility, location and anchor setters only store their values.
 */
using System.ComponentModel;
using System.Drawing;

namespace DalneVik.Skins
{
	/// <summary>
	/// 表示一个Logo。
	/// </summary>
	public partial class NdLogo : INotifyPropertyChanged, IStreamSerializable
	{
		private bool visible = true;
		private Point relativeLocation = Point.Empty;
		/// <summary>
		/// Starts empty, along with a top-left anchor at offset 0,0.
		/// </summary>
		private Size size = Size.Empty;
		private AnchorToStyles anchorTo = AnchorToStyles.TopLeft;
		private SkinImage source = null;

		/// <summary>
		/// 初始化DalneVik.Skins.NdLogo 的新实例。
		/// </summary>
		public NdLogo()
		{
			// The source is created here and has no setter, so this one subscription covers the
			// logo's lifetime; a single frame because a logo has no states.
			source = new SkinImage();
			source.ImageCount = 1;
			source.PropertyChanged += new PropertyChangedEventHandler(source_PropertyChanged);
		}

		private void source_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			OnPropertyChanged(e);
		}

		/// <summary>
		/// 获取或设置是否显示Logo。
		/// </summary>
		[Category("quariNex")]
		[Description("获取或设置是否显示Logo")]
		public bool Visible
		{
			get { return visible; }
			set { visible = value; }
		}

		/// <summary>
		/// 获取或设置Logo的相对位置。
		/// </summary>
		[Description("获取或设置Logo的相对位置")]
		[Category("quariNex")]
		public Point RelativeLocation
		{
			get { return relativeLocation; }
			set { relativeLocation = value; }
		}

		/// <summary>
		/// 获取或设置Logo的对齐方式。
		/// </summary>
		[Category("quariNex")]
		[Description("获取或设置Logo的对齐方式")]
		public AnchorToStyles AnchorTo
		{
			get { return anchorTo; }
			set { anchorTo = value; }
		}

		/// <summary>
		/// 获取Logo的图片。
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("获取或设置Logo的图片")]
		[Category("quariNex")]
		public SkinImage Source
		{
			get { return source; }
		}

		/// <summary>
		/// 属性已改变。
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
	}
}
