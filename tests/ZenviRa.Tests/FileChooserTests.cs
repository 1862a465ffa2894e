/*
 * Drives a FileChooser through its inner ListView, on a shown form, against a temporary folder
 * tree. Each chooser event is recorded in the order it is raised. Paths passed to GoToPath are
 * "|"-separated steps from BASE_NODE down through My Computer and the "/" drive. Open fakes a
 * double-click by selecting one item and invoking the ListView's protected OnDoubleClick by
 * reflection.
 */
namespace A.Tests
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Windows.Forms;
	using Xunit;

	public sealed class FileChooserTests: IDisposable
	{
		private string mRoot;
		private string mDir;
		private FileChooser mChooser = new FileChooser();
		private Form mForm;
		/// <summary>
		/// Holds a string per event, but ItemSelected adds the YL item itself so tests can check
		/// identity.
		/// </summary>
		private List<object> mEvents = new List<object>();

		public FileChooserTests()
		{
			// mRoot/d holds a sub-folder and files of each size unit
			mRoot = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			mDir = Path.Combine(mRoot, "d");
			Directory.CreateDirectory(Path.Combine(mDir, "sub"));
			MakeFile("a.txt", 10);
			MakeFile("b.txt", 2048);
			// The files come out at 10 B, 2048 B, 3 << 20 and 5 << 30 bytes, one for each size
			// unit the chooser formats.
			MakeFile("c.bin", 3L << 20);
			MakeFile("e.iso", 5L << 30);

			mChooser.BaseNodeShown += delegate() { mEvents.Add("shown"); };
			mChooser.DirectoryPathChanged += delegate(string path) { mEvents.Add("path " + path); };
			mChooser.DirectoryChangeFailed += delegate(string dir) { mEvents.Add("failed " + dir); };
			mChooser.FileSelected += delegate(string file) { mEvents.Add("file " + file); };
			mChooser.ItemSelected += delegate(YL item) { mEvents.Add(item); };
			mForm = Helpers.HostForm(mChooser);
		}

		public void Dispose()
		{
			mForm.Dispose();
			// The recursive delete removes the whole temporary tree, including folders a test may
			// have left.
			Directory.Delete(mRoot, true);
		}

		private void MakeFile(string name, long size)
		{
			using(FileStream fs = new FileStream(Path.Combine(mDir, name), FileMode.Create))
			{
				fs.SetLength(size);
			}
		}

		private ListView List
		{
			get
			{
				// The chooser's first child control is taken to be its ListView.
				return (ListView) mChooser.Controls[0];
			}
		}

		private string[] Texts()
		{
			string[] texts = new string[List.Items.Count];
			for(int i = 0; i < texts.Length; i++)
			{
				texts[i] = List.Items[i].Text;
			}
			return texts;
		}

		private ListViewItem Item(string text)
		{
			foreach(ListViewItem item in List.Items)
			{
				if(item.Text == text)
				{
					return item;
				}
			}
			return null;
		}

		private string DirPath
		{
			get
			{
				// Each "|" step is one level the chooser pushes, so going back from here lists
				// mRoot.
				return "BASE_NODE|My Computer|/|" + mRoot + "|" + mDir;
			}
		}

		/// <summary>
		/// double-click: select the item, then the ListView's own DoubleClick
		/// </summary>
		private void Open(string text)
		{
			// Clearing first leaves only the named item selected for the double-click to act on.
			List.SelectedItems.Clear();
			Item(text).Selected = true;
			Helpers.Raise(List, "OnDoubleClick", EventArgs.Empty);
		}

		[Fact]
		public void BaseNodeListsComputer()
		{
			mChooser.GoToPath("");

			Assert.Equal(new string[] { "Computer" }, Texts());
			Assert.Equal("My Computer", ((EL) List.Items[0].Tag).KJ());
			Assert.Equal(new object[] { "shown" }, mEvents.ToArray());
		}

		[Fact]
		public void MyComputerListsReadyDrives()
		{
			// With no path set yet, KJ lists the base node, whose single item is "Computer".
			mChooser.KJ();
			Open("Computer");

			Assert.Contains(Texts(), delegate(string text) { return text.EndsWith(" (/)"); });
			Assert.True(List.Items[0].Tag is SL);
			Assert.True(List.Items[0].ImageIndex >= 0);
			Assert.Contains("path BASE_NODE|My Computer", mEvents);
		}

		[Fact]
		public void BrowseListsFoldersThenFilesWithSizes()
		{
			mChooser.GoToPath("BASE_NODE|My Computer|/|" + mRoot);
			Open("d");

			string[] texts = Texts();
			Assert.Equal("sub", texts[0]);
			// Folders must come first, but the order of the files is not checked, so only entries
			// after the first are sorted.
			Array.Sort(texts, 1, texts.Length - 1);
			Assert.Equal(new string[] { "sub", "a.txt", "b.txt", "c.bin", "e.iso" }, texts);
			foreach(ListViewItem item in List.Items)
			{
				Assert.NotEqual("", item.SubItems[2].Text);
			}
			Assert.Equal("", Item("sub").SubItems[1].Text);
			Assert.Equal("10 B", Item("a.txt").SubItems[1].Text);
			// 2048 / 1024 = 2 KB, printed with one decimal as "2.0 KB"; likewise 3 << 20 bytes
			// prints as "3.0 MB".
			Assert.Equal("2.0 KB", Item("b.txt").SubItems[1].Text);
			Assert.Equal("3.0 MB", Item("c.bin").SubItems[1].Text);
			Assert.Equal("5.0 GB", Item("e.iso").SubItems[1].Text);
			// Files with the same extension share one image index, and a different extension gets
			// a different one.
			Assert.Equal(Item("a.txt").ImageIndex, Item("b.txt").ImageIndex);
			Assert.NotEqual(Item("a.txt").ImageIndex, Item("c.bin").ImageIndex);
			Assert.Equal(new object[] { "path BASE_NODE|My Computer|/|" + mRoot + "|" + mDir }, mEvents.ToArray());
		}

		[Fact]
		public void BackListsParentAndStaysAtBaseNode()
		{
			mChooser.KJ();
			Open("Computer");
			mEvents.Clear();

			mChooser.JJ();
			Assert.Equal(new string[] { "Computer" }, Texts());
			mChooser.JJ();
			Assert.Equal(new string[] { "Computer" }, Texts());
			// The first back raises both "shown" and a path event. The second, already at the base
			// node, raises only the path event again.
			Assert.Equal(new object[] { "shown", "path BASE_NODE", "path BASE_NODE" }, mEvents.ToArray());
		}

		[Fact]
		public void GoToPathRestoresTheStack()
		{
			mChooser.GoToPath(DirPath);
			Assert.Contains("a.txt", Texts());

			mChooser.JJ();
			Assert.Equal(new string[] { "d" }, Texts());
			// Going back from the full path lists mRoot, whose only entry is "d", so GoToPath
			// stacked every step.
			Assert.Equal(new object[] { "path BASE_NODE|My Computer|/|" + mRoot }, mEvents.ToArray());
		}

		[Fact]
		public void OpeningAFileRaisesFileSelected()
		{
			mChooser.GoToPath(DirPath);
			Open("a.txt");

			Assert.Equal("file " + Path.Combine(mDir, "a.txt"), mEvents[0]);
		}

		[Fact]
		public void FolderThatIsGoneRaisesDirectoryChangeFailed()
		{
			mChooser.GoToPath(DirPath);
			Directory.Delete(Path.Combine(mDir, "sub"));
			// The folder was listed before it was deleted, so opening it now empties the list and
			// raises the failure with its full path.
			Open("sub");

			Assert.Empty(List.Items);
			Assert.Equal("failed " + Path.Combine(mDir, "sub"), mEvents[0]);
		}

		[Fact]
		public void HostItemsOpenOrRaiseItemSelected()
		{
			YL host = new YL("Host");
			mChooser.GoToPath("");
			mChooser.AddItem(host);
			mChooser.AddItem(new EL("Docs", mDir));

			Open("Host");
			// Index 1, because GoToPath("") has already added "shown" at index 0.
			Assert.Same(host, mEvents[1]);

			Open("Docs");
			Assert.Contains("a.txt", Texts());
		}

		[Fact]
		public void DraggingAFileCarriesItsFullName()
		{
			string dropped = null;
			Helpers.DropTarget(mForm).DragEnter += delegate(object sender, DragEventArgs e) { dropped = (string) e.Data.GetData(DataFormats.Text); };
			mChooser.GoToPath(DirPath);
			Item("a.txt").Selected = true;

			Helpers.Raise(List, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
			// DragOver is started before the move that begins the drag, because the drag loop
			// blocks until the scripted pointer and Escape end it.
			Helpers.DragOver(mForm);
			Helpers.Raise(List, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 9, 5, 0));

			Assert.Equal(Path.Combine(mDir, "a.txt"), dropped);
		}
	}
}
