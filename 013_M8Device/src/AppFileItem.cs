/*
 * Describes one file offered by a download URL. The URL constructor pulls the file's id, name,
 * identifier, version, extension and timestamp out of a readfile query string, then builds a
 * sanitized file name under the temp folder. FileName and Ext fall back to values derived from
 * FilePath when they were never set, and UrlCorrect records whether the URL was recognised.
 */
using System;
using System.IO;
using System.Web;

namespace M8Device
{
    public class AppFileItem
    {
        public AppFileItem()
        {

        }
        public AppFileItem(string url)
        {
            URL = url;
            // Matching is case-insensitive; a URL without action=readfile leaves every field but
            // URL at its default and UrlCorrect false.
            if (url.ToLower().IndexOf("action=readfile") != -1)
            {
                // The whole URL is lowercased before parsing, so parsed values such as the name
                // and extension come out lowercase too.
                string strParam = url.ToLower();
                // Parsing starts just after the '&' before f_id; if '&f_id=' is absent, IndexOf
                // gives -1, the start becomes 0 and the whole lowercased URL is split.
                strParam = strParam.Substring(strParam.IndexOf("&f_id=") + 1);
                string[] strArrParam = strParam.Split(new char[1] { '&' }, StringSplitOptions.RemoveEmptyEntries);

                AppFileItem f = this;
                foreach (string str in strArrParam)
                {
                    string[] p = str.Split(new char[1] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                    // Pairs with an empty value, or with more than one '=', are skipped; unknown
                    // keys fall through the switch.
                    if (p.Length == 2)
                    {
                        switch (p[0])
                        {
                            // Convert.ToInt32 throws on a non-numeric value, here and for
                            // timestamp.
                            case "f_id": f.ID = Convert.ToInt32(p[1]); break;
                            case "f_name": f.Name = HttpUtility.UrlDecode(p[1]); break;
                            case "f_identifier": f.Identifier = HttpUtility.UrlDecode(p[1]); break;
                            case "f_version": f.Version = HttpUtility.UrlDecode(p[1]); break;
                            case "f_psys": f.Param = p[1]; break;
                            case "timestamp": f.UpdateTime = Convert.ToInt32(p[1]); break;
                            case "ext": f.Ext = p[1]; break;
                        }
                    }

                }
                // For name 'a:b' and ext 'txt' this gives 'a_b.txt', which is appended to
                // Path.GetTempPath().
                f.FileName = ToFileName(f.Name + "." + f.Ext);
                f.FilePath = Path.GetTempPath() + f.FileName;

                urlcorrect = true;
            }
        }

        /// <summary>
        /// Replaces each character listed by Path.GetInvalidFileNameChars with '_', so the length
        /// is unchanged.
        /// </summary>
        private static string ToFileName(string name)
        {
            char[] invalid = Path.GetInvalidFileNameChars();
            char[] chars = name.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                if (Array.IndexOf(invalid, chars[i]) >= 0)
                {
                    chars[i] = '_';
                }
            }
            return new string(chars);
        }
        private bool urlcorrect = false;
        public bool UrlCorrect
        {
            get { return urlcorrect; }
            set { urlcorrect = value; }
        }

        private string appname = string.Empty;
        public string AppName
        {
            get { return appname; }
            set { appname = value; }
        }

        private int iID = 0;
        public int ID
        {
            get { return iID; }
            set { iID = value; }
        }

        private string strName = string.Empty;
        public string Name
        {
            get { return strName; }
            set { strName = value; }
        }

        private string strIdentifier = string.Empty;
        public string Identifier
        {
            get { return strIdentifier; }
            set { strIdentifier = value; }
        }

        private string strFileName = string.Empty;
        public string FileName
        {
            get
            {
                // Computed once from FilePath and cached. Trailing backslashes are trimmed first,
                // so a folder path still yields its last segment. While FilePath is empty the
                // result stays empty and is recomputed on each read.
                if (strFileName.Length == 0)
                {
                    strFileName = Path.GetFileName(FilePath.TrimEnd(new char[] { '\\' }));
                }
                return strFileName;
            }
            set
            {
                strFileName = value;
            }
        }

        private string strFilePath = string.Empty;
        public string FilePath
        {
            get { return strFilePath; }
            set { strFilePath = value; }
        }

        private string strUrl = string.Empty;
        public string URL
        {
            get { return strUrl; }
            set { strUrl = value; }
        }

        private string strVersion = string.Empty;
        public string Version
        {
            get { return strVersion; }
            set { strVersion = value; }
        }

        private string strParam = string.Empty;
        public string Param
        {
            get { return strParam; }
            set { strParam = value; }
        }

        private int iUpdateTime = 0;
        public int UpdateTime
        {
            get { return iUpdateTime; }
            set { iUpdateTime = value; }
        }

        private string strExt = string.Empty;
        public string Ext
        {
            get
            {
                // Cached like FileName. Path.GetExtension keeps the dot, so 'X.JPG' yields '.jpg',
                // whereas a value parsed from the URL has no dot.
                if (strExt.Length == 0)
                {
                    strExt = Path.GetExtension(FilePath.TrimEnd(new char[] { '\\' })).ToLower();
                }
                return strExt;
            }
            set
            {
                strExt = value;
            }
        }
    }
}
