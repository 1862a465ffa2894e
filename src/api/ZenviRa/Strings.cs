namespace A
{
	using System.Collections;

	/// <summary>
	/// the library's string table: each string kept under its number
	/// </summary>
	internal sealed class CG
	{
		#region Fields

		/// <summary>
		/// Filled once by the static constructor and only read after that.
		/// </summary>
		private static Hashtable mStrings = new Hashtable();

		#endregion

		#region Construction

		static CG()
		{
			// file sizes
			mStrings[151] = "{0} B";
			mStrings[442] = "{0:F1} KB";
			mStrings[183] = "{0:F1} MB";
			mStrings[202] = "{0:F1} GB";

			// designer names
			mStrings[255] = "mListView";
			mStrings[278] = "FileChooser";
			mStrings[506] = "mTreeView";
			mStrings[529] = "FileTreeView";
			mStrings[562] = "ImageButton";

			// nodes and path
			mStrings[311] = "My Computer";
			mStrings[334] = "BASE_NODE";
			mStrings[353] = "Computer";
			// Separates path parts, as in "BASE_NODE|My Computer|/|...".
			mStrings[370] = "|";

			// drive text
			mStrings[373] = "Local Disk";
			mStrings[394] = " (";
			mStrings[399] = ")";

			// icon keys, never a file extension
			mStrings[402] = "folder";
			mStrings[415] = "drive_";
			mStrings[428] = "_icon";

			// columns
			mStrings[439] = " ";
			mStrings[461] = "Name";
			mStrings[470] = "Size";
			mStrings[479] = "Date Modified";

			// Control's private static paint event key, as Mono names it
			mStrings[585] = "PaintEvent";
		}

		#endregion

		#region Methods

		/// <summary>
		/// the string kept under a number, null if none is
		/// </summary>
		public static string KJ(int number)
		{
			// The Hashtable indexer gives null for a missing key, and "as" turns a non-string into
			// null.
			return mStrings[number] as string;
		}

		#endregion
	}
}
