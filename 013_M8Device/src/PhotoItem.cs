/*
 * Holds the metadata of one photo and its thumbnail as plain get/set properties over private
 * fields, plus the thumbnail's encoded bytes. ThumbImage decodes those bytes into a fresh Image on
 * each read, and SaveFile writes them unchanged to disk. Both read only mThumbData, so the sizes,
 * DPI and flag values are carried for callers and never checked against the bytes. Neither member
 * throws: failures are written to the console and reported as null or an empty string.
 */
using System;
using System.IO;
using System.Drawing;
using System.Xml.Serialization;

namespace M8Device
{
    public class PhotoItem
    {
        #region Field

        /// <summary>
        /// The three photo paths start as empty strings, so readers get "" rather than null until a
        /// setter runs. The setters store whatever they are given, null included.
        /// </summary>
        private String mSourcePhotoFilePath = string.Empty;
        private PhotoFolderItem mPhotoFolderItem = null;
        private long mPhotoSize = 0;
        /// <summary>
        /// Has no initializer, so until set it holds default(DateTime), which equals
        /// DateTime.MinValue.
        /// </summary>
        private DateTime mShotTime;
        private String mLocalPhotoFilePath = string.Empty;
        private String mRemotePhotoFilePath = string.Empty;
        /// <summary>
        /// Photo and thumbnail sizes, tile sizes, DPI and flags all start at 0 and are only stored;
        /// nothing in this class derives or validates them.
        /// </summary>
        private int mPhotoWidth = 0;
        private int mPhotoHeight = 0;
        private int mPhotoTileWidth = 0;
        private int mPhotoTileHeight = 0;
        private int mPhotoXDpi = 0;
        private int mPhotoYDpi = 0;
        private int mPhotoFlags = 0;

        private String mRemoteThumbFilePath = string.Empty;
        private String mLocalThumbFilePath = string.Empty;
        private int mThumbWidth = 0;
        private int mThumbHeight = 0;
        private int mThumbTileWidth = 0;
        private int mThumbTileHeight = 0;
        private int mThumbXDpi = 0;
        private int mThumbYDpi = 0;
        private int mThumbFlags = 0;
        /// <summary>
        /// Starts as an empty array so ThumbImage and SaveFile see Length 0 instead of null on a
        /// new item. If null is assigned later, SaveFile's Length check throws inside its try and
        /// it returns an empty string, and ThumbImage's MemoryStream constructor throws and it
        /// returns null.
        /// </summary>
        private byte[] mThumbData = new byte[0];

        /// <summary>
        /// Caller-owned object; this class never reads it.
        /// </summary>
        private object mTag = null;

        #endregion

        #region Properties

        public String SourcePhotoFilePath
        {
            get { return mSourcePhotoFilePath; }
            set { mSourcePhotoFilePath = value; }
        }

        public PhotoFolderItem PhotoFolderItem
        {
            get { return mPhotoFolderItem; }
            set { mPhotoFolderItem = value; }
        }

        public long PhotoSize
        {
            get { return mPhotoSize; }
            set { mPhotoSize = value; }
        }

        public DateTime ShotTime
        {
            get { return mShotTime; }
            set { mShotTime = value; }
        }

        public String RemotePhotoFilePath
        {
            get { return mRemotePhotoFilePath; }
            set { mRemotePhotoFilePath = value; }
        }

        public String LocalPhotoFilePath
        {
            get { return mLocalPhotoFilePath; }
            set { mLocalPhotoFilePath = value; }
        }

        public int PhotoWidth
        {
            get { return mPhotoWidth; }
            set { mPhotoWidth = value; }
        }

        public int PhotoHeight
        {
            get { return mPhotoHeight; }
            set { mPhotoHeight = value; }
        }

        public int PhotoTileWidth
        {
            get { return mPhotoTileWidth; }
            set { mPhotoTileWidth = value; }
        }

