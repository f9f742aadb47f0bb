using System;
using System.Collections.Generic;

namespace DalneVik.PelriRix
{
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using DalneVik.Skins;
    using DalneVik.Renders;
    using DalneVik.Engine;
    #region NdPopPanel
    /// <summary>
    /// NdPopPanel
    /// </summary>
    public partial class NdPopPanel : System.Windows.Forms.Panel
    {
        private PopPanelState state;
        private DalneVik.Skins.NdPopPanelSkin mSkin;
        private Size position;
        private NdPopForm popForm;
        private Form TopLevelFrm;
        /// <summary>
        /// A static constructor runs once per type, before the first instance is created or static
        /// member is used. Every skin type and control type in this library runs the same startup
        /// call.
        /// </summary>
        static NdPopPanel()
        {
            PriviZo.Startup();
        }
        public NdPopPanel()
        {
            // UserPaint together with AllPaintingInWmPaint and DoubleBuffer makes all painting
            // happen in OnPaint into an off-screen buffer, with background erase messages ignored,
            // which avoids flicker.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            // Resizing invalidates the whole client area, so skin images stretched to the size are
            // redrawn in full.
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            // Lets the panel take focus, so Enter, Leave and key events can reach it.
            this.SetStyle(ControlStyles.Selectable, true);
            // Without this flag, setting a BackColor with alpha below 255 throws
            // ArgumentException.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }
        #region 屏蔽属性
        /// <summary>
        /// 窗体不再支持该属性
        /// </summary>
        [DescriptionAttribute("窗体不再支持该属性")]
        [Category("NdPopPanel")]
        [Browsable(false)]
        public new AnchorStyles Anchor
        {
            // Write-only. The value is passed on to the base panel. It can only be read back
            // through a Control or Panel reference, and Browsable(false) keeps it out of the
            // property grid.
            set
            {
                base.Anchor = value;
            }
        }
        /// <summary >
        /// 设置或获取topPanel中Visable
        /// </summary >
        [DescriptionAttribute ("设置或获取topPanel中Visable" )]
        [Category("NdPopPanel")]
        [Browsable (true )]
        public new bool  Visible
        {
            get { return popForm != null ? popForm.Visible : base.Visible; }
            set
            {
                base.Visible = value;
                if (popForm != null)
                    popForm.Visible = value;
            }
        }
        /// <summary>
        /// 窗体不再支持该属性
        /// </summary>

        [Category("NdPopPanel")]
        [Browsable(false)]
        [DescriptionAttribute("窗体不再支持该属性")]
        public new DockStyle Dock
        {
            // Same pattern as Anchor: the value goes to base.Dock and can be read only through a
            // base-type reference.
            set
            {
                base.Dock = value;
            }
        }
        /// <summary>
        /// 窗体不再支持该属性
        /// </summary>
        [Category("NdPopPanel")]
        [Browsable(false)]
        [DescriptionAttribute("窗体不再支持该属性")]
        public new AutoSizeMode AutoSizeMode
        {
            set
            {
                base.AutoSizeMode = value;
            }
        }
        /// <summary>
        /// 窗体不再支持该属性
        /// </summary>
        [Category("NdPopPanel")]
        [Browsable(false)]
        [DescriptionAttribute("窗体不再支持该属性")]
        public new BorderStyle BorderStyle
        {
            set
            {
                base.BorderStyle = value;
            }
        }
        /// <summary>
        /// 窗体不再支持该属性
        /// </summary>
        [Category("NdPopPanel")]
        [Browsable(false)]
        [DescriptionAttribute("窗体不再支持该属性")]
        public new bool TabStop
        {
            set
            {
                base.TabStop = value;
            }
        }

        /// <summary>
        /// OpacityConverter shows the value as a percentage, so 0.5 is displayed as 50%.
        /// </summary>
        [Category("NdPopPanel")]
        [Description("设置panel的透明度")]
        [TypeConverter(typeof(OpacityConverter))]
        [DefaultValue(0.5)]
        public new double  Opacity
        {
            // Panel has no opacity of its own: the value goes to the pop form that shows the
            // panel's content.
            set
            {
                this.opacity = value;
                if (popForm != null)
                    popForm.Opacity = value;
            }
        }
        #endregion
        /// <summary>
        /// The initial value matches DefaultValue(0.5), so the designer does not serialize an
        /// unchanged value.
        /// </summary>
        private double opacity=0.5;

        internal PopPanelState State
        {
            get { return state; }
        }
        /// <summary>
        /// 引发<see cref="Control.VisibleChanged"/> 事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">一个<see cref="EventArgs"/> ，它包含事件数据。</param>
        private void popForm_VisibleChanged(object sender, EventArgs e)
        {
            // Each popForm_ handler re-raises on this panel an event that was received from the
            // form it is attached to, so code subscribed to the panel still hears it. The sender
            // is dropped, and the panel becomes the source.
            this.OnVisibleChanged(e);
        }               
        /// <summary>
        /// 引发<see cref="Control.SizeChanged"/> 事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">一个<see cref="EventArgs"/> ，它包含事件数据。</param>
        private void popForm_SizeChanged(object sender, EventArgs e)
        {
            this.OnSizeChanged(e);
        }                
        /// <summary>
        /// 引发<see cref="Control.RightToLeftChanged"/> 事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">一个<see cref="EventArgs"/> ，它包含事件数据。</param>
        private void popForm_RightToLeftChanged(object sender, EventArgs e)
        {
            this.OnRightToLeftChanged(e);
        }
        /// <summary>
        /// 引发<see cref="Control.RegionChanged"/> 事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">一个<see cref="EventArgs"/> ，它包含事件数据。</param>
        private void popForm_RegionChanged(object sender, EventArgs e)
        {
            this.OnRegionChanged(e);
        }
        /// <summary>
        /// 引发<see cref="Control.ParentChanged"/> 事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">一个<see cref="EventArgs"/> ，它包含事件数据。</param>
        private void popForm_ParentChanged(object sender, EventArgs e)
        {
            this.OnParentChanged(e);
        }
        /// <summary>
        /// 引发<see cref="Control.ForeColorChanged"/> 事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">一个<see cref="EventArgs"/> ，它包含事件数据。</param>
        private void popForm_ForeColorChanged(object sender, EventArgs e)
        {
            this.OnForeColorChanged(e);
        }
        /// <summary>
        /// 引发<see cref="Control.FontChanged"/> 事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">一个<see cref="EventArgs"/> ，它包含事件数据。</param>
        private void popForm_FontChanged(object sender, EventArgs e)
        {
            this.OnFontChanged(e);
        }
        /// <summary>
        /// 引发<see cref="Control.EnabledChanged"/> 事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">一个<see cref="EventArgs"/> ，它包含事件数据。</param>
        private void popForm_EnabledChanged(object sender, EventArgs e)
        {
            this.OnEnabledChanged(e);
        }                
        /// <summary>
        /// 引发<see cref="Control.DockChanged"/> 事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">一个<see cref="EventArgs"/> ，它包含事件数据。</param>
        private void popForm_DockChanged(object sender, EventArgs e)
        {
            this.OnDockChanged(e);
        }
        /// <summary>
        /// 引发<see cref="Control.CursorChanged"/> 事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">一个<see cref="EventArgs"/> ，它包含事件数据。</param>
        private void popForm_CursorChanged(object sender, EventArgs e)
        {
            this.OnCursorChanged(e);
        }
        /// <summary>
        /// 引发<see cref="Control.ContextMenuStripChanged"/> 事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">一个<see cref="EventArgs"/> ，它包含事件数据。</param>
        private void popForm_ContextMenuStripChanged(object sender, EventArgs e)
        {
            this.OnContextMenuStripChanged(e);
        }
        /// <summary>
        /// 引发<see cref="Control.ClientSizeChanged"/> 事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">一个<see cref="EventArgs"/> ，它包含事件数据。</param>
        private void popForm_ClientSizeChanged(object sender, EventArgs e)
        {
            this.OnClientSizeChanged(e);
        }
        /// <summary>
        /// 引发<see cref="Control.CausesValidationChanged"/> 事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">一个<see cref="EventArgs"/> ，它包含事件数据。</param>
        private void popForm_CausesValidationChanged(object sender, EventArgs e)
        {
            this.OnCausesValidationChanged(e);
        }
        /// <summary>
        /// 引发<see cref="Control.BindingContextChanged"/> 事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">一个<see cref="EventArgs"/> ，它包含事件数据。</param>
        private void popForm_BindingContextChanged(object sender, EventArgs e)
        {
            this.OnBindingContextChanged(e);
        }
        /// <summary>
        /// 引发<see cref="Control.BackgroundImageLayoutChanged"/> 事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">一个<see cref="EventArgs"/> ，它包含事件数据。</param>
        private void popForm_BackgroundImageLayoutChanged(object sender, EventArgs e)
        {
            this.OnBackgroundImageLayoutChanged(e);
        }
        /// <summary>
        /// 引发<see cref="Control.BackgroundImageChanged"/> 事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">一个<see cref="EventArgs"/> ，它包含事件数据。</param>
        private void popForm_BackgroundImageChanged(object sender, EventArgs e)
        {
            this.OnBackgroundImageChanged(e);
        }
        /// <summary>
        /// 引发<see cref="Control.BackColorChanged"/> 事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">一个<see cref="EventArgs"/> ，它包含事件数据。</param>
        private void popForm_BackColorChanged(object sender, EventArgs e)
        {
            this.OnBackColorChanged(e);
        }                
        /// <summary>
        /// 引发<see cref="Control.AutoSizeChanged"/> 事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">一个<see cref="EventArgs"/> ，它包含事件数据。</param>
        private void popForm_AutoSizeChanged(object sender, EventArgs e)
        {
            this.OnAutoSizeChanged(e);
        }
        /// <summary>
        /// 引发<see cref="Control.SystemColorsChanged"/> 事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">一个<see cref="EventArgs"/> ，它包含事件数据。</param>
        private void popForm_SystemColorsChanged(object sender, EventArgs e)
        {
            this.OnSystemColorsChanged(e);
        }
        /// <summary>
        /// 引发<see cref="Control.StyleChanged"/> 事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">一个<see cref="EventArgs"/> ，它包含事件数据。</param>
        private void popForm_StyleChanged(object sender, EventArgs e)
        {
            this.OnStyleChanged(e);
        }
        /// <summary>
        /// 引发<see cref="Control.ImeModeChanged"/> 事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">一个<see cref="EventArgs"/> ，它包含事件数据。</param>
        private void popForm_ImeModeChanged(object sender, EventArgs e)
        {
            this.OnImeModeChanged(e);
        }
        /// <summary>
        /// 引发<see cref="Control.HelpRequested"/> 事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="hlpevent">一个<see cref="System.Windows.Forms.HelpEventArgs"/> ，它包含事件数据。</param>
        private void popForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            this.OnHelpRequested(hlpevent);
        }
        /// <summary>
        /// 引发<see cref="Control.ControlRemoved"/> 事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">一个<see cref="ControlEventArgs"/> ，它包含事件数据。</param>
        private void popForm_ControlRemoved(object sender, ControlEventArgs e)
        {
            this.OnControlRemoved(e);
        }
        /// <summary>
        /// 引发<see cref="Control.ControlAdded"/> 事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">一个<see cref="ControlEventArgs"/> ，它包含事件数据。</param>
        private void popForm_ControlAdded(object sender, ControlEventArgs e)
        {
            this.OnControlAdded(e);
        }
        /// <summary>
        /// 引发<see cref="Control.ChangeUICues"/> 事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">一个<see cref="UICuesEventArgs"/> ，它包含事件数据。</param>
        private void popForm_ChangeUICues(object sender, UICuesEventArgs e)
        {
            this.OnChangeUICues(e);
        }
        /// <summary>
        /// 引发<see cref="Control.Paint"/> 事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">一个<see cref="PaintEventArgs"/> ，它包含事件数据。</param>
        private void popForm_Paint(object sender, PaintEventArgs e)
        {
            // The PaintEventArgs is the form's. Its Graphics draws on the form surface, and
            // ClipRectangle is in the form's coordinates.
            this.OnPaint(e);
        }
        /// <summary>
        /// 引发<see cref="Control.DragOver"/> 事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">一个<see cref="DragEventArgs"/> ，它包含事件数据。</param>
        private void popForm_DragOver(object sender, DragEventArgs e)
        {
            this.OnDragOver(e);
        }
        /// <summary>
        /// 引发<see cref="Control.DragLeave"/> 事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">一个<see cref="EventArgs"/> ，它包含事件数据。</param>
        private void popForm_DragLeave(object sender, EventArgs e)
        {
            this.OnDragLeave(e);
        }
        /// <summary>
        /// 引发<see cref="Control.DragEnter"/> 事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">一个<see cref="DragEventArgs"/> ，它包含事件数据。</param>
        private void popForm_DragEnter(object sender, DragEventArgs e)
        {
            this.OnDragEnter(e);
        }
        /// <summary>
        /// 引发<see cref="Control.DragDrop"/> 事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">一个<see cref="DragEventArgs"/> ，它包含事件数据。</param>
        private void popForm_DragDrop(object sender, DragEventArgs e)
        {
            this.OnDragDrop(e);
        }
        /// <summary>
        /// 引发<see cref="Control.MouseUp"/> 事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">一个<see cref="MouseEventArgs"/> ，它包含事件数据。</param>
        private void popForm_MouseUp(object sender, MouseEventArgs e)
        {
            // Mouse coordinates are passed on unchanged, so they are relative to the form's client
            // area, not this panel's.
            this.OnMouseUp(e);
        }
        /// <summary>
        /// 引发<see cref="Control.MouseMove"/> 事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">一个<see cref="MouseEventArgs"/> ，它包含事件数据。</param>
        private void popForm_MouseMove(object sender, MouseEventArgs e)
        {
            this.OnMouseMove(e);
        }
        /// <summary>
        /// 引发<see cref="Control.MouseLeave"/> 事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">一个<see cref="EventArgs"/> ，它包含事件数据。</param>
        private void popForm_MouseLeave(object sender, EventArgs e)
        {
            this.OnMouseLeave(e);
        }
        /// <summary>
        /// 引发<see cref="Control.MouseHover"/> 事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">一个<see cref="EventArgs"/> ，它包含事件数据。</param>
        private void popForm_MouseHover(object sender, EventArgs e)
        {
            this.OnMouseHover(e);
        }
        /// <summary>
        /// 引发<see cref="Control.MouseEnter"/> 事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">一个<see cref="EventArgs"/> ，它包含事件数据。</param>
        private void popForm_MouseEnter(object sender, EventArgs e)
        {
            this.OnMouseEnter(e);
        }
        /// <summary>
        /// 引发<see cref="Control.MouseDown"/> 事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">一个<see cref="MouseEventArgs"/> ，它包含事件数据。</param>
        private void popForm_MouseDown(object sender, MouseEventArgs e)
        {
            this.OnMouseDown(e);
        }
        /// <summary>
        /// 引发<see cref="Control.Validating"/> 事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">一个<see cref="CancelEventArgs"/> ，它包含事件数据。</param>
        private void popForm_Validating(object sender, CancelEventArgs e)
        {
            // The same CancelEventArgs object is passed on, so setting Cancel in a handler on the
            // panel also cancels validation on the form.
            this.OnValidating(e);
        }
        /// <summary>
        /// 引发<see cref="Control.Validated"/> 事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">一个<see cref="EventArgs"/> ，它包含事件数据。</param>
        private void popForm_Validated(object sender, EventArgs e)
        {
            this.OnValidated(e);
        }
        /// <summary>
        /// 引发<see cref="Control.Leave"/> 事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">一个<see cref="EventArgs"/> ，它包含事件数据。</param>
        private void popForm_Leave(object sender, EventArgs e)
        {
            this.OnLeave(e);
        }
        /// <summary>
        /// 引发<see cref="Control.Enter"/> 事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">一个<see cref="EventArgs"/> ，它包含事件数据。</param>
        private void popForm_Enter(object sender, EventArgs e)
        {
            this.OnEnter(e);
        }
        /// <summary>
        /// 引发<see cref="Control.PreviewKeyDown"/> 事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">一个<see cref="PreviewKeyDownEventArgs"/> ，它包含事件数据。</param>
        private void popForm_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            this.OnPreviewKeyDown(e);
        }
        /// <summary>
        /// 引发<see cref="ScrollableControl.Scroll"/> 事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">一个<see cref="ScrollEventArgs"/> ，它包含事件数据。</param>
        private void popForm_Scroll(object sender, ScrollEventArgs e)
        {
            this.OnScroll(e);
        }
        /// <summary>
        /// 引发<see cref="Control.MouseDoubleClick"/> 事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">一个<see cref="MouseEventArgs"/> ，它包含事件数据。</param>
        private void popForm_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.OnMouseDoubleClick(e);
        }
        /// <summary>
        /// 引发<see cref="Control.MouseClick"/> 事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">一个<see cref="MouseEventArgs"/> ，它包含事件数据。</param>
        private void popForm_MouseClick(object sender, MouseEventArgs e)
        {
            this.OnMouseClick(e);
        }
        /// <summary>
        /// 引发<see cref="Control.Resize"/> 事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">一个<see cref="EventArgs"/> ，它包含事件数据。</param>
        private void popForm_Resize(object sender, EventArgs e)
        {
            this.OnResize(e);
        }
        /// <summary>
        /// 引发<see cref="Control.PaddingChanged"/> 事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">一个<see cref="EventArgs"/> ，它包含事件数据。</param>
        private void popForm_PaddingChanged(object sender, EventArgs e)
        {
            this.OnPaddingChanged(e);
        }
        /// <summary>
        /// 引发<see cref="Control.Move"/> 事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">一个<see cref="EventArgs"/> ，它包含事件数据。</param>
        private void popForm_Move(object sender, EventArgs e)
        {
            this.OnMove(e);
        }
        /// <summary>
        /// 引发<see cref="Control.Layout"/> 事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">一个<see cref="LayoutEventArgs"/> ，它包含事件数据。</param>
        private void popForm_Layout(object sender, LayoutEventArgs e)
        {
            this.OnLayout(e);
        }
        /// <summary>
        /// 引发<see cref="Control.DoubleClick"/> 事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">一个<see cref="EventArgs"/> ，它包含事件数据。</param>
        private void popForm_DoubleClick(object sender, EventArgs e)
        {
            this.OnDoubleClick(e);
        }
        /// <summary>
        /// 引发<see cref="Control.Click"/> 事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">一个<see cref="EventArgs"/> ，它包含事件数据。</param>
        private void popForm_Click(object sender, EventArgs e)
        {
            this.OnClick(e);
        }
        /// <summary>
        /// The initial false matches DefaultValue(false), so the designer writes the value only
        /// when it is true.
        /// </summary>
        private bool isOutParentForm = false;
        /// <summary>
        /// 获取popPanel拖拽是否可以超出窗体
        /// </summary>
        [Description("获取popPanel拖拽是否可以超出窗体")]
        [Category("NdPopPanel")]
        [DefaultValue(false)]
        public bool IsOutParentForm
        {
            get { return this.isOutParentForm; }
            set { this.isOutParentForm = value; }
        }
        /// <summary>
        /// 获取或设置皮肤。
        /// </summary>
        /// <value>一个<see cref="NdPopPanelSkin"/> ，默认值为 null。</value>
        [Category("NdPopPanel")]
        [DefaultValue(null), Description("获取或设置皮肤。")]
        public NdPopPanelSkin Skin
        {
            get
            {
                return mSkin;
            }
            set
            {
                if (mSkin != null)
                    mSkin.PropertyChanged -= mSkin_PropertyChanged;
                mSkin = value;
                if (mSkin != null)
                    mSkin.PropertyChanged += mSkin_PropertyChanged;
                if (popForm != null)
                    popForm.Skin = value;
                Invalidate();
            }
        }
        /// <summary>
        /// Repaints the panel whenever any property of the skin changes.
        /// </summary>
        private void mSkin_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            this.Invalidate();
        }
    }
    #endregion
}

