/*
 * Exercises the copy button on the four seeded files: plain copying, a missing source, a second
 * run, mirrored folders, unchecked files, cancelling and a missing destination. Each case is
 * checked through the destination contents and the Status lines.
 */
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using mp3_shuffleman;
using Xunit;

namespace ShuffleMan.Tests
{
	public class CopyTest : FormTest
	{
		/// <summary>
		/// Without make dirs every file lands at the top of dest, so sub/d.mp3 appears here as
		/// d.mp3.
		/// </summary>
		private static readonly string[] All = { "a.mp3", "b.mp3", "c.mp3", "d.mp3" };

		[Fact]
		public void DefaultsCopyEachFileOnceAndEnd()
		{
			Seed();
			Open();

			Click("btnCopyFiles");

			Assert.Contains("Attempted all files", Status());
			Assert.Equal("Copy Complete", Status().Last());
			Assert.Equal(All, Copied());
			Assert.Equal(4, Status().Count(line => line.StartsWith("Copied: ")));
			Assert.Equal("4 Files Copied", F<Label>("lblFilesCopied").Text);
			Assert.True(F<Button>("btnCopyFiles").Enabled);
		}

		[Fact]
		public void ASourceFileGoneSinceAddFilesLeavesTheFilesCopiedBeforeIt()
		{
			Seed();
			Open();

			// Deleted after Open, so b.mp3 is still listed and its copy meets a missing source.
			File.Delete(Path.Combine(src, "b.mp3"));
			Click("btnCopyFiles");

			Assert.Equal(new[] { "a.mp3", "c.mp3", "d.mp3" }, Copied());
		}

		[Fact]
		public void CopyingTouchesTheWindowFromItsOwnThreadOnly()
		{
			Seed();
			Open();
			Label count = F<Label>("lblFilesCopied");
			System.Threading.Thread window = System.Threading.Thread.CurrentThread;
			bool fromAnotherThread = false;
			// Flags any change to the count label made from a thread other than the test's own,
			// which is the window's thread.
			count.TextChanged += (s, e) => fromAnotherThread |= window != System.Threading.Thread.CurrentThread;

			Click("btnCopyFiles");

			Assert.False(fromAnotherThread);
			Assert.Equal("4 Files Copied", count.Text);
		}

		[Fact]
		public void ASecondShuffleRunEndsLikeTheFirst()
		{
			Seed();
			Key(@"\selected files").SetValue("always copy", "False");
			Open();

			Click("btnCopyFiles");
			// Removing a copied file between runs gives the second run something to copy, and both
			// runs must reach Attempted all files.
			File.Delete(Path.Combine(dest, "a.mp3"));
			Click("btnCopyFiles");

			Assert.Equal(2, Status().Count(line => line == "Attempted all files"));
			Assert.Equal(All, Copied());
		}

		[Fact]
		public void MakeDirectoriesMirrorsSubFoldersAfterEmptyingTheDestination()
		{
			File.WriteAllText(Path.Combine(dest, "old.mp3"), "old");
			// old.mp3 exists before the run and must be gone after it, because empty dest clears
			// the destination first.
			Seed("make dirs", "True", "empty dest", "True");
			Open();

			Click("btnCopyFiles");

			Assert.Equal(new[] { "a.mp3", "b.mp3", "c.mp3", Path.Combine("sub", "d.mp3") }, Copied());
		}

		[Fact]
		public void ToggleAllInTheAlwaysCopyListLeavesTheShuffleList()
		{
			Seed();
			Open();
			F<CheckBox>("ckBoxShuffle").Checked = false;

			// Checking then unchecking Toggle All clears every file in the always-copy tree. With
			// the shuffle copy off nothing is copied, and the shuffle list must stay selected.
			TreeNode toggle = F<TreeView>("tvStraightList").Nodes[0];
			toggle.Checked = true;
			toggle.Checked = false;
			Click("btnCopyFiles");

			Assert.Empty(Copied());
			Assert.All(F<ArrayList>("shuffleSongs").Cast<songInfo>(), song => Assert.True(song.selected));
		}

		[Fact]
		public void AFileUncheckedInEitherTreeIsNotCopied()
		{
			Seed();
			Open();

			Node("tvSongList", "c.mp3").Checked = false;
			Node("tvStraightList", "c.mp3").Checked = false;
			Click("btnCopyFiles");

			Assert.Equal(new[] { "a.mp3", "b.mp3", "d.mp3" }, Copied());
		}

		[Theory]
		[InlineData("False")]
		[InlineData("True")]
		public void CancelStopsALongCopyAndKeepsTheDestination(string makeDirs)
		{
			// A 1 GiB file, 1 << 30 bytes, keeps the copy busy long enough for the timer to cancel
			// inside it.
			using(FileStream big = File.Create(Path.Combine(src, "big.mp3")))
				big.SetLength(1L << 30);
			Seed("max size", "2", "size unit", "2", "make dirs", makeDirs);
			Open();
			AnswerBox(DialogResult.OK);
			Timer cancel = new Timer { Interval = 100 };
			// Presses Cancel only once the last status line shows big.mp3 being copied.
			cancel.Tick += (s, e) => { if(Status().Last() == "Copying: big.mp3") F<Button>("btnCancel").PerformClick(); };
			cancel.Start();

			Click("btnCopyFiles");
			cancel.Dispose();

			Assert.Contains("Cancelled: big.mp3", Status());
			Assert.False(File.Exists(Path.Combine(dest, "big.mp3")));
			Assert.True(Directory.Exists(dest));
			Assert.Empty(Said);
			Assert.True(F<Button>("btnCopyFiles").Enabled);
			Assert.False(F<Button>("btnCancel").Enabled);
		}

		[Fact]
		public void AMissingDestinationGivesBackEveryButton()
		{
			Seed("empty dest", "True");
			// With empty dest on, a deleted destination stops the copy early, and every button
			// must still come back enabled.
			Directory.Delete(dest);
			Open();

			Click("btnCopyFiles");

			Assert.Contains("Destination directory not found", Status());
			Assert.All(new[] { "btnAddFiles", "btnClearList", "btnSaveAll", "btnLoadAll", "btnAddList", "btnDeleteList" }, button => Assert.True(F<Button>(button).Enabled));
			Assert.True(F<ComboBox>("comboCurrentList").Enabled);
		}
	}
}
