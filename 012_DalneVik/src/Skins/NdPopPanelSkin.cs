using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DalneVik.Skins
{
    [ToolboxItem(true)]
    [Description("为 NdPopPanel 提供皮肤的组件。")]
    public partial class NdPopPanelSkin:VelvaNo
    {

        private PadSkinImage skinImage;
        private Image disableImage;
        private Image normaImage;
        private Image hotImage;

        public NdPopPanelSkin()
            : base()
        {
            skinImage = new PadSkinImage();
            // The image is cut into 3 frames, matching the normal, hot and disabled images below.
            skinImage.ImageCount = 3;
            skinImage.PropertyChanged += new PropertyChangedEventHandler(skinImage_PropertyChanged);
        }

        public NdPopPanelSkin(System.String fileName, Padding padding)
            : this()
        {
            // The padding must be set before the source is loaded, so the nine-grid cut uses it.
            skinImage.Padding = padding;
            ChangeSkinSource(fileName);
        }

        public NdPopPanelSkin(Image image, Padding padding)
            : this()
        {
            // The padding and image are set first, because ChangeSkinSource() reads from
            // skinImage.
            skinImage.Padding = padding;
            skinImage.Image = image;
            ChangeSkinSource();
        }

        /// <summary>
        /// True if any of the three state images exists.
        /// </summary>
        [Browsable(false)]
        public bool Visible
        {
            get
            {
                return HotImage != null || NormaImage != null || DisableImage != null;
            }
        }

        public Image HotImage
        {
            get { return hotImage; }
        }


        public Image NormaImage
        {
            get { return normaImage; }
        }


        public Image DisableImage
        {
            get { return disableImage; }
        }

        [Category("NdPopPanelSkin")]
        [Description("获取或设置皮肤使用的图片。")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [DefaultValue(null)]
        public PadSkinImage SkinImage 
        {
            get
            {
                return skinImage;
            }
        }

        /// <summary>
        /// Runs PriviZo.Startup once, before the first use of this type.
        /// </summary>
        static NdPopPanelSkin() { PriviZo.Startup(); }
    }
}
