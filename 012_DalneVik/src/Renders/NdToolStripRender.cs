using System.Collections.Generic;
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
		/// <summary>
		/// The skin and menu are fixed when the renderer is built; a skin assigned to the menu
		/// later does not reach this renderer.
		/// </summary>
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
			this.skin = skin;
			this.toolStrip = toolStrip;
			// Text items kept per menu item, one dictionary per renderer.
			this.dicTextItems = new Dictionary<ToolStripItem, TextItemCollection>();
		}
		/// <summary>
		/// [重写]引发 System.Windows.Forms.ToolStrip.RenderItemCheck事件。 
		/// </summary>
		/// <param name="e">System.Windows.Forms.ToolStripItemImageRenderEventArgs 包含有该事件的数据。</param>
		protected override void OnRenderItemCheck(ToolStripItemImageRenderEventArgs e)
		{
		}

	}
}
