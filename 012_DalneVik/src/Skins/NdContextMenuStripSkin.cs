/*
 * Skin data for the context menu: a side bar skin, a menu item skin, arrow and separator images, a
 * single-frame background image and a border color. NdToolStripRender reads these values when
 * drawing. Setters only store their values and raise no PropertyChanged, so a change shows only
 * when the menu next repaints.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using DalneVik.Engine;
using DalneVik.LangConverter;
using DalneVik.PelriRix;
using DalneVik.Utilities;

namespace DalneVik.Skins
{
	/// <summary>
	/// 表示快捷菜单的皮肤。
	/// </summary>
	public class NdContextMenuStripSkin : VelvaNo
	{
		private Image mArrowImage;
		private PadSkinImage mBackgroundImage;
		private NdSideBar mSideBarSkin;
		private NdButtonSkin mToolStripItemSkin;
		private Color mBorderColor;
		private Image mSeparatorImage;
		/// <summary>
		/// 初始化DalneVik.Skins.NdContextMenuStripSkin 的实例。
		/// </summary>
		public NdContextMenuStripSkin()
		{
			// The side bar and background exist from construction, but ToolStripItemSkin,
			// ArrowImage and SeparatorImage start null, and the renderer then uses system drawing
			// for those parts.
			mSideBarSkin = new NdSideBar();
			mBackgroundImage = new PadSkinImage();
			// One frame: the background has no states.
			mBackgroundImage.ImageCount = 1;
			// The default border color when none is set.
			mBorderColor = Color.Gainsboro;
		}
		//皮肤侧栏
		/// <summary>
		/// 获取或设置快捷菜单的侧栏皮肤。
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NdSideBar SideBarSkin
		{
			get { return mSideBarSkin; }
			set { mSideBarSkin = value; }
		}
		//菜单项皮肤
		/// <summary>
		/// 获取或设置菜单项的图像皮肤。
		/// </summary>
		public NdButtonSkin ToolStripItemSkin
		{
			get { return mToolStripItemSkin; }
			set { mToolStripItemSkin = value; }
		}
		/// <summary>
		/// 获取或设置快捷菜单包含子级的图像皮肤。
		/// </summary>
		[DefaultValue((String)null)]
		public Image ArrowImage
		{
			get { return mArrowImage; }
			set { mArrowImage = value; }
		}
		/// <summary>
		/// 获取快捷菜单的背景图像皮肤。
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public PadSkinImage BackgroundImage
		{
			// Get-only: the designer serializes its contents, and callers edit this image object
			// rather than replacing it.
			get { return mBackgroundImage; }
		}
		/// <summary>
		/// 获取或设置快捷菜单的边框颜色。
		/// </summary>
		public Color BorderColor
		{
			get { return mBorderColor; }
			set { mBorderColor = value; }
		}
		/// <summary>
		/// 设置或获取快捷菜单的分隔栏皮肤。
		/// </summary>
		[DefaultValue((String)null)]
		public Image SeparatorImage
		{
			get { return mSeparatorImage; }
			set { mSeparatorImage = value; }
		}
		protected override void OnWriteStream(Stream stream)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		protected override void OnReadStream(Stream stream)
		{
			throw new Exception("The method or operation is not implemented.");
		}
		private void OnPropertyChanged(string proName)
		{
			// Wraps the name in event args and calls the overload that takes
			// PropertyChangedEventArgs.
			OnPropertyChanged(new PropertyChangedEventArgs(proName));
		}
	}
}
