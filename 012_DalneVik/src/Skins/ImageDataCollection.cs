/*
 * Keeps PadSkinImage objects in a private list that it shares with the NdItemList base through
 * Items. The non-generic IList and ICollection members forward to the typed ones, and change
 * events are passed on to this collection's own PropertyChanged subscribers. WriteStream and
 * ReadStream save and load the whole list, and both must keep the same order of values.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;

namespace DalneVik.Skins
{
    public class ImageDataCollection:NdItemList<PadSkinImage>,IList,INotifyPropertyChanged,IStreamSerializable
    {
        private List<PadSkinImage> mImageList;
        private PropertyChangedEventHandler propertyChangedHandler;


        public ImageDataCollection()
        {
            mImageList = new List<PadSkinImage>();
        }

        #region 公共属性

        public int Count
        {
            get { return mImageList.Count; }
        }

        public PadSkinImage this[int index]
        {
            get { return mImageList[index]; }
            set { mImageList[index] = value; }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region 显式实现

        bool IList.IsFixedSize
        {
            get { return false; }
        }

        bool IList.IsReadOnly
        {
            get { return false; }
        }

        object IList.this[int index]
        {
            get { return this[index]; }
            // A value that is not a PadSkinImage makes the cast throw InvalidCastException; null
            // passes the cast and is stored.
            set { this[index] = (PadSkinImage)value; }
        }

        int ICollection.Count
        {
            get { return Count; }
        }

        bool ICollection.IsSynchronized
        {
            get { return false; }
        }

        object ICollection.SyncRoot
        {
            get { return this; }
        }

        #endregion

        #region 列表操作

        protected override List<PadSkinImage> Items { get { return mImageList; } }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, e);
        }

        /// <summary>
        /// Writes the item count, then each item as PadSkinImage writes it: its four padding
        /// numbers, followed by its frame count and image.
        /// </summary>
        public void WriteStream(System.IO.Stream stream)
        {
            SkinStremHelper.WriteNumberStream(stream, mImageList.Count);
            foreach (PadSkinImage item in mImageList)
                item.WriteStream(stream);
        }

        /// <summary>
        /// Reads the count, then creates, fills and adds that many items in stream order. Items
        /// already present stay, so loading a stored count of 2 into a collection of 1 leaves 3
        /// items; a count of zero or less adds nothing.
        /// </summary>
        public void ReadStream(System.IO.Stream stream)
        {
            int n = SkinStremHelper.ReadNumberStream(stream);
            for (int i = 0; i < n; i++)
            {
                PadSkinImage item = new PadSkinImage();
                item.ReadStream(stream);
                Add(item);
            }
        }

        #endregion

        /// <summary>
        /// Runs PriviZo.Startup once, before the first use of this type.
        /// </summary>
        static ImageDataCollection() { PriviZo.Startup(); }
    }
}
