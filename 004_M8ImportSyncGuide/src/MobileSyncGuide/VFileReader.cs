/*
 * File helpers for vCard data: a private routine that doubles every newline byte, and a reader
 * that loads a whole file as UTF-8 text.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace MobileSyncGuide
{
    public class VFileReader
    {
        #region vCard Methods
        /// <summary>
        /// Works in two passes. The first counts one slot per byte plus one more per '\n'. The
        /// second copies the bytes, writing an extra '\n' before each one, so {'a','\n','b'} gives
        /// length 4 and {'a','\n','\n','b'}. Null or empty input leaves result null.
        /// </summary>
        private static void Encode(byte[] vcfContents, out byte[] result)
        {
            result = null;
            int length = 0;
            if ((vcfContents != null) && vcfContents.Length > 0)
            {
                for (int i = 0; i < vcfContents.Length; i++)
                {
                    if (vcfContents[i] == '\n')
                    {
                        length++;
                    }
                    length++;
                }
                result = new byte[length];

                int index = 0;
                for (int i = 0; i < vcfContents.Length; i++)
                {
                    if (vcfContents[i] == '\n')
                    {
                        result[index] = (byte)'\n';
                        index++;
                    }
                    result[index] = vcfContents[i];
                    index++;
                }
            }
        }

        public static string ReadFileAsUTF8(string fileName)
        {
            string result = string.Empty;

            // Returns an empty string for a null or empty name, and also on any read failure after
            // showing its message in a message box.
            if (fileName != null && !"".Equals(fileName))
            {
                try
                {
                    result = File.ReadAllText(fileName, Encoding.UTF8);
                }
                catch (Exception es)
                {
                    MessageBox.Show(es.Message);
                }
            }
            return result;
        }
        #endregion
    }
}
