/*
 * Form skin component grouping a padded background, close, minimize and maximize button strips, a
 * resize image, a logo collection and an icon collection. It also holds per-state images for each
 * caption button. The constructor creates each strip, sets its frame count and subscribes
 * Image_PropertyChanged. The logo and icon collections instead forward their events through
 * logoList_PropertyChanged and iconList_PropertyChanged to this skin's own PropertyChanged. Close
 * and minimize images are read-only here, while the maximize and normalize images have setters.
 */
using System;
using System.ComponentModel;
using DalneVik.Skins;
using System.Drawing;
using System.Windows.Forms;

namespace DalneVik.Skins
{
    [DesignerCategory("Nd皮肤")]
    [Description("为  QuariNexForm 提供皮肤的组件。")]
    [ToolboxItem(true)]
    public partial class QuariNexFormSkin : VelvaNo
    {
        #region 公共变量

        /// <summary>
        /// Null only until the constructor creates the strip.
        /// </summary>
        private PadSkinImage bgImage = null;

        /// <summary>
        /// The three button sizes start as Size.Empty and are only read in this class through the
        /// Size properties.
        /// </summary>
        private System.Drawing.Size closeBoxSize = Size.Empty;

        private SkinImage closeBoxImage = null;

        private System.Drawing.Size minimizeBoxSize = Size.Empty;

        private SkinImage minimizeBoxImage = null;

        private System.Drawing.Size maximizeBoxSize = Size.Empty;

        private SkinImage maximizeBoxImage = null;

        /// <summary>
        /// Created at field initialization, which runs before the constructor body, so the
        /// subscription in the constructor finds an object.
        /// </summary>
        private NdLogoCollection logoList = new NdLogoCollection();

        /// <summary>
        /// Like logoList, this exists before the constructor body subscribes to it.
        /// </summary>
        private ImageDataCollection iconList = new ImageDataCollection();

        #endregion

        #region 私有变量

        /// <summary>
        /// Single-frame strip for the resize image, exposed through ResizeImage.
        /// </summary>
        private SkinImage resizeImage = null;

        /// <summary>
        /// Close-box images for the four button states, matching the four frames of closeBoxImage
        /// in number.
        /// </summary>
        private System.Drawing.Image closeNormal;

        private System.Drawing.Image closeMouseover;

        private System.Drawing.Image closePressed;

        private System.Drawing.Image closeDisabled;

        /// <summary>
        /// Minimize images for the four button states, matching the four frames of minimizeBoxImage
        /// in number.
        /// </summary>
        private System.Drawing.Image minimizeNormal;

        private System.Drawing.Image minimizeMouseover;

        private System.Drawing.Image minimizePressed;

        private System.Drawing.Image minimizeDisabled;

        /// <summary>
        /// The four maximize and four normalize fields together match the eight frames of
        /// maximizeBoxImage in number.
        /// </summary>
        private System.Drawing.Image maximizeNormal;

        private System.Drawing.Image maximizeMouseover;

        private System.Drawing.Image maximizePressed;

        private System.Drawing.Image maximizeDisabled;

        private System.Drawing.Image normalizeNormal;

        private System.Drawing.Image normalizeMouseover;

        private System.Drawing.Image normalizePressed;

        private System.Drawing.Image normalizeDisabled;

        #endregion