namespace DalneVik.Skins
{
    using System.Drawing;
    using System.ComponentModel;
    using System.Drawing.Design;
    using DalneVik.Engine;

    /// <summary>
    /// 允许自定义SkinImage的转换类。
    /// </summary>
    internal class SkinImageConverter : ExpandableObjectConverter
    {
        static SkinImageConverter()
        {
            PriviZo.Startup();
        }
        /// <summary>
        /// Returning false for every source type, string included, keeps the property grid from
        /// parsing typed text into a SkinImage. The grid can only edit its expanded sub-properties.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return false;
        }
    }
}

namespace DalneVik
{
    #region 支持皮肤的集合类
    using System;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using System.IO;
    using DalneVik.Engine;
    using DalneVik.Entities;
    using DalneVik.Renders;
    using DalneVik.Skins;

    public partial class LayoutCollection : Dictionary<string, CommLayout>, IStreamSerializable
    {
        static LayoutCollection()
        {
            PriviZo.Startup();
        }
        public LayoutCollection()
        {
        }

        /// <summary>
        /// Dictionary implements ISerializable. Without this constructor, deserializing the derived
        /// collection fails because there is no way to build it from SerializationInfo.
        /// </summary>
        protected LayoutCollection(SerializationInfo info, StreamingContext context) :
            base(info, context)
        {
        }
        public event PropertyChangedEventHandler PropertyChanged;
    }
    /// <summary>
    /// 包含一组皮肤的集合。
    /// </summary>
    public partial class SkinCollection : Dictionary<string, VelvaNo>, IStreamSerializable
    {
        static SkinCollection()
        {
            PriviZo.Startup();
        }
        public SkinCollection()
        {
        }

