namespace A
{
	using System.Collections;
	using System.Drawing;
	using System.IO;

	/// <summary>
	/// icons of folders, drives and files
	/// </summary>
	internal sealed class GL
	{
		/// <summary>
		/// icon size: JJ 16x16, KJ 32x32
		/// </summary>
		public enum LL
		{
			JJ,
			KJ
		}

		/// <summary>
		/// folder icon kind
		/// </summary>
		public enum HL
		{
			JJ
		}

		/// <summary>
		/// a folder's icon at the size asked
		/// </summary>
		public static Icon KJ(LL size, HL kind)
		{
			// The same application icon for every kind, scaled to the size asked.
			return new Icon(SystemIcons.Application, GetSize(size));
		}

		/// <summary>
		/// the icon of a file, or of a drive, at the size asked
		/// </summary>
		public static Icon KJ(string path, LL size)
		{
			// Only existing files get their associated icon; drive roots and missing paths get the
			// Windows logo icon.
			if(File.Exists(path))
			{
				return new Icon(Icon.ExtractAssociatedIcon(path), GetSize(size));
			}
			return new Icon(SystemIcons.WinLogo, GetSize(size));
		}

		private static Size GetSize(LL size)
		{
			if(size == LL.KJ)
			{
				return new Size(32, 32);
			}
			return new Size(16, 16);
		}
	}

	/// <summary>
	/// FileChooser's imagery: icon index of each extension, and the listing of folders
	/// </summary>
	internal sealed class DL
	{
		#region Fields

		/// <summary>
		/// Keys are extension strings compared case-sensitively, so ".TXT" and ".txt" get separate
		/// slots.
		/// </summary>
		private Hashtable mIconIndexes = new Hashtable();

		#endregion

		#region Icon Indexes

		/// <summary>
		/// forget every kept icon index
		/// </summary>
		public void JJ()
		{
			mIconIndexes.Clear();
		}

		/// <summary>
		/// is an icon index kept for ext
		/// </summary>
		public bool JJ(string ext)
		{
			return mIconIndexes.ContainsKey(ext);
		}

		/// <summary>
		/// the icon index kept for ext
		/// </summary>
		public int gs(string ext)
		{
			// The key must be present (check JJ(ext) first); unboxing a missing entry throws.
			return (int) mIconIndexes[ext];
		}

		/// <summary>
		/// keep an icon index for ext
		/// </summary>
		public void KJ(string ext, int index)
		{
			mIconIndexes[ext] = index;
		}

		#endregion

		#region Listing

		/// <summary>
		/// sub-folders of dir, null if it can't be read
		/// </summary>
		public DirectoryInfo[] gq(string dir)
		{
			// Any failure, access denied included, gives null instead of an exception.
			try
			{
				return new DirectoryInfo(dir).GetDirectories();
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// files of dir, null if it can't be read
		/// </summary>
		public FileInfo[] KJ(string dir)
		{
			try
			{
				return new DirectoryInfo(dir).GetFiles();
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// the icon of a file at the size asked
		/// </summary>
		public Icon KJ(string fileName, GL.LL size)
		{
			return GL.KJ(fileName, size);
		}

		#endregion
	}
}