        // 构造函数...
        public QuariNexFormSkin()
        {
            // 背景...
            bgImage = new PadSkinImage();
            // Subscribed before ImageCount is set, so the background's count change reaches
            // Image_PropertyChanged.
            bgImage.PropertyChanged += new PropertyChangedEventHandler(Image_PropertyChanged);
            bgImage.ImageCount = 1;

            // 关闭按钮...
            closeBoxImage = new SkinImage();
            // Here the count comes before the subscription, so the close-box count change does not
            // reach the handler.
            closeBoxImage.ImageCount = 4;
            closeBoxImage.PropertyChanged += new PropertyChangedEventHandler(Image_PropertyChanged);


            // 最小化箱...
            minimizeBoxImage = new SkinImage();
            // Subscribed before the count is set, so the minimize strip's count change reaches the
            // handler.
            minimizeBoxImage.PropertyChanged += new PropertyChangedEventHandler(Image_PropertyChanged);
            minimizeBoxImage.ImageCount = 4;

            // 最大化箱...
            maximizeBoxImage = new SkinImage();
            // Eight frames, set before this strip's handler is attached further down, so this
            // count change does not reach Image_PropertyChanged.
            maximizeBoxImage.ImageCount = 8;

            // One frame: the resize image is used whole.
            resizeImage = new SkinImage();
            resizeImage.ImageCount = 1;
            resizeImage.PropertyChanged += new PropertyChangedEventHandler(Image_PropertyChanged);

            // Logo...
            maximizeBoxImage.PropertyChanged += new PropertyChangedEventHandler(Image_PropertyChanged);
            // Logo changes go through logoList_PropertyChanged rather than Image_PropertyChanged,
            // so they come out of this skin's PropertyChanged with their own args.
            logoList.PropertyChanged += new PropertyChangedEventHandler(logoList_PropertyChanged);

            // 系统Icon列表...
            iconList.PropertyChanged += new PropertyChangedEventHandler(iconList_PropertyChanged);
        }

        /// <summary>
        /// Image.FromFile throws if the file is missing or is not a readable image, and the file
        /// stays locked while the loaded image is alive.
        /// </summary>
        public QuariNexFormSkin(System.String bgImageFile, System.Windows.Forms.Padding padding) : this()
        {
            // 背景...
            bgImage.Image = Image.FromFile(bgImageFile);
            // Set after the image, so the Padding notification sees both values in place.
            bgImage.Padding = padding;
        }

