using System;
using System.IO;

namespace M8Computer
{
    /// <summary>
    /// Folders of the PC side of the suite.
    /// </summary>
    public static class ComputerFolder
    {
        /// <summary>
        /// The suite's own temporary folder on the PC; it exists once read.
        /// </summary>
        public static string Temp
        {
            get
            {
                string path = Path.Combine(Path.GetTempPath(), "PriviZo");
                Directory.CreateDirectory(path);
                return path;
            }
        }
    }
}
