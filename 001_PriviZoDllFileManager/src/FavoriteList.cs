using System.Collections.Generic;
using System.IO;
using System.Text;

namespace PriviZo.Dll.FileManager
{
    /// <summary>
    /// The favourites file (FileFavorite.dll): one favourite a line as "name&lt;TAB&gt;path", a
    /// separator as a line "-"; UTF-8. A separator is the pair (Separator, "").
    /// </summary>
    internal static class FavoriteList
    {
        public const string Separator = "-";

        public static List<KeyValuePair<string, string>> Read(string path)
        {
            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
            // A missing file reads as an empty list, not an error.
            if (!File.Exists(path))
                return list;
            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                // Lines with no tab or more than one are silently dropped, including blank lines,
                // so a name or path containing a tab does not survive a round trip.
                string[] parts = line.Split('\t');
                if (line == Separator)
                    list.Add(new KeyValuePair<string, string>(Separator, string.Empty));
                else if (parts.Length == 2)
                    list.Add(new KeyValuePair<string, string>(parts[0], parts[1]));
            }
            return list;
        }

        public static void Write(string path, List<KeyValuePair<string, string>> list)
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in list)
                lines.Add(pair.Key == Separator ? Separator : pair.Key + "\t" + pair.Value);
            File.WriteAllLines(path, lines.ToArray(), Encoding.UTF8);
        }
    }
}
