using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace M8Device
{
    /// <summary>
    /// Builds a payload: little-endian int, bool as int 0/1, string as int byte count and
    /// UTF-16LE bytes (null as count 0), byte[] as int count and bytes, DateTime as the string
    /// "yyyy-MM-dd HH:mm:ss".
    /// </summary>
    public class ByteWriter
    {
        private readonly MemoryStream stream = new MemoryStream();

        public byte[] Buffer
        {
            get { return stream.ToArray(); }
        }

        public void Write(int value)
        {
            stream.Write(BitConverter.GetBytes(value), 0, 4);
        }

        public void Write(bool value)
        {
            Write(value ? 1 : 0);
        }

        public void Write(string value)
        {
            Write(value == null ? null : Encoding.Unicode.GetBytes(value));
        }

        public void Write(byte[] value)
        {
            Write(value == null ? 0 : value.Length);
            if (value != null)
                stream.Write(value, 0, value.Length);
        }

        public void Write(DateTime value)
        {
            Write(value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
        }
    }
}
