using System;
using System.Text;

namespace M8Device
{
    /// <summary>
    /// Reads a payload written as ByteWriter writes it. Reading past the end throws.
    /// </summary>
    public class ByteReader
    {
        private readonly byte[] data;
        private int position = 0;

        /// <summary>
        /// The array is kept by reference, not copied, so later changes to it show in reads. A null
        /// array reads as empty.
        /// </summary>
        public ByteReader(ref byte[] data)
        {
            this.data = data ?? new byte[0];
        }

        public bool IsEnd
        {
            get { return position >= data.Length; }
        }

        public int DataLength
        {
            get { return data.Length; }
        }

        public int ReadedPosition
        {
            get { return position; }
        }

        public byte[] ReadByte(int count)
        {
            // Written as count > data.Length - position so a large count cannot overflow the sum.
            // A failed read leaves position unchanged.
            if (count < 0 || count > data.Length - position)
                throw new IndexOutOfRangeException("Read past the end of the data");
            byte[] bytes = new byte[count];
            Buffer.BlockCopy(data, position, bytes, 0, count);
            position += count;
            return bytes;
        }

        public int ReadInt32()
        {
            return BitConverter.ToInt32(ReadByte(4), 0);
        }

        public ulong ReadUInt64()
        {
            return BitConverter.ToUInt64(ReadByte(8), 0);
        }

        public byte[] ReadByteArray()
        {
            // A 4-byte length prefix, then that many bytes; a negative length throws.
            return ReadByte(ReadInt32());
        }

        public string ReadString()
        {
            // UTF-16 little-endian, so the prefix counts bytes: 3 characters take 6.
            return Encoding.Unicode.GetString(ReadByteArray());
        }
    }
}
