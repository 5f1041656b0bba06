/*
 * Opens the form on a profile seeded with two source folders, one of them unchecked, and checks
 * each setting it shows on start.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ShuffleMan.Tests
{
	public class StartTest : FormTest
	{
		[Fact]
		public void OpensOnTheSavedProfile()
		{
			string other = Path.Combine(dir, "other");
			Directory.CreateDirectory(other);
			File.WriteAllText(Path.Combine(other, "e.mp3"), "e");
			// other's own value False unchecks it, and search dirs False keeps sub out, so each
			// tree holds Toggle All plus src with its three top files.
			Seed("source", src + ";" + other, other, "False", "max size", "50", "search dirs", "False", "last tab", "Options");

			Open();

			Assert.Equal("Options", F<TabControl>("tabControl1").SelectedTab.Text);
			CheckedListBox sources = F<CheckedListBox>("ckListSourceDir");
			Assert.Equal(2, sources.Items.Count);
			Assert.Equal(CheckState.Checked, sources.GetItemCheckState(sources.Items.IndexOf(src)));
			Assert.Equal(CheckState.Unchecked, sources.GetItemCheckState(sources.Items.IndexOf(other)));
			Assert.Equal(dest, F<TextBox>("txtBoxDestDir").Text);
			Assert.Equal(50, F<NumericUpDown>("upDnMaxSize").Value);
			Assert.False(F<CheckBox>("ckBoxSearchDir").Checked);
			foreach(string tree in new[] { "tvSongList", "tvStraightList" })
			{
				TreeView tv = F<TreeView>(tree);
				Assert.Equal(new[] { "Toggle All", src }, new[] { tv.Nodes[0].Text, tv.Nodes[1].Text });
				// Only two root nodes, because the unchecked folder gets none.
				Assert.Equal(2, tv.Nodes.Count);
				Assert.Equal(3, tv.Nodes[1].Nodes.Count);
				Assert.NotNull(Node(tree, "c.mp3"));
			}
		}
	}
}
