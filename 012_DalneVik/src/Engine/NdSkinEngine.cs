using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using DalneVik.Entities;
using DalneVik.Skins;

namespace DalneVik.Engine
{
    /// <summary>
    /// 支持皮肤的控件。引擎按 ControlType 从皮肤包中取同名的皮肤赋给 Skin。
    /// </summary>
    public interface ISkinSupportable
    {
        VelvaNo Skin { get; set; }
        string ControlType { get; }
    }

    /// <summary>
    /// 皮肤引擎的异常，例如皮肤类型与控件不符。
    /// </summary>
    public class EngineException : Exception
    {
        public EngineException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// 何时为宿主的控件换肤。
    /// </summary>
    public enum ControlConvertMode
    {
        None,
        CreateHandle
    }

    /// <summary>
    /// 何时为宿主的标签换肤。
    /// </summary>
    public enum LabelConvertMode
    {
        None,
        CreateHandle
    }

    /// <summary>
    /// 控件图片的来源。
    /// </summary>
    public enum SkinControlPicture
    {
        None,
        FormControl
    }

    /// <summary>
    /// 控件名称所属的环境。
    /// </summary>
    public enum NameEnv
    {
        None,
        FormControl
    }

    /// <summary>
    /// 标签文本的显示方式。
    /// </summary>
    public enum LTDisplayMode
    {
        None,
        EnableSkin
    }

    /// <summary>
    /// 皮肤引擎：放在窗体或用户控件上，把皮肤包中的皮肤和布局赋予宿主及其所有子控件。
    /// </summary>
    [ToolboxItem(true)]
    [Description("皮肤引擎")]
    public class NdSkinEngine : Component
    {
        private Form mForm;
        private Control mHost;
        private SkinPack mSkinPack;
        private bool mEnableSkin = true;

        static NdSkinEngine()
        {
            PriviZo.Startup();
        }

        public NdSkinEngine()
        {
            AllowSystemMenu = true;
            ControlConvertMode = ControlConvertMode.CreateHandle;
            LabelConvertMode = LabelConvertMode.CreateHandle;
        }

        public NdSkinEngine(IContainer container)
            : this()
        {
            container.Add(this);
        }

        /// <summary>
        /// 获取或设置宿主窗体。未设置时，宿主窗体加载时找到引擎所在的窗体或用户控件。
        /// </summary>
        [Category("NdSkinEngine")]
        public Form Form
        {
            get { return mForm; }
            set
            {
                mForm = value;
                Attach(value);
            }
        }

        [Category("NdSkinEngine")]
        [DefaultValue(true)]
        public bool AllowSystemMenu { get; set; }

        [Category("NdSkinEngine")]
        [DefaultValue(ControlConvertMode.CreateHandle)]
        public ControlConvertMode ControlConvertMode { get; set; }

        [Category("NdSkinEngine")]
        [DefaultValue(LabelConvertMode.CreateHandle)]
        public LabelConvertMode LabelConvertMode { get; set; }

        [Category("NdSkinEngine")]
        [DefaultValue(false)]
        public bool MetroFormShadow { get; set; }

        [Category("NdSkinEngine")]
        public SkinControlPicture SkinControlPicture { get; set; }

        /// <summary>
        /// 获取或设置是否启用皮肤。
        /// </summary>
        [Category("NdSkinEngine")]
        [DefaultValue(true)]
        public bool EnableSkin
        {
            get { return mEnableSkin; }
            set
            {
                mEnableSkin = value;
                Apply();
            }
        }

        /// <summary>
        /// 获取或设置皮肤包。没有皮肤包时控件保持其普通外观。
        /// </summary>
        [Category("NdSkinEngine")]
        [DefaultValue(null)]
        public SkinPack SkinPack
        {
            get { return mSkinPack; }
            set
            {
                mSkinPack = value;
                Apply();
            }
        }

        /// <summary>
        /// 把皮肤包再次赋予宿主的所有控件。
        /// </summary>
        public void Apply()
        {
            if (mHost != null && (mHost.IsHandleCreated || ControlConvertMode != ControlConvertMode.CreateHandle))
                Apply(mHost);
        }

        private void Apply(Control control)
        {
            if (!mEnableSkin || mSkinPack == null)
                return;
            ISkinSupportable supportable = control as ISkinSupportable;
            VelvaNo skin;
            if (supportable != null && mSkinPack.Skins.TryGetValue(supportable.ControlType, out skin))
                supportable.Skin = skin;
            CommLayout layout;
            if (!string.IsNullOrEmpty(control.Name) && mSkinPack.Layouts.TryGetValue(control.Name, out layout))
                layout.ApplyTo(control);
            foreach (Control child in control.Controls)
                Apply(child);
        }

        private void Attach(Control host)
        {
            if (host == null || host == mHost)
                return;
            mHost = host;
            host.HandleCreated += delegate { Apply(); };
            host.ControlAdded += delegate (object sender, ControlEventArgs e) { if (mHost.IsHandleCreated) Apply(e.Control); };
            Apply();
        }

        /// <summary>
        /// Gives every engine held in a field of the control, or of any control inside it, that
        /// control as its host, unless the engine already has one.
        /// </summary>
        internal static void Bind(Control root)
        {
            for (Type t = root.GetType(); t != null && t.Assembly != typeof(Control).Assembly; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    NdSkinEngine engine = typeof(NdSkinEngine).IsAssignableFrom(f.FieldType) ? (NdSkinEngine)f.GetValue(root) : null;
                    if (engine != null && engine.mHost == null)
                        engine.Attach(root);
                }
            }
            foreach (Control child in root.Controls)
                Bind(child);
        }
    }
}
