using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace M8Computer
{
    /// <summary>
    /// Where a phone number is registered: a PC-side lookup over the data file CallerLocation.txt that ships
    /// beside M8Common (one row a number prefix: prefix|region|carrier|area code|postal code).
    /// The longest prefix that matches the number wins.
    /// </summary>
    public class CallerLocation : IDisposable
    {
        private static CallerLocation instance;

        private Dictionary<string, string[]> mRows;

        private int mLongestPrefix;

        /// <summary>
        /// The shared lookup; a disposed one is replaced by a new one.
        /// </summary>
        public static CallerLocation Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new CallerLocation();
                }
                return instance;
            }
        }

        private CallerLocation()
        {
            string file = Path.Combine(Path.GetDirectoryName(typeof(CallerLocation).Assembly.Location), "CallerLocation.txt");
            mRows = new Dictionary<string, string[]>();
            foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
            {
                if (line.Length == 0 || line[0] == '#')
                {
                    continue;
                }
                string[] fields = line.Split('|');
                mRows[fields[0]] = fields;
                mLongestPrefix = Math.Max(mLongestPrefix, fields[0].Length);
            }
        }

        /// <summary>
        /// Looks a number up; false when no prefix of it is known.
        /// </summary>
        public bool Search(string number, out string location, out string carrier, out string areaCode, out string zipCode)
        {
            location = carrier = areaCode = zipCode = string.Empty;
            number = (number ?? string.Empty).Trim();
            for (int length = Math.Min(number.Length, mLongestPrefix); length > 0; length--)
            {
                string[] row;
                if (mRows.TryGetValue(number.Substring(0, length), out row))
                {
                    location = row[1];
                    carrier = row[2];
                    areaCode = row[3];
                    zipCode = row[4];
                    return true;
                }
            }
            return false;
        }

        public void Dispose()
        {
            mRows = null;
            if (instance == this)
            {
                instance = null;
            }
        }
    }
}
