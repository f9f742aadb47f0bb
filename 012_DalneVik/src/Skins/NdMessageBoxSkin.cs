/*
 * Message box skin component made of a padded background, a four-frame close-box strip, a
 * four-frame icon strip, and nested button and check box skins. It also exposes read-only
 * close-box images and icons for information, error, warning and question. The default constructor
 * builds every part and subscribes Image_PropertyChanged to the three strips. Every other
 * constructor runs it first and then fills in images, so those assignments reach the handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using DalneVik.Skins;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace DalneVik.Skins
{
    [ToolboxItem(true)]
    [DesignerCategory("Nd皮肤")]
    [Description("为  NdMessageBoxSkin 提供皮肤的组件。")]
    public partial class NdMessageBoxSkin : VelvaNo
    {
        /// <summary>
        /// Win32 call that copies icon handles from an executable, DLL or icon file into the two
        /// arrays, at most nIcons of them starting at iconIndex; each array must hold at least
        /// nIcons entries.
        /// </summary>
        [DllImport("Shell32.dll")]
        public static extern int ExtractIconEx(string libName,
                                               int iconIndex,
                                               IntPtr[] largeIcon,
                                               IntPtr[] smallIcon, int nIcons);


        #region 公共变量

        private PadSkinImage bgImage = null;

        private System.Drawing.Size closeBoxSize = Size.Empty;

        private Size iconSize = Size.Empty;

        private SkinImage closeBoxImage = null;

        /// <summary>
        /// Replaced by the five- and six-argument constructors with a skin built from the given
        /// button image and padding.
        /// </summary>
        private NdButtonSkin buttinSkin = null;

        /// <summary>
        /// Created once by the default constructor; the six-argument constructor fills its strip
        /// rather than replacing it.
        /// </summary>
        private NdCheckBoxSkin checkboxSkin = null;

        private SkinImage iconImage = null;

        #endregion

        #region 私有变量

        /// <summary>
        /// Close-box images for the four button states; closeBoxImage has four frames, the same
        /// number as these fields.
        /// </summary>
        private System.Drawing.Image closeNormal;

        private System.Drawing.Image closeMouseover;

        private System.Drawing.Image closePressed;

        private System.Drawing.Image closeDisabled;

        /// <summary>
        /// One icon per message kind; iconImage has four frames, the same number as these fields.
        /// </summary>
        private System.Drawing.Image iconInformation;

        private System.Drawing.Image iconError;

        private System.Drawing.Image iconWarning;

        private System.Drawing.Image iconQuestion;

        #endregion

        // 构造函数...
        public NdMessageBoxSkin()
        {
            // Built first, so ButtonSkin and CheckBoxSkin are not null even after the constructor
            // that sets only a background.
            buttinSkin = new NdButtonSkin();
            checkboxSkin = new NdCheckBoxSkin();

            // 背景...
            bgImage = new PadSkinImage();
            // The background is subscribed before its ImageCount is set, so that count change
            // reaches Image_PropertyChanged; the close-box and icon strips get their counts before
            // subscribing.
            bgImage.PropertyChanged += new PropertyChangedEventHandler(Image_PropertyChanged);
            bgImage.ImageCount = 1;

            // 关闭按钮...
            closeBoxImage = new SkinImage();
            closeBoxImage.ImageCount = 4;
            closeBoxImage.PropertyChanged += new PropertyChangedEventHandler(Image_PropertyChanged);

            //图标...
            iconImage = new SkinImage();
            iconImage.ImageCount = 4;
            iconImage.PropertyChanged += new PropertyChangedEventHandler(Image_PropertyChanged);

            // 图标...
            SpliteIconImage(null, 0);
        }

        /// <summary>
        /// Image.FromFile throws if the file is missing or is not a readable image, and the file
        /// stays locked while the loaded image is alive.
        /// </summary>
        public NdMessageBoxSkin(System.String bgImageFile, System.Windows.Forms.Padding padding) : this()
        {
            // 背景...
            bgImage.Image = Image.FromFile(bgImageFile);
            // Set after the image, so the Padding notification reaches Image_PropertyChanged with
            // both values in place.
            bgImage.Padding = padding;
        }

        /// <summary>
        /// Builds the background, the button skin and the close-box strip from images; the icon
        /// strip and the check box skin keep what this() gave them.
        /// </summary>
        public NdMessageBoxSkin(Image bgImg,
                             Padding padding,
                             Image btnImg,
                             Padding btnPadding,
                             Image closeimage)
            : this()
        {
            // 背景...
            bgImage.Image = bgImg;
            bgImage.Padding = padding;
            // 按钮...
            buttinSkin = new NdButtonSkin(btnImg, btnPadding);
            // 关闭按钮...
            closeBoxImage.Image = closeimage;
        }

        public NdMessageBoxSkin(Image bgImg,
                             Padding padding,
                             Image btnImg,
                             Padding btnPadding,
                             Image closeimage,
                             Image checkboxImage)
            : this()
        {

            // 背景...
            bgImage.Image = bgImg;
            bgImage.Padding = padding;
            // 按钮...
            buttinSkin = new NdButtonSkin(btnImg, btnPadding);

            // Goes through the nested skin's getter, so the check box skin from this() keeps its
            // own subscription and sees the new image.
            checkboxSkin.SkinImage.Image = checkboxImage;

            // 关闭按钮...
            closeBoxImage.Image = closeimage;
        }

        /// <summary>
        /// Getter-only and saved by content: the designer edits this strip in place, and callers
        /// change its Image and Padding rather than replace it.
        /// </summary>
        [Category("NdMessageBoxSkin")]
        [DefaultValue(null)]
        [Description("获取或设置背景图片。")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PadSkinImage BackgroundImage
        {
            get
            {
                return bgImage;
            }
        }

        [Description("获取或设置窗体关闭按钮的图片。")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("NdMessageBoxSkin")]
        public SkinImage CloseBoxImage
        {
            get
            {
                return closeBoxImage;
            }
        }

        [Description("获取或设置提示图标。")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("NdMessageBoxSkin")]
        public SkinImage IconImage
        {
            get
            {
                return iconImage;
            }
        }

        [Description("获取或设置按钮图片。")]
        [Category("NdMessageBoxSkin")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public NdButtonSkin ButtonSkin
        {
            get
            {
                return buttinSkin;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("NdMessageBoxSkin")]
        [Description("获取或设置CheckBox图片。")]
        public NdCheckBoxSkin CheckBoxSkin
        {
            get
            {
                return checkboxSkin;
            }
        }

        /// <summary>
        /// These Browsable(false) values are read-only outputs for drawing code and are not shown
        /// in the designer.
        /// </summary>
        [Browsable(false)]
        public System.Drawing.Size CloseBoxSize
        {
            get { return closeBoxSize; }
        }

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
        public System.Drawing.Size IconSize
        {
            get { return iconSize; }
        }

        [Browsable(false)]
        public System.Drawing.Image IconInformation
        {
            get { return iconInformation; }
        }

        [Browsable(false)]
        public System.Drawing.Image IconError
        {
            get { return iconError; }
        }

        [Browsable(false)]
        public System.Drawing.Image IconWarning
        {
            get { return iconWarning; }
        }

        [Browsable(false)]
        public System.Drawing.Image IconQuestion
        {
            get { return iconQuestion; }
        }


        #region 私有成员

        // 图标集合修改事件，转发属性修改...
        private void logoList_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Passes the same event args on, so listeners of this skin see the original property
            // name.
            OnPropertyChanged(e);
        }

        // 图标集合修改事件，转发属性修改...
        private void iconList_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(e);
        }

        #endregion

        /// <summary>
        /// Runs PriviZo.Startup once, before the first use of this type.
        /// </summary>
        static NdMessageBoxSkin() { PriviZo.Startup(); }
    }
}
