/*
 * Holds a skin's name and a reference to its SkinPack, and declares a PropertyChanged event. The
 * pack can be passed to the constructor or set through the write-only Pack property.
 */
using System.ComponentModel;

namespace DalneVik
{
    public class SkinPackAttribute
    {
        public event PropertyChangedEventHandler PropertyChanged;

        SkinPack _pack = null;
        public SkinPackAttribute() { }
        /// <summary>
        /// Stores the pack reference as given; the name must be set separately.
        /// </summary>
        public SkinPackAttribute(SkinPack pack)
        {
            _pack = pack;
        }

        #region 属性
        [Category("名称")]
        [Description("皮肤唯一标识名。")]
        [Browsable(true)]
        public string Name { get; set; }

        [Browsable(false)]
        public SkinPack Pack
        {
            set
            {
                _pack = value;
            }
        }
        #endregion
    }
}