        /// <summary>
        /// Getter-only and saved by content, so the designer adds and removes icons in this
        /// collection instead of replacing it.
        /// </summary>
        [Description("获取或设置窗体的图标集合")]
        [Category("QuariNexFormSkin")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ImageDataCollection IconList
        {
            get
            {
                return iconList;
            }
        }

        [Category("QuariNexFormSkin")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("获取或设置窗体的Logo")]
        public NdLogoCollection LogoList
        {
            get
            {
                return logoList;
            }
        }

        /// <summary>
        /// Getter-only like the other strips; callers change its Image and Padding, and each change
        /// reaches Image_PropertyChanged.
        /// </summary>
        [Description("获取或设置背景图片。")]
        [DefaultValue(null)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("QuariNexFormSkin")]
        public PadSkinImage BackgroundImage
        {
            get
            {
                return bgImage;
            }
        }

        [Category("QuariNexFormSkin")]
        [Description("获取或设置窗体关闭按钮的图片。")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public SkinImage CloseBoxImage
        {
            get
            {
                return closeBoxImage;
            }
        }

        [Description("获取或设置窗体最小化按钮的图片。")]
        [Category("QuariNexFormSkin")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public SkinImage MinimizeBoxImage
        {
            get
            {
                return minimizeBoxImage;
            }
        }

        [Category("QuariNexFormSkin")]
        [Description("获取或设置窗体最大化按钮的图片。")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public SkinImage MaximizeBoxImage
        {
            get
            {
                return maximizeBoxImage;
            }
        }

        /// <summary>
        /// Saved by content like the other strips; the one-frame count set in the constructor makes
        /// Size equal to the whole image.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("获取或设置窗体Resize按钮图片。")]
        [Category("QuariNexFormSkin")]
        public SkinImage ResizeImage
        {
            get { return resizeImage; }
        }

        /// <summary>
        /// Hidden from the designer; these sizes are read-only here.
        /// </summary>
        [Browsable(false)]
        public System.Drawing.Size CloseBoxSize
        {
            get { return closeBoxSize; }
        }

        [Browsable(false)]
        public System.Drawing.Size MaximizeBoxSize
        {
            get { return maximizeBoxSize; }
        }

        [Browsable(false)]
        public System.Drawing.Size MinimizeBoxSize
        {
            get { return minimizeBoxSize; }
        }

        /// <summary>
        /// Close and minimize images have getters only, so nothing outside this class can set them.
        /// </summary>
        [Browsable(false)]
        public System.Drawing.Image CloseNormal
        {
            get { return closeNormal; }
        }

        [Browsable(false)]
        public System.Drawing.Image CloseMouseover
        {
            get { return closeMouseover; }
        }

        [Browsable(false)]
        public System.Drawing.Image ClosePressed
        {
            get { return closePressed; }
        }

        [Browsable(false)]
        public System.Drawing.Image CloseDisabled
        {
            get { return closeDisabled; }
        }

        [Browsable(false)]
        public System.Drawing.Image MinimizeNormal
        {
            get { return minimizeNormal; }
        }

        [Browsable(false)]
        public System.Drawing.Image MinimizeMouseover
        {
            get { return minimizeMouseover; }
        }

        [Browsable(false)]
        public System.Drawing.Image MinimizePressed
        {
            get { return minimizePressed; }
        }

        [Browsable(false)]
        public System.Drawing.Image MinimizeDisabled
        {
            get { return minimizeDisabled; }
        }

        /// <summary>
        /// The setter stores the value only when it is a different reference and raises no change
        /// event, so PropertyChanged subscribers are not told.
        /// </summary>
        [Browsable(false)]
        public System.Drawing.Image MaximizeNormal
        {
            get { return maximizeNormal; }
            set
            {
                // Reference comparison: two separate loads of the same file are different objects,
                // so the second one is still stored.
                if (maximizeNormal != value)
                {
                    maximizeNormal = value;
                }
            }
        }

        [Browsable(false)]
        public System.Drawing.Image MaximizeMouseover
        {
            get { return maximizeMouseover; }
            set
            {
                if (maximizeMouseover != value)
                {
                    maximizeMouseover = value;
                }
            }
        }

        [Browsable(false)]
        public System.Drawing.Image MaximizePressed
        {
            get { return maximizePressed; }
            set
            {
                if (maximizePressed != value)
                {
                    maximizePressed = value;
                }
            }
        }

        [Browsable(false)]
        public System.Drawing.Image MaximizeDisabled
        {
            get { return maximizeDisabled; }
            set
            {
                if (maximizeDisabled != value)
                {
                    maximizeDisabled = value;
                }
            }
        }

        /// <summary>
        /// The normalize images are stored the same way as the maximize ones: a new reference is
        /// kept and no event is raised.
        /// </summary>
        [Browsable(false)]
        public System.Drawing.Image NormalizeNormal
        {
            get { return normalizeNormal; }
            set
            {
                if (normalizeNormal != value)
                {
                    normalizeNormal = value;
                }
            }
        }

        [Browsable(false)]
        public System.Drawing.Image NormalizeMouseover
        {
            get { return normalizeMouseover; }
            set
            {
                if (normalizeMouseover != value)
                {
                    normalizeMouseover = value;
                }
            }
        }

        [Browsable(false)]
        public System.Drawing.Image NormalizePressed
        {
            get { return normalizePressed; }
            set
            {
                if (normalizePressed != value)
                {
                    normalizePressed = value;
                }
            }
        }

        [Browsable(false)]
        public System.Drawing.Image NormalizeDisabled
        {
            get { return normalizeDisabled; }
            set
            {
                if (normalizeDisabled != value)
                {
                    normalizeDisabled = value;
                }
            }
        }

        #region 私有成员

        // 图标集合修改事件，转发属性修改...
        private void logoList_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Passes the collection's event args on unchanged, so listeners see the property name
            // the collection reported.
            OnPropertyChanged(e);
        }

        // 图标集合修改事件，转发属性修改...
        private void iconList_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Same forwarding as for the logo list.
            OnPropertyChanged(e);
        }
        #endregion

        /// <summary>
        /// Runs PriviZo.Startup once, before the first use of this type.
        /// </summary>
        static QuariNexFormSkin() { PriviZo.Startup(); }
    }
}