        /// <summary>
        /// Required for the same reason as the LayoutCollection constructor: deserialization needs
        /// it.
        /// </summary>
        protected SkinCollection(SerializationInfo info, StreamingContext context) :
            base(info, context)
        {
        }
        public event PropertyChangedEventHandler PropertyChanged;
    }
    #endregion

    #region SkinCollection<T>

    public class SkinCollection<T> :
        Dictionary<string, T>, IStreamSerializable where T : VelvaNo, new()
    {
        static SkinCollection()
        {
            PriviZo.Startup();
        }
        public SkinCollection()
        {
        }

        /// <summary>
        /// Required so that ISerializable deserialization can rebuild the dictionary contents.
        /// </summary>
        protected SkinCollection(SerializationInfo info, StreamingContext context) :
            base(info, context)
        {
        }
        /// <summary>
        /// This hides Dictionary.Add instead of overriding it. A call made through a
        /// Dictionary&lt;string, T&gt; or IDictionary reference goes straight to the base: the item
        /// gets no name, no change handler and no Item_Add event.
        /// </summary>
        public new void Add(string name, T item)
        {
            // Only an empty string triggers automatic naming. A null name reaches base.Add, and
            // the dictionary throws ArgumentNullException for it.
            if (name == "")
            {
                this.BuildContextName(item);
                // The key is taken from the generated name, so key and item.Name agree.
                // item_PropertyChanged and Remove rely on that.
                name = item.Name;
            }
            // Subscribed before the insert. If base.Add then throws for a duplicate key, the item
            // stays subscribed and Item_Add has already been raised.
            item.PropertyChanged += new PropertyChangedEventHandler(item_PropertyChanged);
            // Raised before the item is stored, so an Item_Add handler cannot yet find the new
            // entry in the collection.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs("Item_Add"));
            base.Add(name, item);
        }
        /// <summary>
        /// Null items are ignored. A null or empty Name is replaced by a generated one, so the call
        /// below never reaches the naming branch a second time.
        /// </summary>
        public void Add(T item)
        {
            if (item != null)
            {
                if (string.IsNullOrEmpty(item.Name))
                {
                    this.BuildContextName(item);
                }
                this.Add(item.Name, item);
            }
        }

        /// <summary>
        /// Keeps the dictionary key equal to each item's Name. After a rename the entry is moved
        /// under the new name, and then every change event is passed on to this collection's own
        /// subscribers.
        /// </summary>
        private void item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Name")
            {
                T item = sender as T;
                if (item != null)
                {
                    foreach (KeyValuePair<string, T> t in this)
                    {
                        // The item is looked up by value because its key is still the old name.
                        if (Object.Equals(t.Value, item))
                        {
                            // A name that another item already holds is refused before the entry
                            // moves, so the item stays in the collection under its old key.
                            if (!string.IsNullOrEmpty(item.Name) && item.Name != t.Key && this.ContainsKey(item.Name))
                                throw new ArgumentException("已存在同名的皮肤：" + item.Name);
                            // Detached by hand because the key-based Remove on the next line is
                            // the inherited one, which does not touch handlers. Without this, Add
                            // below would attach a second handler. A new delegate instance still
                            // detaches, because delegates compare equal by target and method.
                            t.Value.PropertyChanged -= new PropertyChangedEventHandler(this.item_PropertyChanged);
                            this.Remove(t.Key);
                            // Re-adding raises Item_Add and subscribes again. If the new Name is
                            // empty, a generated name replaces it.
                            this.Add(item);
                            // The dictionary has just been modified. Continuing the foreach would
                            // make the enumerator throw InvalidOperationException.
                            break;
                        }
                    }
                }
            }
            if (PropertyChanged != null)
                PropertyChanged(this, e);
        }
        /// <summary>
        /// Removes whatever entry is stored under the item's current Name. If no such key exists,
        /// or the item is null, nothing happens.
        /// </summary>
        public void Remove(VelvaNo item)
        {
            if (item != null)
            {
                if (this.ContainsKey(item.Name))
                {
                    item.PropertyChanged -= new PropertyChangedEventHandler(this.item_PropertyChanged);
                    base.Remove(item.Name);
                }
            }
        }


