/*
 * Check box skin component holding one SkinImage strip of twelve frames. It has a read-only image
 * for each pairing of a check state (unchecked, checked, mixed) with a visual state (normal, hot,
 * pressed, disabled). The constructor sets the frame count and then subscribes
 * skinImage_PropertyChanged, so later changes to the strip reach that handler. Only SkinImage is
 * shown in the designer; the twelve state images and Visible are hidden from it.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DalneVik.Skins
{
    [ToolboxItem(true)]
    [Description("为 NdCheckBoxSkin 提供皮肤的组件。")]
    public partial class NdCheckBoxSkin : VelvaNo
    {
        /// <summary>
        /// Reached from outside only through the getter-only SkinImage property, so callers change
        /// the strip's contents rather than swap out the object the handler is attached to.
        /// </summary>
        private SkinImage skinImage;
        private Image uncheckedNormaImage;
        private Image uncheckedHotImage;
        private Image uncheckedPressImage;
        private Image uncheckedDisImage;
        private Image checkedNormalImage;
        private Image checkedHotImage;
        private Image checkedPressImage;
        private Image checkedDisImage;
        private Image mixedNormalImage;
        private Image mixedHotImage;
        private Image mixedPressImage;
        private Image mixedDisImage;

        public NdCheckBoxSkin()
        {
            skinImage = new SkinImage();
            // Twelve frames: three check states times four visual states, the same number as the
            // image fields above.
            skinImage.ImageCount = 12;
            // Subscribed after ImageCount is set, so the count change itself does not reach the
            // handler.
            skinImage.PropertyChanged+=new PropertyChangedEventHandler(skinImage_PropertyChanged);
        }

        [Browsable(false)]
        public Image UncheckedNormaImage
        {
            get { return uncheckedNormaImage; }
        }

        [Browsable(false)]
        public Image UncheckedHotImage
        {
            get { return uncheckedHotImage; }
        }

        [Browsable(false)]
        public Image UncheckedPressImage
        {
            get { return uncheckedPressImage; }
        }

        [Browsable(false)]
        public Image UncheckedDisImage
        {
            get { return uncheckedDisImage; }
        }

        [Browsable(false)]
        public Image CheckedNormalImage
        {
            get { return checkedNormalImage; }
        }

        [Browsable(false)]
        public Image CheckedHotImage
        {
            get { return checkedHotImage; }
        }

        [Browsable(false)]
        public Image CheckedPressImage
        {
            get { return checkedPressImage; }
        }

        [Browsable(false)]
        public Image CheckedDisImage
        {
            get { return checkedDisImage; }
        }


        [Browsable(false)]
        public Image MixedNormalImage
        {
            get { return mixedNormalImage; }
        }


        [Browsable(false)]
        public Image MixedHotImage
        {
            get { return mixedHotImage; }
        }


        [Browsable(false)]
        public Image MixedPressImage
        {
            get { return mixedPressImage; }
        }


        [Browsable(false)]
        public Image MixedDisImage
        {
            get { return mixedDisImage; }
        }

        /// <summary>
        /// Content serialization makes the designer save the strip's own properties instead of
        /// assigning a new SkinImage, which suits a property that has only a getter.
        /// </summary>
        [Description("获取或设置皮肤使用的图片。")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("NdCheckBoxSkin")]
        [DefaultValue(null)]
        public SkinImage SkinImage 
        { 
            get
            {
                return skinImage;
            } 
        }

        [Browsable(false)]
        public bool Visible
        {
            get
            {
                // True as soon as any one of the twelve images is non-null. Unlike the button
                // skin, nothing is compared with a default image here. All twelve null gives
                // false.
                return uncheckedNormaImage != null ||
                     uncheckedHotImage != null ||
                     uncheckedPressImage != null ||
                     uncheckedDisImage != null ||
                     checkedNormalImage != null ||
                     checkedHotImage != null ||
                     checkedPressImage != null ||
                     checkedDisImage != null ||
                     mixedNormalImage != null ||
                     mixedHotImage != null ||
                     mixedPressImage != null ||
                     mixedDisImage != null;
            }
        }

        /// <summary>
        /// Runs PriviZo.Startup once, before the first use of this type.
        /// </summary>
        static NdCheckBoxSkin() { PriviZo.Startup(); }
    }
}
