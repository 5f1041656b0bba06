/*
 * Checks Add Files: searching sub-folders only when set, the destination prompt, clearing both
 * trees, and a file's check mark lasting past a restart.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ShuffleMan.Tests
{
	public class FilesTest : FormTest
	{
		[Fact]
		public void AddFilesSearchesSubDirectoriesOnlyWhenSet()
		{
			Seed();
			Open();
			Label found = F<Label>("lblFilesFound");

			Assert.NotNull(Node("tvSongList", "d.mp3"));
			// Open has already filled the trees from the seeded source, so sub/d.mp3 is listed and
			// its folder counted.
			Assert.Equal("Found 4 Files in 1 Directories", found.Text);

			F<CheckBox>("ckBoxSearchDir").Checked = false;
			// Changing the destination text here checks that Add Files stores it in the profile.
			F<TextBox>("txtBoxDestDir").Text = src;
			Click("btnAddFiles");

			Assert.Equal(src, Value("dest"));

			Assert.Null(Node("tvSongList", "d.mp3"));
			Assert.NotNull(Node("tvStraightList", "a.mp3"));
			Assert.Equal("Found 3 Files in 0 Directories", found.Text);
		}

		[Fact]
		public void AddFilesWithoutADestinationAsksForOne()
		{
			Seed();
			Open();

			F<TextBox>("txtBoxDestDir").Text = "";
			AnswerBox(DialogResult.OK);
			Click("btnAddFiles");

			Assert.Equal(new[] { "Please set your destination directory first" }, Said);
			Assert.NotNull(Node("tvSongList", "a.mp3"));
		}

		[Fact]
		public void ClearListsEmptiesBothTreesAndLeavesNothingToCopy()
		{
			Seed();
			Open();

			Click("btnClearList");

			Assert.Empty(F<TreeView>("tvSongList").Nodes);
			Assert.Empty(F<TreeView>("tvStraightList").Nodes);
			Assert.Equal("Found 0 Files in 0 Directories", F<Label>("lblFilesFound").Text);

			// Only the lines added by this copy are compared, skipping those logged before it.
			int logged = Status().Count;
			Click("btnCopyFiles");

			Assert.Empty(Copied());
			Assert.Equal(new[] { "Performing Always Copy", "Performing Shuffle Copy", "Attempted all files", "Copy Complete" }, Status().Skip(logged).ToArray());
		}

		[Fact]
		public void AnUncheckedFileStaysUncheckedAfterARestart()
		{
			// With save all off, closing stores no trees, so b.mp3's False must be written when
			// its box is unchecked.
			Seed("save all", "False");
			Open();

			Node("tvSongList", "b.mp3").Checked = false;
			Close();
			Open();

			Assert.Equal("False", Value("b.mp3", @"\selected files"));
			Assert.False(Node("tvSongList", "b.mp3").Checked);
			Assert.True(Node("tvSongList", "a.mp3").Checked);
			Assert.True(Node("tvStraightList", "b.mp3").Checked);
		}
	}
}
