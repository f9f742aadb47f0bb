/*
 * Holds one shared instance and a string-to-string dictionary that InitLangDic fills from a
 * language file; both constructors are private.
 */
using System.Collections.Generic;

namespace M8ImportSyncGuide
{
    public partial class LanguageManager
    {
        private static LanguageManager langManager;
       
        private Dictionary<string, string> langDic = new Dictionary<string, string>();

        private LanguageManager(string langFile)
        {
            InitLangDic(langFile);
        }

        private LanguageManager() { }
    }
}
