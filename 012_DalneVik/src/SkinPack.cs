using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using DalneVik.Entities;
using DalneVik.Skins;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("PriviZo.Tests")]

namespace DalneVik
{
    /// <summary>
    /// 可写入流、可从流读取的对象。ReadStream 按 WriteStream 写入的顺序读回。
    /// </summary>
    public interface IStreamSerializable
    {
        void WriteStream(Stream stream);
        void ReadStream(Stream stream);
    }

    /// <summary>
    /// Stream layout shared by every skin, layout and collection: little-endian 4-byte numbers,
    /// strings as a byte count (-1 for null) and UTF-8 bytes, images as a byte count (0 for none)
    /// and PNG bytes.
    /// </summary>
    public static class SkinStremHelper
    {
        /// <summary>
        /// Always exactly 4 bytes, so every number field has a fixed size and needs no length
        /// prefix.
        /// </summary>
        public static void WriteNumberStream(Stream stream, int number)
        {
            stream.Write(BitConverter.GetBytes(number), 0, 4);
        }

        public static int ReadNumberStream(Stream stream)
        {
            // ReadBytes throws EndOfStreamException when the stream ends inside the number, rather
            // than returning a short array.
            return BitConverter.ToInt32(ReadBytes(stream, 4), 0);
        }

        /// <summary>
        /// Numbers go out in argument order. The reader must ask ReadNumbers for the same count,
        /// e.g. 4 for a logo's visible flag, X, Y and anchor.
        /// </summary>
        public static void WriteNumbers(Stream stream, params int[] numbers)
        {
            foreach (int n in numbers)
                WriteNumberStream(stream, n);
        }

        public static int[] ReadNumbers(Stream stream, int count)
        {
            // A count of 0 gives an empty array and reads nothing.
            int[] r = new int[count];
            for (int i = 0; i < count; i++)
                r[i] = ReadNumberStream(stream);
            return r;
        }

        public static void WriteStringStream(Stream stream, string text)
        {
            // -1 marks null so that null and the empty string (count 0) stay distinct on read.
            if (text == null)
            {
                WriteNumberStream(stream, -1);
                return;
            }
            byte[] b = System.Text.Encoding.UTF8.GetBytes(text);
            // The count is in UTF-8 bytes, not characters: one Chinese character takes 3 bytes.
            WriteNumberStream(stream, b.Length);
            stream.Write(b, 0, b.Length);
        }

        public static string ReadStringStream(Stream stream)
        {
            int n = ReadNumberStream(stream);
            // Any negative count reads as null, not only -1.
            return n < 0 ? null : System.Text.Encoding.UTF8.GetString(ReadBytes(stream, n));
        }

        public static void WriteImageStream(Stream stream, Image image)
        {
            // 0 marks no image. A saved PNG is never zero bytes long, so a count of 0 cannot be
            // mistaken for an image.
            if (image == null)
            {
                WriteNumberStream(stream, 0);
                return;
            }
            MemoryStream ms = new MemoryStream();
            // Encoded into memory first because the byte count must be written before the bytes.
            image.Save(ms, ImageFormat.Png);
            WriteNumberStream(stream, (int)ms.Length);
            ms.WriteTo(stream);
        }

        public static Image ReadImageStream(Stream stream)
        {
            int n = ReadNumberStream(stream);
            return n == 0 ? null : new Bitmap(new MemoryStream(ReadBytes(stream, n)));
        }

        /// <summary>
        /// A skin's common part: its name, then each of its images in the given order.
        /// </summary>
        public static void WriteSkin(Stream stream, string name, params SkinImage[] images)
        {
            // The stream carries no image names. The reader must pass the same images in the same
            // order, or each image is read into the wrong slot.
            WriteStringStream(stream, name);
            foreach (SkinImage image in images)
                image.WriteStream(stream);
        }

