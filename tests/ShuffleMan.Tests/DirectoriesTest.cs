/*
 * Covers the source folder list: adding through the folder dialog, removing, clearing behind a
 * Yes/No prompt, and leaving a folder out of the search by unchecking it.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ShuffleMan.Tests
{
	public class DirectoriesTest : FormTest
	{
		[Fact]
		public void AddRemoveAndClearFolders()
		{
			string other = Path.Combine(dir, "other");
			Directory.CreateDirectory(other);
			// src's own value False marks it unchecked, and last dir names other, which the folder
			// dialog is expected to return on OK.
			Seed(src, "False", "last dir", other);
			Open();
			CheckedListBox folders = F<CheckedListBox>("ckListSourceDir");

			// Clicks OK in whatever visible dialog has an OK button, and returns false until one
			// appears so the timer keeps trying.
			Answer(dialog =>
			{
				Button ok = dialog.Controls.OfType<Button>().FirstOrDefault(button => "OK" == button.Text);
				ok?.PerformClick();
				return null != ok;
			});
			Click("btnAddDir");

			Assert.Equal(new[] { CheckState.Checked, CheckState.Unchecked }, new[] { other, src }.Select(folder => folders.GetItemCheckState(folders.Items.IndexOf(folder))).ToArray());
			Assert.Equal("False", Value(src));

			folders.SelectedItem = other;
			Click("btnRemoveDir");

			Assert.Equal(src, Value("source"));

			AnswerBox(DialogResult.No);
			Click("btnClearSource");
			Assert.Single(folders.Items);

			AnswerBox(DialogResult.Yes);
			Click("btnClearSource");
			Assert.Empty(folders.Items);
			Close();
			Open();
			Assert.Empty(F<CheckedListBox>("ckListSourceDir").Items);
		}

		[Fact]
		public void AnUncheckedFolderIsLeftOutOfTheTrees()
		{
			Seed();
			Open();

			F<CheckedListBox>("ckListSourceDir").SetItemChecked(0, false);
			Click("btnAddFiles");

			Assert.Equal("False", Value(src));
			Assert.Single(F<TreeView>("tvSongList").Nodes);
			Assert.Single(F<TreeView>("tvStraightList").Nodes);
		}
	}
}
