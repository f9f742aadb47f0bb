// Stand-in for the RTF writer that M8Device uses beside NRtfTree (Net.Sgoliver.NRtfTree): only
// what M8Device calls, written from its callers. It writes plain text as a minimal RTF document
// in the given code page (936, GB2312, for the phone's notes).
using System.IO;
using System.Text;

namespace Net.Sgoliver.NRtfTree.Core
{
    public class RTFWriter
    {
        private readonly Stream stream;
        private readonly Encoding encoding;

        public RTFWriter(Stream stream, Encoding encoding)
        {
            this.stream = stream;
            this.encoding = encoding;
        }

        /// <summary>
        /// Writes the document: characters outside ASCII as \'hh bytes of the code page (\uN when
        /// the code page lacks them), line breaks as \par, tabs as \tab.
        /// </summary>
        public void Writer(string text)
        {
            StringBuilder rtf = new StringBuilder(@"{\rtf1\ansi\ansicpg" + encoding.CodePage
                + @"\deff0{\fonttbl{\f0\fnil\fcharset134 SimSun;}}\f0 ");
            foreach (char c in text ?? string.Empty)
            {
                string s = c.ToString();
                if (c == '\\' || c == '{' || c == '}')
                    rtf.Append('\\').Append(c);
                else if (c == '\n')
                    rtf.Append(@"\par ");
                else if (c == '\t')
                    rtf.Append(@"\tab ");
                else if (c >= 0x20 && c < 0x80)
                    rtf.Append(c);
                else if (c != '\r' && encoding.GetString(encoding.GetBytes(s)) == s)
                    foreach (byte b in encoding.GetBytes(s))
                        rtf.Append(@"\'").Append(b.ToString("x2"));
                else if (c != '\r')
                    rtf.Append(@"\u").Append((short)c).Append('?');
            }
            rtf.Append('}');
            byte[] data = encoding.GetBytes(rtf.ToString());
            stream.Write(data, 0, data.Length);
            stream.Flush();
        }
    }
}
