using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DalneVik.Skins
{
    public partial class NdTreeViewSkin : VelvaNo
    {
        private List<NdButtonSkin> mNodeSkins;

        private NdCheckBoxSkin mCheckBoxSkin;

        private ImageList mImageList;

        private ImageList mStateImageList;

        private ImageDataCollection mNodeImages;

        private ImageDataCollection mIcons;


        /// <summary>
        /// Every collection and sub-skin is created up front, so the getters below never return
        /// null.
        /// </summary>
        public NdTreeViewSkin()
        {
            mNodeSkins = new List<NdButtonSkin>();
            mCheckBoxSkin = new NdCheckBoxSkin();
            mImageList = new ImageList();
            mStateImageList = new ImageList();

            mIcons = new ImageDataCollection();
            // Changes to the icon set are forwarded, so owners see an edit inside the collection
            // as a change of this skin.
            mIcons.PropertyChanged += new PropertyChangedEventHandler(mIcons_PropertyChanged);

            mNodeImages = new ImageDataCollection();
            mNodeImages.PropertyChanged += new PropertyChangedEventHandler(mNodeImages_PropertyChanged);
        }

        /// <summary>
        /// Content serialisation makes the designer write the items of this collection, not replace
        /// the collection. The collection has no setter, so it must always exist.
        /// </summary>
        [Description("设置各节点将使用的背景样式。需设置节点的 StateImageIndex 以使设置生效。")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("NdTreeViewSkin")]
        public ImageDataCollection NodeImages
        {
            get
            {
                return mNodeImages;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("设置各节点将使用的图标。需设置节点的 ImageIndex 和 SelectedImageIndex以使设置生效。")]
        [Category("NdTreeViewSkin")]
        public ImageDataCollection Icons
        {
            get
            {
                return mIcons;
            }
        }

        /// <summary>
        /// Always false, and hidden from the designer.
        /// </summary>
        [Browsable(false)]
        public bool Visible
        {
            get
            {
                return false;
            }
        }


        [Description("获取或设置节点复选框使用的皮肤图片。仅当 CheckBoxes 生效。")]
        [Category("NdTreeViewSkin")]
        public Image CheckBoxImage { get; set; }

        [Description("获取或设置节点图标的尺寸。")]
        [Category("NdTreeViewSkin")]
        public Size IconSize { get; set; }

        /// <summary>
        /// NodeSkins, CheckSkin and both ImageLists are created once in the constructor and stay
        /// owned by this skin for its lifetime.
        /// </summary>
        internal List<NdButtonSkin> NodeSkins
        {
            get
            {
                return mNodeSkins;
            }
        }

        internal NdCheckBoxSkin CheckSkin
        {
            get
            {
                return mCheckBoxSkin;
            }
        }

        internal ImageList ImageList
        {
            get
            {
                return mImageList;
            }
        }

        internal ImageList StateImageList
        {
            get
            {
                return mStateImageList;
            }
        }

        /// <summary>
        /// Runs PriviZo.Startup once, before the first use of this type.
        /// </summary>
        static NdTreeViewSkin() { PriviZo.Startup(); }
    }
}
