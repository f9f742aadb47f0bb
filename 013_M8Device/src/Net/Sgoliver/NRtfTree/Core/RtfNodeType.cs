/*
 * Lists the node kinds an RTF tree can hold, Root through None.
 */
namespace Net.Sgoliver.NRtfTree.Core
{
      public enum RtfNodeType
      {
            Root = 0,
            Keyword = 1,
            Control = 2,
            Text = 3,
            Group = 4,
            None = 5
      }
}
