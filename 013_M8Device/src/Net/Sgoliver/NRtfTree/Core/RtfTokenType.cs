/*
 * Labels RTF tokens as keyword, control, text, group start or end, or end of input.
 */
namespace Net.Sgoliver.NRtfTree.Core
{
      public enum RtfTokenType
      {
            None = 0,
            Keyword = 1,
            Control = 2,
            Text = 3,
            Eof = 4,
            GroupStart = 5,
            GroupEnd = 6
      }
}
