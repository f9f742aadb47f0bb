/*
 * Value type holding four integers that describe where an image is split, measured from its
 * top-left and bottom-right corners, and convertible to and from a comma-separated string.
 * ndButton and quariNexForm store their split settings in it and expose it through their ndSplit
 * string properties.
 */
using System;
using System.ComponentModel;

namespace M8ImportSyncGuide
{
    /// <summary>
    /// NdGui库中用来定义对图片进行四边方向切割时的参数结构
    /// </summary>
    public struct quariNexSplitStructure
    {
        #region 成员变量
        private int m_intWidth1;
        private int m_intHeight1;
        private int m_intWidth2;
        private int m_intHeight2;
        #endregion

        #region  公共属性

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="Width1">左上角到裁切点的水平距离</param>
        /// <param name="Height1">左上角到裁切点的垂直距离</param>
        /// <param name="Width2">右下角到裁切点的水平距离</param>
        /// <param name="Height2">右下角到裁切点的垂直距离</param>
        public quariNexSplitStructure(int Width1, int Height1, int Width2, int Height2)
        {
            // A struct constructor must assign all four fields before it returns, and both
            // constructors do so on every path.
            m_intWidth1 = Width1;
            m_intHeight1 = Height1;
            m_intWidth2 = Width2;
            m_intHeight2 = Height2;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="PointString">用“,”分割的四个数值依次定义的参数列表</param>
        public quariNexSplitStructure(string PointString)
        {
            try
            {
                // Example: "3,3,3,3" gives four 3s; any values after the fourth are ignored.
                string[] str = PointString.Split(',');
                m_intWidth1 = int.Parse(str[0]);
                m_intHeight1 = int.Parse(str[1]);
                m_intWidth2 = int.Parse(str[2]);
                m_intHeight2 = int.Parse(str[3]);
            }
            catch
            {
                // Any failure, such as a null string, fewer than four parts or a non-number,
                // resets all four values, so "5,6" yields 0,0,0,0 even though the first two
                // parsed.
                m_intWidth1 = 0;
                m_intHeight1 = 0;
                m_intWidth2 = 0;
                m_intHeight2 = 0;
            }
        }

        /// <summary>
        /// 以“,”分割的切割位置描述
        /// </summary>
        [Browsable(false)]
        public string GetString
        {
            get
            {
                // Round-trips with the string constructor: parsing this result gives the same four
                // values, and negative values keep their minus sign.
                return m_intWidth1 + "," + m_intHeight1 + "," + m_intWidth2 + "," + m_intHeight2;
            }
        }

        /// <summary>
        /// 左上角到裁切点的水平距离
        /// </summary>
        public int Width1
        {
            get
            {
                return m_intWidth1;
            }
            set
            {
                m_intWidth1 = value;
            }
        }

        /// <summary>
        /// 左上角到裁切点的垂直距离
        /// </summary>
        public int Height1
        {
            get
            {
                return m_intHeight1;
            }
            set
            {
                m_intHeight1 = value;
            }
        }

        /// <summary>
        /// 右下角到裁切点的水平距离
        /// </summary>
        public int Width2
        {
            get
            {
                return m_intWidth2;
            }
            set
            {
                m_intWidth2 = value;
            }
        }

        /// <summary>
        /// 右下角到裁切点的垂直距离
        /// </summary>
        public int Height2
        {
            get
            {
                return m_intHeight2;
            }
            set
            {
                m_intHeight2 = value;
            }
        }
        #endregion
    }
}
