/*
 * Button skin component built on one PadSkinImage strip of five frames, with state images for
 * normal, mouse-over, pressed, disabled and default drawing. Every constructor first creates the
 * strip and subscribes skinImage_PropertyChanged. The two other constructors then set the padding
 * and pass on the image or file name, so those changes happen with the handler already attached.
 * Visible tells whether any state image other than the default one is set.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DalneVik.Skins
{
    [ToolboxItem(true)]
    [DesignerCategory("Nd皮肤")]
    [Description("为 NdButton 提供皮肤的组件。")]
    public partial class NdButtonSkin : VelvaNo
    {
        private PadSkinImage skinImage;
       

        private Image mNormal;
        private Image mMouseover;
        private Image mPressed;
        private Image mDisabled;
        private Image mDefault;

        public NdButtonSkin()
        {
            skinImage = new PadSkinImage();
            skinImage.ImageCount = 5;
            // Attached after ImageCount is set, so the count change does not reach the handler,
            // while the padding and image assigned in the other constructors do.
            skinImage.PropertyChanged+=new PropertyChangedEventHandler(skinImage_PropertyChanged);
        }

        public NdButtonSkin(System.String fileName, Padding padding)
            :this()
        {
            skinImage.Padding = padding;
            ChangeSkinSource(fileName);
        }

        public NdButtonSkin(Image image,Padding padding)
            :this()
        {
            skinImage.Padding = padding;
            skinImage.Image = image;
            ChangeSkinSource();
        }

        [Category("NdButtonSkin")]
        [DefaultValue(null)]
        [Description("获取或设置皮肤使用的图片。")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PadSkinImage SkinImage
        {
            get
            {
                return skinImage;
            }
        }


        [Browsable(false)]
        internal Image Normal
        {
            get { return mNormal; }
        }

        [Browsable(false)]
        internal Image Mouseover
        {
            get { return mMouseover; }
        }

        [Browsable(false)]
        internal Image Pressed
        {
            get { return mPressed; }
        }

        [Browsable(false)]
        internal Image Disabled
        {
            get { return mDisabled; }
        }

        [Browsable(false)]
        internal Image Default
        {
            get { return mDefault; }
        }

        [Browsable(false)]
        internal bool Visible
        {
            get
            {
                // An image counts only when it is non-null and not the same object as mDefault,
                // and mDefault itself is never tested. If all four are null or equal to Default,
                // the result is false.
                return (mNormal != null && mNormal != mDefault) ||
                       (mMouseover != null && mMouseover != mDefault) ||
                       (mPressed != null && mPressed != mDefault) ||
                       (mDisabled != null && mDisabled != mDefault);
            }
        }

        static NdButtonSkin() { PriviZo.Startup(); }
    }
}