        /// <summary>
        /// Counterpart of WriteSkin: fills the given images in place and returns the name for the
        /// caller to assign.
        /// </summary>
        public static string ReadSkin(Stream stream, params SkinImage[] images)
        {
            string name = ReadStringStream(stream);
            foreach (SkinImage image in images)
                image.ReadStream(stream);
            return name;
        }

        /// <summary>
        /// A keyed collection of mixed types: the count, then per entry its key, the concrete type
        /// of the item and the item.
        /// </summary>
        internal static void WriteDictionary<T>(Stream stream, Dictionary<string, T> items) where T : IStreamSerializable
        {
            WriteNumberStream(stream, items.Count);
            foreach (KeyValuePair<string, T> pair in items)
            {
                WriteStringStream(stream, pair.Key);
                // The full type name lets the reader recreate the concrete subclass. It is looked
                // up only in this assembly, so renaming or moving a skin or layout type stops
                // existing packs from reading.
                WriteStringStream(stream, pair.Value.GetType().FullName);
                pair.Value.WriteStream(stream);
            }
        }

        internal static void ReadDictionary<T>(Stream stream, Dictionary<string, T> items) where T : IStreamSerializable
        {
            // A negative count reads as no entries.
            int n = ReadNumberStream(stream);
            for (int i = 0; i < n; i++)
            {
                string key = ReadStringStream(stream);
                // The named type needs a parameterless constructor. GetType with true throws if
                // the name is not found in this assembly.
                T item = (T)Activator.CreateInstance(typeof(SkinStremHelper).Assembly.GetType(ReadStringStream(stream), true));
                item.ReadStream(stream);
                // Indexer, not Add: a duplicate key replaces the earlier entry, and entries
                // already in the collection stay unless overwritten.
                items[key] = item;
            }
        }

        private static byte[] ReadBytes(Stream stream, int count)
        {
            byte[] b = new byte[count];
            int read = 0;
            // Stream.Read may return fewer bytes than asked, so it loops until count is reached.
            while (read < count)
            {
                int n = stream.Read(b, read, count - read);
                // A 0 return means end of stream. Throwing here stops a truncated pack from
                // reading as zeros.
                if (n <= 0)
                    throw new EndOfStreamException();
                read += n;
            }
            return b;
        }
    }

    /// <summary>
    /// 皮肤包：一组皮肤（按控件类型命名）、一组布局（按控件名称命名）及其描述。
    /// </summary>
    public class SkinPack : IStreamSerializable
    {
        private SkinCollection skins = new SkinCollection();
        private LayoutCollection layouts = new LayoutCollection();
        private SkinPackAttribute attribute;

        public SkinPack()
        {
            attribute = new SkinPackAttribute(this);
        }

        public SkinCollection Skins { get { return skins; } }

        public LayoutCollection Layouts { get { return layouts; } }

        public SkinPackAttribute Attribute { get { return attribute; } }

        public void WriteStream(Stream stream)
        {
            // Order is name, skins, layouts; ReadStream must mirror it.
            SkinStremHelper.WriteStringStream(stream, attribute.Name);
            skins.WriteStream(stream);
            layouts.WriteStream(stream);
        }

        public void ReadStream(Stream stream)
        {
            // Reads merge into the existing collections; they are not cleared first.
            attribute.Name = SkinStremHelper.ReadStringStream(stream);
            skins.ReadStream(stream);
            layouts.ReadStream(stream);
        }
    }

    public partial class LayoutCollection
    {
        public void WriteStream(Stream stream) { SkinStremHelper.WriteDictionary(stream, this); }

        public void ReadStream(Stream stream) { SkinStremHelper.ReadDictionary(stream, this); }
    }

    public partial class SkinCollection
    {
        public void WriteStream(Stream stream) { SkinStremHelper.WriteDictionary(stream, this); }

        public void ReadStream(Stream stream) { SkinStremHelper.ReadDictionary(stream, this); }
    }
}

// Namespaces the files import whose members are all held elsewhere in this library.
namespace DalneVik.Design { }
namespace DalneVik.Utilities { }
namespace DalneVik.Helpers { }
namespace DalneVik.LangConverter { }
