/*
 * Wraps the device's blacklist operations as request and reply exchanges through
 * Device.Instance.Command.Invoke, each one chosen by a Function code. Entries travel as a number
 * string followed by a note string, written with ByteWriter and read back with ByteReader in that
 * order. Edit and delete pick an entry by an integer index. The three write operations share one
 * reply rule: a nonzero Int32 means success, and a missing, empty or already-ended reply means
 * failure.
 */
using System;
using System.Collections.Generic;
using M8Device;

namespace M8Device
{
    /// <summary>
    /// 黑名单条目
    /// </summary>
    public class BlackNameItem
    {
        /// <summary>
        /// Both fields start as empty strings, so a new item never has a null Number or Note unless
        /// one is assigned.
        /// </summary>
        private string number = string.Empty;
        private string note = string.Empty;

        /// <summary>
        /// 号码
        /// </summary>
        public string Number
        {
            get { return number; }
            set { number = value; }
        }

        /// <summary>
        ///  备注
        /// </summary>
        public string Note
        {
            get { return note; }
            set { note = value; }
        }
    }

    /// <summary>
    /// 黑名单管理类
    /// </summary>
    public class BlackName
    {
        /// <summary>
        /// 获取所有黑名单列表
        /// </summary>
        public static List<BlackNameItem> GetBlackNames()
        {
            List<BlackNameItem> blackNameList = new List<BlackNameItem>();
            // The listing request carries no payload, so null is passed instead of a buffer.
            byte[] receive = Device.Instance.Command.Invoke(Function.FindAllBlackName, null);
            if (receive != null && receive.Length > 0)
            {
                ByteReader reader = new ByteReader(ref receive);
                // The reply is read as a flat run of string pairs, number first and then note, so
                // entries keep the device's order; a null or empty reply gives an empty list.
                while (!reader.IsEnd)
                {
                    BlackNameItem blackNameItem = new BlackNameItem();
                    blackNameItem.Number = reader.ReadString();
                    blackNameItem.Note = reader.ReadString();
                    blackNameList.Add(blackNameItem);
                }
            }
            return blackNameList;
        }

        /// <summary>
        /// 编辑黑名单
        /// </summary>
        public static bool EditBlackName(int index, BlackNameItem blackNameItem)
        {
            ByteWriter writer = new ByteWriter();
            // The field order of index, number and note has to match what the device reads for
            // EditBlackName.
            writer.Write(index);
            writer.Write(blackNameItem.Number);
            writer.Write(blackNameItem.Note);
            byte[] send = writer.Buffer;
            byte[] receive = Device.Instance.Command.Invoke(Function.EditBlackName, send);
            if (receive != null && receive.Length > 0)
            {
                ByteReader reader = new ByteReader(ref receive);
                if (!reader.IsEnd)
                {
                    int code = reader.ReadInt32();
                    // Any nonzero code counts as success, so both 1 and -1 give true and only 0
                    // gives false.
                    return code == 0 ? false : true;
                }
            }
            // Reached when the reply is null, empty or holds no code.
            return false;
        }

        /// <summary>
        /// 增加黑名单
        /// </summary>
        public static bool AddBlackName(BlackNameItem blackNameItem)
        {
            ByteWriter writer = new ByteWriter();
            // Adding sends no index, only the number and then the note.
            writer.Write(blackNameItem.Number);
            writer.Write(blackNameItem.Note);
            byte[] send = writer.Buffer;
            byte[] receive = Device.Instance.Command.Invoke(Function.AddBlackName, send);
            if (receive != null && receive.Length > 0)
            {
                ByteReader reader = new ByteReader(ref receive);
                if (!reader.IsEnd)
                {
                    int code = reader.ReadInt32();
                    return code == 0 ? false : true;
                }
            }
            return false;
        }

        /// <summary>
        /// 删除黑名单
        /// </summary>
        public static bool DeleteBlackName(int index)
        {
            ByteWriter writer = new ByteWriter();
            // The delete payload is just the index.
            writer.Write(index);
            byte[] send = writer.Buffer;
            byte[] receive = Device.Instance.Command.Invoke(Function.DeleteBlackName, send);
            if (receive != null && receive.Length > 0)
            {
                ByteReader reader = new ByteReader(ref receive);
                if (!reader.IsEnd)
                {
                    int code = reader.ReadInt32();
                    return code == 0 ? false : true;
                }
            }
            return false;
        }
    }
}
