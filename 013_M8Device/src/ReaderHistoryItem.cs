/*
 * Holds one reading-history entry as plain read/write properties over private fields: file path,
 * chapter, offset, timestamp and comment, with empty or zero defaults.
 */
namespace M8Device {
	public class ReaderHistoryItem {
	    public string FileFullPath { get { return this.fileFullPath; } set { this.fileFullPath = value; } }
	    public int Chapter { get { return this.chapter; } set { this.chapter = value; } }
	    public int Offset { get { return this.offset; } set { this.offset = value; } }
	    public System.DateTime DateTime { get { return this.dateTime; } set { this.dateTime = value; } }
	    public string Comment { get { return this.comment; } set { this.comment = value; } }

		string fileFullPath = string.Empty;
		int chapter = 0;
		int offset = 0;
		/// <summary>
		/// Defaults to local time at construction.
		/// </summary>
		System.DateTime dateTime = System.DateTime.Now;
		string comment = string.Empty;
	}
}
