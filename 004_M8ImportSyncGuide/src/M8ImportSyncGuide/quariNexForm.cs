/*
 * Base form deriving from the library's QuariNexForm. It adds image properties for a background, a
 * title mark and a watermark with their positions, a four-value background split, a repaint on
 * resize, and empty overrides of the base initialisation hooks. The constructor only runs
 * InitializeComponent.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace M8ImportSyncGuide
{
    /// <summary>
    /// NdGui库中用来定义窗体基类
    /// </summary>
    /// <remarks>窗体是“边缘窗体”</remarks>
    public partial class quariNexForm : DalneVik.PelriRix.QuariNexForm
    {
        #region 成员数据

        #region 成员变量
        
        //鼠标常用信息
		private Point m_MousePoint = new Point(0, 0);

		//为了移动窗体
		private bool m_MouseDown = false;

		//背景图片
		private Image m_GuiBackground = null;

		//标记图片
		private Image m_GuiTitlemark = null;

		//水印图片
		private Image m_GuiWatermark = null;

		//背景图片的裁切位置
		private quariNexSplitStructure m_Split = new quariNexSplitStructure(0, 0, 0, 0);

		//标记图片的位置
		private Point m_GuiTitlemarkLocation = new Point(0, 0);

		//水印图片的位置
		private Point m_GuiWatermarkLocation = new Point(0, 0);

        #endregion

        #region 公共成员

        #region 属性列表

        /// <summary>
        /// 获取或设置Form底图
        /// </summary>
        public Image quariNexBackground
        {
            // Plain auto-property: assigning it does not by itself trigger a repaint.
            get;
            set;
        }

        /// <summary>
        /// 获取或设置Form标记图片
        /// </summary>
        public Image quariNexTitlemark
        {
            get;
            set;
        }


        /// <summary>
        /// 获取或设置Form背景图(定制类窗体背景图片的水印,支持半透明)
        /// <para>建议使用png格式图片</para>
        /// </summary>
        public Image quariNexWatermark
        {
            get;
            set;
        }

        /// <summary>
        /// 背景图片的切割位置(Width1,Height1,Width2,Height2)
        /// </summary>
        [Category("PriviZo 属性"), Description("背景图片的切割位置（Width1,Height1,Width2,Height2）")]
        public string ndSplit
        {
            get
            {
                return m_Split.GetString;
            }
            set
            {
                // Parsed as in ndButton: anything other than four comma-separated integers becomes
                // 0,0,0,0.
                m_Split = new quariNexSplitStructure(value);
            }
        }
        


        /// <summary>
        /// 标记的位置
        /// </summary>
        public Point quariNexTitlemarkLocation
        {
            // Defaults to (0,0) until set.
            get;
            set;
        }

        /// <summary>
        /// 水印的位置
        /// </summary>
        public Point quariNexWatermarkLocation
        {
            get;
            set;
        }

        #endregion

        #endregion

        #region 利用系统定义的事件来实现某 quariNexForm 基础特效，请进行继承扩展

        /// <summary>
        /// 窗体大小改变时重绘窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_Resize(object sender, EventArgs e)
        {
            // Invalidate marks the whole client area for repainting, so a resized form is redrawn
            // rather than keeping stale edges.
            this.Invalidate();
        }
        #endregion

        #region 被重载的虚函数
        /// <summary>
        /// 初始化控件列表
        /// </summary>
        protected override void InitControls() { }

        /// <summary>
        /// 用来设置该类中的变量以控制该类的显示效果
        /// </summary>
        protected override void SetInterface() { }
        #endregion
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public quariNexForm()
        {
            // The image properties start null and both locations start at (0,0).
            InitializeComponent();
        }
    }
}
