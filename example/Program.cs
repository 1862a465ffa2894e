/*
 * Builds a window holding a FileChooser, a FileTreeView docked left and a top ImageButton that
 * moves the chooser back. Each chooser event is logged to the console. The window opens at the
 * path given as the first argument, or at the base node when none is given.
 */
namespace Example
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using A;

	/// <summary>
	/// host program of the library: a FileChooser, its Back button and a FileTreeView
	/// </summary>
	public static class Program
	{
		[STAThread]
		public static void Main(string[] args)
		{
			Form form = new Form();
			form.Text = "ZenviRa";
			form.Size = new Size(640, 420);

			FileChooser chooser = new FileChooser();
			chooser.Dock = DockStyle.Fill;
			chooser.FileSelected += delegate(string filename) { Console.WriteLine("FileSelected: " + filename); };
			chooser.DirectoryPathChanged += delegate(string path) { Console.WriteLine("DirectoryPathChanged: " + path); };
			chooser.BaseNodeShown += delegate() { Console.WriteLine("BaseNodeShown"); };
			chooser.DirectoryChangeFailed += delegate(string dirName) { Console.WriteLine("DirectoryChangeFailed: " + dirName); };
			chooser.ItemSelected += delegate(YL item) { Console.WriteLine("ItemSelected: " + item.JJ); };

			ImageButton back = new ImageButton();
			back.Dock = DockStyle.Top;
			back.Height = 34;
			back.SizeMode = PictureBoxSizeMode.CenterImage;
			back.UpImage = SystemIcons.Question.ToBitmap();
			back.OverImage = SystemIcons.Information.ToBitmap();
			// JJ on the chooser lists the parent of the current folder, so this button acts as
			// Back.
			back.Click += delegate(object sender, EventArgs e) { chooser.JJ(); };

			FileTreeView tree = new FileTreeView();
			tree.Dock = DockStyle.Left;

			// Docked controls are laid out from the last added to the first, so the Fill chooser,
			// added first, gets only what the Top button and Left tree leave.
			form.Controls.Add(chooser);
			form.Controls.Add(tree);
			form.Controls.Add(back);

			chooser.GoToPath(args.Length > 0 ? args[0] : string.Empty);
			Application.Run(form);
		}
	}
}
