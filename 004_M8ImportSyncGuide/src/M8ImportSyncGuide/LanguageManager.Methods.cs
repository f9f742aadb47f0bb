using System.IO;
using System.Text;
using System.Windows.Forms;

namespace M8ImportSyncGuide
{
    public partial class LanguageManager
    {
        /// <summary>
        /// 取得语言管理器，并载入语言文件。
        /// </summary>
        public static LanguageManager GetInstance(string langFile)
        {
            // Only one manager exists. A later call reloads the dictionary from the new file
            // instead of creating another instance, so every earlier holder sees the new texts.
            if (langManager == null)
                langManager = new LanguageManager(langFile);
            else
                langManager.InitLangDic(langFile);
            return langManager;
        }

        /// <summary>
        /// 载入语言文件：每行 key=value，# 开头为注释；未给出或不存在时用程序旁的 M8ImportSyncGuide.lang。
        /// </summary>
        private void InitLangDic(string langFile)
        {
            langDic.Clear();
            // An empty or nonexistent path falls back to M8ImportSyncGuide.lang beside the
            // assembly. If that file is also missing, the dictionary stays empty and every
            // GetString returns its default.
            if (string.IsNullOrEmpty(langFile) || !File.Exists(langFile))
                langFile = Path.Combine(Path.GetDirectoryName(typeof(LanguageManager).Assembly.Location), "M8ImportSyncGuide.lang");
            if (!File.Exists(langFile))
                return;
            foreach (string line in File.ReadAllLines(langFile, Encoding.UTF8))
            {
                int eq = line.IndexOf('=');
                // eq > 0 skips lines without '=' and lines whose key would be empty. A repeated
                // key keeps the last value.
                if (eq > 0 && !line.StartsWith("#"))
                    langDic[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim().Replace("\\n", "\n");
            }
        }

        /// <summary>
        /// 取 key 对应的文本，没有时返回 defaultText。
        /// </summary>
        public string GetString(string key, string defaultText)
        {
            string text;
            return langDic.TryGetValue(key, out text) ? text : defaultText;
        }

        /// <summary>
        /// 把控件及其子控件中形如 %Text.Key% 的文本换成语言文件中 Text.Key 的文本。
        /// </summary>
        public void ApplyText(Control control)
        {
            string text = control.Text;
            // Length > 2 keeps "%" and "%%" from being taken as keys. An unknown key leaves the
            // %...% text unchanged.
            if (text != null && text.Length > 2 && text.StartsWith("%") && text.EndsWith("%"))
                control.Text = GetString(text.Trim('%'), text);
            foreach (Control child in control.Controls)
                ApplyText(child);
        }
    }
}
