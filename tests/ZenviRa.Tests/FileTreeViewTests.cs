/*
 * Checks that a FileTreeView, called through its WL base, keeps a TreeView sized to its client
 * area, with no nodes after listing and moving back.
 */
namespace A.Tests
{
	using System.Windows.Forms;
	using Xunit;

	public sealed class FileTreeViewTests
	{
		[Fact]
		public void HostedTreeViewFillsTheControl()
		{
			FileTreeView tree = new FileTreeView();
			WL view = tree;
			using(Form form = Helpers.HostForm(tree))
			{
				view.KJ();
				view.JJ();

				TreeView treeView = (TreeView) tree.Controls[0];
				Assert.Equal(tree.ClientSize, treeView.Size);
				Assert.Empty(treeView.Nodes);
			}
		}
	}
}
