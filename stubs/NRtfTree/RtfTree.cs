// Stand-in for the NRtfTree library (Net.Sgoliver.NRtfTree, LGPL), which no package registry here
// serves: only what M8Device calls, written from its callers. RtfTree reads the plain text of an
// RTF document (as the contact and calendar notes of the phone are stored).
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Net.Sgoliver.NRtfTree.Core
{
    public class RtfTree
    {
        private string text = string.Empty;

        public RtfTree()
        {
        }

        /// <summary>
        /// The document's text: \par and \line give "\r\n", \tab a tab, \'hh bytes are decoded in
        /// the \ansicpg code page (1252 when none), \uN gives the character N; the font, colour
        /// and style tables, \info, \pict and \* groups give nothing.
        /// </summary>
        public string Text
        {
            get { return text; }
        }

        public int LoadRtfText(string rtf)
        {
            StringBuilder sb = new StringBuilder();
            List<byte> bytes = new List<byte>();
            Stack<bool> groups = new Stack<bool>();
            bool skip = false;
            int codePage = 1252, uc = 1, pendingSkip = 0;
            for (int i = 0; i < rtf.Length; i++)
            {
                char c = rtf[i];
                if (!(c == '\\' && i + 1 < rtf.Length && rtf[i + 1] == '\'') && bytes.Count > 0)
                {
                    sb.Append(Encoding.GetEncoding(codePage).GetString(bytes.ToArray()));
                    bytes.Clear();
                }
                if (c == '{')
                    groups.Push(skip);
                else if (c == '}')
                    skip = groups.Count > 0 ? groups.Pop() : false;
                else if (c == '\r' || c == '\n')
                    continue;
                else if (c != '\\')
                {
                    if (pendingSkip > 0)
                        pendingSkip--;
                    else if (!skip)
                        sb.Append(c);
                }
                else if (i + 1 < rtf.Length && !char.IsLetter(rtf[i + 1]))
                {
                    char symbol = rtf[++i];
                    if (symbol == '\'' && i + 2 < rtf.Length)
                    {
                        byte b = System.Convert.ToByte(rtf.Substring(i + 1, 2), 16);
                        i += 2;
                        if (pendingSkip > 0)
                            pendingSkip--;
                        else if (!skip)
                            bytes.Add(b);
                    }
                    else if (symbol == '*')
                        skip = true;
                    else if (!skip)
                        sb.Append(symbol == '~' ? '\u00a0' : symbol);
                }
                else
                {
                    int start = ++i;
                    while (i < rtf.Length && char.IsLetter(rtf[i]))
                        i++;
                    string word = rtf.Substring(start, i - start);
                    int numberStart = i;
                    if (i < rtf.Length && rtf[i] == '-')
                        i++;
                    while (i < rtf.Length && char.IsDigit(rtf[i]))
                        i++;
                    int number;
                    int.TryParse(rtf.Substring(numberStart, i - numberStart), out number);
                    if (i >= rtf.Length || rtf[i] != ' ')
                        i--;
                    switch (word)
                    {
                        case "par":
                        case "line":
                            if (!skip)
                                sb.Append("\r\n");
                            break;
                        case "tab":
                            if (!skip)
                                sb.Append('\t');
                            break;
                        case "ansicpg":
                            codePage = number;
                            break;
                        case "uc":
                            uc = number;
                            break;
                        case "u":
                            if (!skip)
                                sb.Append((char)(number < 0 ? number + 65536 : number));
                            pendingSkip = uc;
                            break;
                        case "fonttbl":
                        case "colortbl":
                        case "stylesheet":
                        case "info":
                        case "pict":
                            skip = true;
                            break;
                    }
                }
            }
            if (bytes.Count > 0)
                sb.Append(Encoding.GetEncoding(codePage).GetString(bytes.ToArray()));
            text = sb.ToString();
            // This stub always returns 0, even for unbalanced braces. The NRtfTree library returns
            // -1 for a document whose groups do not close.
            return 0;
        }
    }
}
