using System.Text;

namespace M8Common
{
    /// <summary>
    /// 汉字拼音首字母：GB2312 一级汉字按拼音排列，由其区位码所在的区间得出声母。
    /// 字母和数字取其本身（字母转大写），其他字符原样保留。
    /// </summary>
    public static class PinYin
    {
        private static readonly Encoding Gb2312 = Encoding.GetEncoding(936);

        // 每个字母在 GB2312 一级汉字中的起始码（高字节 * 256 + 低字节），最后一项为一级汉字的末尾之后。
        private static readonly int[] Starts = { 0xB0A1, 0xB0C5, 0xB2C1, 0xB4EE, 0xB6EA, 0xB7A2, 0xB8C1, 0xB9FE, 0xBBF7,
            0xBFA6, 0xC0AC, 0xC2E8, 0xC4C3, 0xC5B6, 0xC5BE, 0xC6DA, 0xC8BB, 0xC8F6, 0xCBFA, 0xCDDA, 0xCEF4, 0xD1B9, 0xD4D1, 0xD7FA };
        private const string Letters = "ABCDEFGHJKLMNOPQRSTWXYZ";

        /// <summary>
        /// 取一个字符的拼音首字母。
        /// </summary>
        public static char GetFirstLetter(char c)
        {
            // ASCII is returned as is, except that a-z become upper case.
            if (c < 0x80)
                return char.ToUpperInvariant(c);
            byte[] bytes = Gb2312.GetBytes(new[] { c });
            // A character that code page 936 cannot encode becomes a single '?' byte, so it is
            // returned unchanged.
            if (bytes.Length == 2)
            {
                int code = bytes[0] * 256 + bytes[1];
                // Letters has 23 entries and Starts has 24, so Starts[i + 1] always exists. A code
                // that falls in no range is returned unchanged.
                for (int i = 0; i < Letters.Length; i++)
                    if (code >= Starts[i] && code < Starts[i + 1])
                        return Letters[i];
            }
            return c;
        }

        /// <summary>
        /// 取一段文字每个字符的拼音首字母，例如“张三”为“ZS”。
        /// </summary>
        public static string GetFirstLetters(string text)
        {
            StringBuilder sb = new StringBuilder();
            // Null gives an empty string.
            foreach (char c in text ?? string.Empty)
                sb.Append(GetFirstLetter(c));
            return sb.ToString();
        }
    }
}
