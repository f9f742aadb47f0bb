/*
 * Abstract base for skin components: a designer Component with a Name, a PropertyChanged event and
 * stream save and load. The public WriteStream and ReadStream pass straight to OnWriteStream and
 * OnReadStream, which each skin must supply. OnPropertyChanged is virtual, so subclasses raise or
 * forward changes through it.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace DalneVik.Skins
{
    public abstract class VelvaNo:Component,INotifyPropertyChanged,IStreamSerializable
    {
        private string name;
        private PropertyChangedEventHandler propertyChangedHandler;

        protected abstract void OnWriteStream(System.IO.Stream stream);
        
        protected abstract void OnReadStream(System.IO.Stream stream);

        public event PropertyChangedEventHandler PropertyChanged;
        
        public VelvaNo()
        {
        }

        [Category("皮肤")]
        [Description("皮肤名称")]
        public string Name
        {
            get { return name; }
            set
            {
                // Notifies even when the same name is assigned again.
                name = value;
                OnPropertyChanged(new PropertyChangedEventArgs("Name"));
            }
        }

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, e);
        }

        /// <summary>
        /// The base gives null, so callers must expect null from any skin that does not override
        /// this.
        /// </summary>
        protected virtual Dictionary<string, SkinImage> DoGetSkinImages()
        {
            return null;
        }

        #region IStreamSerializable 成员

        public void WriteStream(System.IO.Stream stream)
        {
            OnWriteStream(stream);
        }

        public void ReadStream(System.IO.Stream stream)
        {
            OnReadStream(stream);
        }

        #endregion
        /// <summary>
        /// Runs PriviZo.Startup once, before the first use of this type.
        /// </summary>
        static VelvaNo() { PriviZo.Startup(); }
    }
}