        /// <summary>
        /// Generates a name of the form &lt;type name&gt;&lt;n&gt;, where n is one more than the
        /// largest number suffix already used by a key that contains the type name. With keys
        /// "NdPanelSkin1" and "NdPanelSkin3" the result is "NdPanelSkin4". On an empty collection
        /// it is "NdPanelSkin1". The name is written to item.Name, not returned.
        /// </summary>
        private void BuildContextName(T item)
        {
            string newName = item.GetType().Name;
            int index = -1;
            int i = 0;
            foreach (KeyValuePair<string, T> t in this)
            {
                string name = t.Key;
                // The type name may appear anywhere in the key, not only at the start. Replace on
                // the next line strips every occurrence of it.
                index = name.IndexOf(newName);
                if (index > -1)
                {
                    string suffix = name.Replace(newName, "");
                    // Only a remainder that is a number counts; "NdPanelSkin12" gives 12 and
                    // "NdPanelSkinA" is skipped.
                    int p;
                    if (int.TryParse(suffix, out p))
                    {
                        if (p > i)
                        {
                            i = p;
                        }
                    }
                }
            }
            // After the loop i holds the largest suffix found, or 0 if none was found. Adding one
            // gives the next number.
            i++;
            item.Name = newName + i.ToString();
        }


        /// <summary>
        /// Stream layout: the entry count, then each item's own serialized form, in dictionary
        /// enumeration order. Keys are not written separately. A null stream writes nothing.
        /// </summary>
        public void WriteStream(Stream stream)
        {
            if (stream != null)
            {
                SkinStremHelper.WriteNumberStream(stream, this.Count);
                foreach (KeyValuePair<string, T> pair in this)
                {
                    T t = pair.Value;
                    t.WriteStream(stream);
                }
            }
        }
        /// <summary>
        /// Reads the layout written by WriteStream. Entries are added to those already present, not
        /// swapped in for them. A count of zero or less reads no items.
        /// </summary>
        public void ReadStream(Stream stream)
        {
            if (stream != null)
            {
                int num = SkinStremHelper.ReadNumberStream(stream);
                for (int i = 0; i < num; i++)
                {
                    // The new() constraint on T is what allows a blank skin to be created here
                    // before it is filled from the stream.
                    T t = new T();
                    t.ReadStream(stream);
                    // Goes through Add(T), so an item read with an empty Name gets a generated
                    // one. A name that already exists makes the dictionary throw ArgumentException
                    // partway through the stream.
                    Add(t);
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
    #endregion
}

#region NdPanelRender
namespace DalneVik.Renders
{
    internal class NdPanelRender
    {
        static NdPanelRender()
        {
            PriviZo.Startup();
        }
    }
}

namespace DalneVik.PelriRix
{
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.ComponentModel;
    using System.Windows.Forms;
    using DalneVik.Engine;
    using DalneVik.Skins;
    /// <summary>
    /// NdPanel
    /// </summary>
    public partial class NdPanel : System.Windows.Forms.Panel, ISkinSupportable
    {
        private PanelState state;
        private DalneVik.Skins.NdPanelSkin mSkin;
        static NdPanel()
        {
            PriviZo.Startup();
        }
        public NdPanel()
        {
            // The same style set as NdPopPanel: buffered user painting, full redraw on resize,
            // focusable, and transparent BackColor allowed.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.Selectable, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }
        /// <summary>
        /// 获取或设置皮肤。
        /// </summary>
        /// <value>一个<see cref="NdPanelSkin"/> ，默认值为 null。</value>
        [Category("NdPanel")]
        [DefaultValue(null), Description("获取或设置皮肤。")]
        public NdPanelSkin Skin
        {
            get
            {
                return mSkin;
            }
            set
            {
                if (mSkin != null)
                    mSkin.PropertyChanged -= mSkin_PropertyChanged;
                mSkin = value;
                if (mSkin != null)
                    mSkin.PropertyChanged += mSkin_PropertyChanged;
                Invalidate();
            }
        }
        /// <summary>
        /// Any skin property change invalidates the whole panel.
        /// </summary>
        private void mSkin_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            this.Invalidate();
        }
        #region ISkinSupportable
        /// <summary>
        /// Explicit implementation, visible only through ISkinSupportable. It lets code that knows
        /// only VelvaNo assign a skin.
        /// </summary>
        DalneVik.Skins.VelvaNo ISkinSupportable.Skin
        {
            get
            {
                return this.Skin;
            }
            set
            {
                // Null clears the skin.
                if (value == null)
                {
                    this.Skin = null;
                }
                else
                {
                    // Any other skin type is rejected with EngineException, not ignored, so a
                    // mismatched skin is never stored silently.
                    if (!(value is NdPanelSkin))
                    {
                        throw new EngineException("值无法转换为NdPanelSkin。");
                    }
                    this.Skin = (NdPanelSkin)value;
                }
            }
        }
        /// <summary>
        /// Matches the NdPanelSkin type name. It names the skin type this control accepts.
        /// </summary>
        string ISkinSupportable.ControlType
        {
            get { return "NdPanelSkin"; }
        }
        #endregion
        internal PanelState State
        {
            get { return this.state; }
        }
    }
}
#endregion

#region NdSideBar
namespace DalneVik.Skins
{
    using System.Drawing;
    using DalneVik.Entities;
    using DalneVik.PelriRix;
    using System.ComponentModel;
    using DalneVik.Engine;
    public partial class NdSideBar : INotifyPropertyChanged, IComponent, IDisposable
    {
        static NdSideBar()
        {
            PriviZo.Startup();
        }
        /// <summary>
        /// DefaultValue only tells the designer when it may skip serializing a value. It does not
        /// set the property; an auto-property starts at default(T).
        /// </summary>
        [DefaultValue(25)]
        public int Width
        {
            get;
            set;
        }
        [DefaultValue(null)]
        public Image Image
        {
            get;
            set;
        }
        public string Text
        {
            get;
            set;
        }
        public Font Font
        {
            get;
            set;
        }
        [DefaultValue(typeof(Color), "White")]
        public Color TextColor
        {
            get;
            set;
        }
        /// <summary>
        /// The designer's ColorConverter reads "42, 42, 42" as red, green and blue, with full
        /// alpha.
        /// </summary>
        [DefaultValue(typeof(Color), "42, 42, 42")]
        public Color EndGradient
        {
            get;
            set;
        }
        [DefaultValue(typeof(Color), "142, 142, 142")]
        public Color StartGradient
        {
            get;
            set;
        }
        private int mWidth = 25;
        private Image mImage = null;
        private string mText = null;
        private Font mFont = null;
        private Color mTextColor = Color.White;
        private Color mSideBarEndGradient = Color.FromArgb(42, 42, 42);
        private Color mSideBarStartGradient = Color.FromArgb(142, 142, 142);
        private ISite mSite;
        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler Disposed;
        ISite IComponent.Site
        {
            get { return this.mSite; }
            set { this.mSite = value; }
        }
    }
}
#endregion

#region NdGroupBoxSkin
namespace DalneVik.Skins
{
    using System.Windows.Forms;
    using System.Drawing;
    using System.ComponentModel;
    using DalneVik.Engine;
    using System.Drawing.Design;
    /// <summary>
    /// 为 NdGroupBox 提供皮肤的组件。
    /// </summary>
    [Description("为 NdGroupBox 提供皮肤的组件。")]
    [ToolboxItem(true)]
    public partial class NdGroupBoxSkin : VelvaNo
    {
        static NdGroupBoxSkin()
        {
            PriviZo.Startup();
        }
        public NdGroupBoxSkin()
        {
            // Created before anything else, because both parameterized constructors chain here and
            // then set Padding on it.
            this.SkinImage = new PadSkinImage();
            // Three frames, matching the three per-state images this skin keeps: normal, hot and
            // disabled.
            this.SkinImage.ImageCount = 3;
            // Subscribed once here. A PadSkinImage later assigned through the SkinImage setter is
            // not subscribed by that setter.
            this.SkinImage.PropertyChanged += new PropertyChangedEventHandler(SkinImage_PropertyChanged);
        }
        /// <summary>
        /// The ": this()" chain is required. Without it skinImage would be null and the Padding
        /// assignment would throw NullReferenceException.
        /// </summary>
        public NdGroupBoxSkin(string fileName, Padding padding)
            : this()
        {
            // Padding is set before the source is loaded, so it is already in place when
            // ChangeSkinSource runs.
            this.skinImage.Padding = padding;
            this.ChangeSkinSource(fileName);
        }
        public NdGroupBoxSkin(Image image, Padding padding)
            : this()
        {
            // Padding and Image are both set before ChangeSkinSource is called with no argument.
            this.skinImage.Padding = padding;
            this.skinImage.Image = image;
            this.ChangeSkinSource();
        }
        [Browsable(false)]
        public bool Visible
        {
            get;
        }
        public Image HotImage { get { return this.hotImage; } }
        public Image NormalImage { set { this.normalImage = value; } }
        public Image DisableImage { get { return this.disableImage; } }
        [DefaultValue(null)]
        [Description("获取或设置皮肤使用的图片。")]
        [Category("NdGroupBoxSkin")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PadSkinImage SkinImage
        {
            get
            {
                return skinImage;
            }
            set
            {
                skinImage = value;
            }
        }
        private PadSkinImage skinImage;
        private Image disableImage = null;

        private Image normalImage = null;

        private Image hotImage = null;
    }
}
#endregion

#region NdSearchBoxRender

namespace DalneVik.Renders
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using DalneVik.Skins;
    using DalneVik.Entities;
    using DalneVik.Engine;
    using System.Windows.Forms;
    /// <summary>
    /// 皮肤参数渲染器
    /// </summary>
    public class NdSearchBoxRender
    {
        static NdSearchBoxRender()
        {
            PriviZo.Startup();
        }
        /// <summary>
        /// NdSearchBox皮肤参数渲染器
        /// </summary>
        public NdSearchBoxRender()
        {

        }
    };
}
#endregion

#region NdSearchBoxSkin
namespace DalneVik.Skins
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Drawing.Design;
    using DalneVik.Engine;

    /// <summary>
    /// 为 NdSearchBox 提供皮肤的组件。
    /// </summary>
    /// <remarks>
    /// <para>NdSearchBoxSkin 分为两部分，一是表示 NdSearchBoxSkin 外观的图片，而是 NdSearchBoxSkin 的相关属性。目前，NdSearchBoxSkin 支持 5 种状态的外观：正常、鼠标停留、获取焦点、不可用、只读。</para>
    /// </remarks>
    public partial class NdSearchBoxSkin : VelvaNo
    {
        static NdSearchBoxSkin()
        {
            PriviZo.Startup();
        }
        /// <summary >
        /// 为 NdSearchBox 提供皮肤的组件。
        /// </summary >
        public NdSearchBoxSkin()
        {
            // Five border frames, one per state listed in the remarks: normal, mouse over,
            // focused, disabled and read-only. The five mBorderImage* fields hold them.
            this.mBorderImage = new PadSkinImage();
            this.mBorderImage.ImageCount = 5;
            // All four images share one handler, so a change to any of them is handled in the same
            // way.
            this.mBorderImage.PropertyChanged +=
                new PropertyChangedEventHandler(this.PadSkinImage_PropertyChanged);
            this.mSearchTypeImage = new SkinImage();
            // Four frames for each button image: normal, hot, pressed and disabled. The four
            // matching fields follow in the variables region, and SearchMoreImage and
            // ClearButtonImage use the same count.
            this.mSearchTypeImage.ImageCount = 4;
            this.mSearchTypeImage.PropertyChanged +=
                new PropertyChangedEventHandler(this.PadSkinImage_PropertyChanged);
            this.mSearchMoreImage = new SkinImage();
            this.mSearchMoreImage.ImageCount = 4;
            this.mSearchMoreImage.PropertyChanged +=
                new PropertyChangedEventHandler(this.PadSkinImage_PropertyChanged);
            this.mClearButtonImage = new SkinImage();
            this.mClearButtonImage.ImageCount = 4;
            this.mClearButtonImage.PropertyChanged +=
                new PropertyChangedEventHandler(this.PadSkinImage_PropertyChanged);
        }
        #region Properties

        /// <summary>
        /// 获取NdSearchBox边框图片。
        /// </summary>
        public PadSkinImage BorderImage { get { return this.mBorderImage; } }

        /// <summary>
        /// 获取SearchTypeImage图片。
        /// </summary>
        public SkinImage SearchTypeImage { get { return this.mSearchTypeImage; } }

        /// <summary>
        /// 获取SearchMoreImage图片。
        /// </summary>
        public SkinImage SearchMoreImage { get { return this.mSearchMoreImage; } }

        /// <summary>
        /// 获取ClearButtonImage图片。
        /// </summary>
        public SkinImage ClearButtonImage { get { return this.mClearButtonImage; } }

        /// <summary>
        /// 获取BorderImage图片当前状态下正常的图片。
        /// </summary>
        internal Image BorderImageNormal { get { return this.mBorderImageNormal; } }
        /// <summary>
        /// 获取BorderImage鼠标停留的图片。
        /// </summary>
        internal Image BorderImageMouseover { get { return this.mBorderImageMouseover; } }
        /// <summary>
        /// 获取BorderImage只读的图片。
        /// </summary>
        internal Image BorderImageReadOnly { get { return this.mBorderImageReadOnly; } }
        /// <summary>
        /// 获取BorderImage不可用的图片。
        /// </summary>
        internal Image BorderImageDisabled { get { return this.mBorderImageDisabled; } }
        /// <summary>
        /// 获取BorderImage获取焦点的图片。
        /// </summary>
        internal Image BorderImageFocused { get { return this.mBorderImageFocused; } }
        #region SearchTypeImage
        /// <summary>
        /// 获取SearchTypeImage默认面积大小。
        /// </summary>
        public Size SearchTypeImageSize { get { return this.mSearchTypeImageSize; } }
        /// <summary>
        /// 获取SearchTypeImage正常状态下的图片
        /// </summary>
        internal Image SearchTypeImageNormal { get { return this.mSearchTypeImageNormal; } }

        /// <summary>
        /// 获取SearchTypeImage鼠标停留的图片。
        /// </summary>
        internal Image SearchTypeImageHot { get { return this.mSearchTypeImageHot; } }

        /// <summary>
        /// 获取SearchTypeImage鼠标按下的图片。
        /// </summary>
        internal Image SearchTypeImagePressed { get { return this.mSearchTypeImagePressed; } }

        /// <summary>
        /// 获取SearchTypeImage不可用的图片。
        /// </summary>
        internal Image SearchTypeImageDisabled { get { return this.mSearchTypeImageDisabled; } }
        #endregion

        #region SearchMoreImage
        /// <summary>
        /// 获取SearchMoreImage默认面积大小。
        /// </summary>
        public Size SearchMoreImageSize { get { return this.mSearchMoreImageSize; } }
        /// <summary>
        /// 获取SearchMoreImage正常状态下的图片
        /// </summary>
        internal Image SearchMoreImageNormal { get { return this.mSearchMoreImageNormal; } }

        /// <summary>
        /// 获取SearchMoreImage鼠标停留的图片。
        /// </summary>
        internal Image SearchMoreImageHot { get { return this.mSearchMoreImageHot; } }

        /// <summary>
        /// 获取SearchMoreImage鼠标按下的图片。
        /// </summary>
        internal Image SearchMoreImagePressed { get { return this.mSearchMoreImagePressed; } }

        /// <summary>
        /// 获取SearchMoreImage不可用的图片。
        /// </summary>
        internal Image SearchMoreImageDisabled { get { return this.mSearchMoreImageDisabled; } }
        #endregion

        #region ClearButtonImage
        /// <summary>
        /// 获取ClearButtonImage默认面积大小。
        /// </summary>
        public Size ClearButtonImageSize { get { return this.mClearButtonImageSize; } }
        /// <summary>
        /// 获取ClearButtonImage正常状态下的图片
        /// </summary>
        internal Image ClearButtonImageNormal { get { return this.mClearButtonImageNormal; } }

        /// <summary>
        /// 获取ClearButtonImage鼠标停留的图片。
        /// </summary>
        internal Image ClearButtonImageHot { get { return this.mClearButtonImageHot; } }

        /// <summary>
        /// 获取ClearButtonImage鼠标按下的图片。
        /// </summary>
        internal Image ClearButtonImagePressed { get { return this.mClearButtonImagePressed; } }

        /// <summary>
        /// 获取ClearButtonImage不可用的图片。
        /// </summary>
        internal Image ClearButtonImageDisabled { get { return this.mClearButtonImageDisabled; } }
        #endregion
        #endregion

        #region 变量
        private PadSkinImage mBorderImage;
        private Image mBorderImageNormal;
        private Image mBorderImageMouseover;
        private Image mBorderImageReadOnly;
        private Image mBorderImageDisabled;
        private Image mBorderImageFocused;

        private SkinImage mSearchTypeImage;
        private Size mSearchTypeImageSize;
        private Image mSearchTypeImageNormal;
        private Image mSearchTypeImageHot;
        private Image mSearchTypeImagePressed;
        private Image mSearchTypeImageDisabled;

        private SkinImage mSearchMoreImage;
        private Size mSearchMoreImageSize;
        private Image mSearchMoreImageNormal;
        private Image mSearchMoreImageHot;
        private Image mSearchMoreImagePressed;
        private Image mSearchMoreImageDisabled;

        private SkinImage mClearButtonImage;
        private Size mClearButtonImageSize;
        private Image mClearButtonImageNormal;
        private Image mClearButtonImageHot;
        private Image mClearButtonImagePressed;
        private Image mClearButtonImageDisabled;
        #endregion

        /// <summary>
        /// Only the border image decides usability. The three button images are not checked.
        /// </summary>
        internal Boolean CanUsed
        {
            get
            {
                if (!BorderImage.Canused)
                {
                    return false;
                }
                return true;
            }
        }
    };

}
#endregion
