/*
 * Draws an NdContextMenuStrip and its drop-downs from an NdContextMenuStripSkin. It handles the
 * background, a rounded border, a gradient side bar with an image and vertical text, skinned
 * highlights for selected or pressed items, and image separators and arrows, with system drawing
 * as the fallback for each. RoundAngle and the side bar flags are read from the owning strip at
 * every paint, so changes there take effect on the next draw. The skin is fixed at construction;
 * the strip builds a new renderer when its skin is replaced.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DalneVik.Skins;
using DalneVik.PelriRix;
using DalneVik.Helpers;

namespace DalneVik.Renders
{
	/// <summary>
	/// 显示和管理 NdContextMenuStrip 的渲染程序。
	/// </summary>
	class NdToolStripRender : ToolStripRenderer
	{
		NdContextMenuStripSkin skin;
		NdContextMenuStrip toolStrip;
		Dictionary<ToolStripItem, TextItemCollection> dicTextItems;

		/// <summary>
		/// 使用指定皮肤初始化 DalneVik.Renders.NdToolStripRender 类的新实例。
		/// </summary>
		/// <param name="toolStrip">快捷菜单。</param>
		/// <param name="skin">皮肤。</param>
		public NdToolStripRender(NdContextMenuStrip toolStrip, NdContextMenuStripSkin skin)
		{
			// The skin must not be null, since every drawing override reads it; NdContextMenuStrip
			// creates this renderer only for a non-null skin.
			this.skin = skin;
			this.toolStrip = toolStrip;
			this.dicTextItems = new Dictionary<ToolStripItem, TextItemCollection>();
		}
		/// <summary>
		/// [重写]引发 System.Windows.Forms.ToolStrip.RenderItemCheck事件。 
		/// </summary>
		/// <param name="e">System.Windows.Forms.ToolStripItemImageRenderEventArgs 包含有该事件的数据。</param>
		protected override void OnRenderItemCheck(ToolStripItemImageRenderEventArgs e)
		{
			base.OnRenderItemCheck(e);
		}
		/// <summary>
		/// 九宫格背景；皮肤没有背景图片时为菜单颜色。
		/// </summary>
		protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
		{
			// Starts at 0,0 because the strip's graphics are in its own coordinates.
			Rectangle r = new Rectangle(Point.Empty, e.ToolStrip.Size);
			if (skin.BackgroundImage.Canused)
				PaintHelper.DrawImage(e.Graphics, skin.BackgroundImage.Image, r, skin.BackgroundImage.Padding);
			else
				e.Graphics.FillRectangle(SystemBrushes.Menu, r);
		}
		protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
		{
			// Width and height minus one keep the right and bottom pen line inside the strip. The
			// radius is RoundAngle × shorter side / 2, truncated; for example 0.2 on a 150×300
			// strip gives 0.2 × 149 / 2 = 14.
			Rectangle r = new Rectangle(0, 0, e.ToolStrip.Width - 1, e.ToolStrip.Height - 1);
			using (GraphicsPath path = PaintHelper.RoundRect(r, (int)(toolStrip.RoundAngle * System.Math.Min(r.Width, r.Height) / 2)))
			using (Pen pen = new Pen(skin.BorderColor))
				e.Graphics.DrawPath(pen, path);
		}
		/// <summary>
		/// 侧栏：渐变背景，底部的图片和竖排的文本。
		/// </summary>
		protected override void OnRenderImageMargin(ToolStripRenderEventArgs e)
		{
			NdSideBar bar = skin.SideBarSkin;
			// The owning strip uses ShowSideBar and any other strip, meaning a child drop-down,
			// uses ShowChildDropDownSideBar; without a side bar skin, nothing is drawn.
			if (bar == null || !(e.ToolStrip == toolStrip ? toolStrip.ShowSideBar : toolStrip.ShowChildDropDownSideBar))
				return;
			Rectangle r = e.AffectedBounds;
			using (LinearGradientBrush brush = new LinearGradientBrush(r, bar.StartGradient, bar.EndGradient, LinearGradientMode.Vertical))
				e.Graphics.FillRectangle(brush, r);
			// bottom marks where the text ends: the image, if any, sits centered in the lowest
			// part of the margin, and the text runs upward from just above it.
			int bottom = r.Bottom;
			if (bar.Image != null)
			{
				bottom -= bar.Image.Height;
				e.Graphics.DrawImage(bar.Image, r.Left + (r.Width - bar.Image.Width) / 2, bottom);
			}
			if (!string.IsNullOrEmpty(bar.Text))
			{
				GraphicsState gs = e.Graphics.Save();
				// Moving the origin to the bottom-left and rotating by -90 degrees makes x point
				// upward. The rectangle's width is then the height left for text and its height is
				// the margin width; for example a margin 24 wide from 0 to 300 with a 32-high
				// image gives a 268×24 text box.
				e.Graphics.TranslateTransform(r.Left, bottom);
				e.Graphics.RotateTransform(-90);
				TextRenderer.DrawText(e.Graphics, bar.Text, bar.Font ?? e.ToolStrip.Font, new Rectangle(0, 0, bottom - r.Top, r.Width),
					bar.TextColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
				// Restores the unrotated transform so that later drawing on the same graphics is
				// not affected.
				e.Graphics.Restore(gs);
			}
		}
		/// <summary>
		/// 选中或按下的菜单项用菜单项皮肤的鼠标停留或按下帧。
		/// </summary>
		protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
		{
			// Items that are neither selected nor pressed get no background drawn here.
			if (!e.Item.Selected && !e.Item.Pressed)
				return;
			// Inset 2 pixels on the left and right of the item.
			Rectangle r = new Rectangle(2, 0, e.Item.Width - 4, e.Item.Height);
			NdButtonSkin itemSkin = skin.ToolStripItemSkin;
			// The pressed frame wins over the hover frame; without a visible item skin, a fixed
			// solid color fills the same rectangle.
			if (itemSkin != null && itemSkin.Visible)
				PaintHelper.DrawImage(e.Graphics, e.Item.Pressed ? itemSkin.Pressed : itemSkin.Mouseover, r, itemSkin.SkinImage.Padding);
			else
				using (SolidBrush brush = new SolidBrush(Color.FromArgb(204, 232, 255)))
					e.Graphics.FillRectangle(brush, r);
		}
		protected override void OnRenderSeparator(ToolStripSeparatorRenderEventArgs e)
		{
			// In a drop-down menu the separator starts 26 pixels right of the menu's left padding;
			// on other strips it starts at 2.
			int left = e.ToolStrip is ToolStripDropDownMenu ? ((ToolStripDropDownMenu)e.ToolStrip).Padding.Left + 26 : 2;
			int y = e.Item.Height / 2;
			// The image is stretched across the remaining width and centered vertically on the
			// item's midline; without it a system line is drawn.
			if (skin.SeparatorImage != null)
				e.Graphics.DrawImage(skin.SeparatorImage, new Rectangle(left, y - skin.SeparatorImage.Height / 2, e.Item.Width - left, skin.SeparatorImage.Height));
			else
				e.Graphics.DrawLine(SystemPens.ControlDark, left, y, e.Item.Width - 2, y);
		}
		protected override void OnRenderArrow(ToolStripArrowRenderEventArgs e)
		{
			// The arrow image keeps its own size and is centered in the arrow rectangle; without
			// it the standard arrow is drawn.
			if (skin.ArrowImage != null)
				e.Graphics.DrawImage(skin.ArrowImage, PaintHelper.Align(e.ArrowRectangle, skin.ArrowImage.Size, ContentAlignment.MiddleCenter));
			else
				base.OnRenderArrow(e);
		}

	}
}
