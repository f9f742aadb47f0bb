/*
 * Holds a theme entry's name and three path strings as a plain data object, with no validation or
 * other logic.
 */
namespace M8Device
{
    public class ThemeItem
    {
        #region variables
        /// <summary>
        /// Each backing field starts as an empty string, so an unassigned property reads as empty
        /// rather than null, while the setters store any value given, null included.
        /// </summary>
        string name = string.Empty;
        public string Name {
            get { return name; }
            set { name = value; }
        }
        string themePath = string.Empty;
        public string ThemePath {
            get { return themePath; }
            set { themePath = value; }
        }
        string prevPath = string.Empty;
        public string PrevPath {
            get { return prevPath; }
            set { prevPath = value; }
        }
        string prevLPath = string.Empty;
        public string PrevLPath {
            get { return prevLPath; }
            set { prevLPath = value; }
        }
        #endregion
    }
}