        public int PhotoTileHeight
        {
            get { return mPhotoTileHeight; }
            set { mPhotoTileHeight = value; }
        }

        public int PhotoXDpi
        {
            get { return mPhotoXDpi; }
            set { mPhotoXDpi = value; }
        }

        public int PhotoYDpi
        {
            get { return mPhotoYDpi; }
            set { mPhotoYDpi = value; }
        }

        public int PhotoFlags
        {
            get { return mPhotoFlags; }
            set { mPhotoFlags = value; }
        }

        public String RemoteThumbFilePath
        {
            get { return mRemoteThumbFilePath; }
            set { mRemoteThumbFilePath = value; }
        }
        public String LocalThumbFilePath
        {
            get { return mLocalThumbFilePath; }
            set { mLocalThumbFilePath = value; }
        }

        public int ThumbWidth
        {
            get { return mThumbWidth; }
            set { mThumbWidth = value; }
        }

        public int ThumbHeight
        {
            get { return mThumbHeight; }
            set { mThumbHeight = value; }
        }

        public int ThumbTileWidth
        {
            get { return mThumbTileWidth; }
            set { mThumbTileWidth = value; }
        }

        public int ThumbTileHeight
        {
            get { return mThumbTileHeight; }
            set { mThumbTileHeight = value; }
        }

        public int ThumbXdpi
        {
            get { return mThumbXDpi; }
            set { mThumbXDpi = value; }
        }

        public int ThumbYdpi
        {
            get { return mThumbYDpi; }
            set { mThumbYDpi = value; }
        }

        public int ThumbFlags
        {
            get { return mThumbFlags; }
            set { mThumbFlags = value; }
        }

        /// <summary>
        /// The setter keeps the caller's array reference, so later changes to that array show up in
        /// ThumbImage and SaveFile.
        /// </summary>
        public byte[] ThumbData
        {
            get { return mThumbData; }
            set { mThumbData = value; }
        }

        /// <summary>
        /// Returns a new Image on every read, or null when the bytes cannot be decoded. The clone
        /// lets the result be used apart from the image it was decoded into, which is disposed
        /// here; callers own and dispose the clone.
        /// </summary>
        public Image ThumbImage
        {
            get
            {
                try
                {
                    // Image.FromStream throws when the bytes are not a supported image format, and
                    // the catch below turns that into a null result; an empty mThumbData also ends
                    // up there.
                    Stream ms = new MemoryStream(mThumbData);
                    using (Image image = Image.FromStream(ms))
                        return image.Clone() as Image;
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                }
                return null;
            }
        }

        public object Tag
        {
            get { return mTag; }
            set { mTag = value; }
        }

        #endregion

        #region  Methods
        //缩略图保存文件
        /// <summary>
        /// 保存缩略图到本地PC
        /// </summary>
        /// <param name="path">保存文件路径</param>
        /// <returns>成功返回保存文件路径，失败则返回空</returns>
        public String SaveFile(String path)
        {
            try
            {
                // An empty thumbnail writes nothing and falls through to return string.Empty, the
                // same result as a failure, so callers test the returned string rather than catch
                // exceptions.
                if (mThumbData.Length > 0)
                {
                    // FileMode.Create overwrites an existing file at path. The stream is closed
                    // also when Write throws.
                    using (FileStream fs = new FileStream(path, FileMode.Create))
                    {
                        fs.Write(mThumbData, 0, mThumbData.Length);
                    }
                    return path;
                }
            }
            catch (Exception ex)
            {
                // Reached on a bad path, a missing directory, denied access or a null mThumbData.
                // If the error comes from Write, the file created by FileMode.Create may already
                // exist, empty or partly written.
                Console.WriteLine(ex.ToString());
            }
            return string.Empty;
        }
        #endregion

    }

    /// <summary>
    /// A photo album folder on the phone.
    /// </summary>
    public class PhotoFolderItem
    {
    }
}
