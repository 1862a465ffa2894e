namespace A
{
	using System;
	using System.IO;

	/// <summary>
	/// list item that a host adds to a FileChooser
	/// </summary>
	public class YL
	{
		#region Fields

		/// <summary>
		/// Set once by the constructor; no member shown ever changes it.
		/// </summary>
		private string mText;

		#endregion

		#region Construction

		public YL(string text)
		{
			mText = text;
		}

		#endregion

		#region Properties

		/// <summary>
		/// the item's own type
		/// </summary>
		public Type KJ
		{
			get
			{
				// GetType gives the runtime type, so a subclass item reports its own type, not YL.
				return GetType();
			}
		}

		/// <summary>
		/// the item's text
		/// </summary>
		public string JJ
		{
			get
			{
				return mText;
			}
		}

		#endregion
	}

	/// <summary>
	/// shortcut item leading to a folder or to "My Computer"
	/// </summary>
	public class EL: YL
	{
		private string mTarget;

		public EL(string text, string target): base(text)
		{
			mTarget = target;
		}

		/// <summary>
		/// the shortcut's target
		/// </summary>
		public new string KJ()
		{
			return mTarget;
		}
	}

	/// <summary>
	/// drive item
	/// </summary>
	public class SL: YL
	{
		private DriveInfo mDrive;

		public SL(string text, DriveInfo drive): base(text)
		{
			mDrive = drive;
		}

		/// <summary>
		/// This method hides the base KJ property; through a YL reference KJ still gives the Type,
		/// so callers cast first, as the tests do with EL.
		/// </summary>
		public new DriveInfo KJ()
		{
			return mDrive;
		}
	}

	/// <summary>
	/// folder item
	/// </summary>
	public class ML: YL
	{
		private DirectoryInfo mDirectory;

		public ML(string text, DirectoryInfo directory): base(text)
		{
			mDirectory = directory;
		}

		public new DirectoryInfo KJ()
		{
			return mDirectory;
		}
	}

	/// <summary>
	/// file item
	/// </summary>
	public class ZL: YL
	{
		private FileInfo mFile;

		public ZL(string text, FileInfo file): base(text)
		{
			mFile = file;
		}

		public new FileInfo KJ()
		{
			return mFile;
		}
	}
}
