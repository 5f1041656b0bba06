/*
 * Checks what the window keeps across a restart: the option boxes, the three combos, the two
 * numbers, the tree marks, the window bounds and the splitter. Trees and extensions are stored on
 * close only when save all is on.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ShuffleMan.Tests
{
	public class OptionsTest : FormTest
	{
		private static readonly string[] Boxes = { "ckBoxEmpty", "ckBoxMakeDir", "ckBoxSearchDir", "ckBoxClearListB4Add", "ckBoxSaveOnExit", "ckBoxAlways", "ckBoxShuffle" };
		private static readonly string[] Trees = { "tvSongList", "tvStraightList" };
		private static readonly string[] Combos = { "comboSizeUnit", "comboSpace", "comboSizeUsageUnit" };

		[Fact]
		public void OptionsChangedInTheWindowComeBackAfterARestart()
		{
			Seed();
			Open();
			bool[] before = Boxes.Select(box => F<CheckBox>(box).Checked).ToArray();

			F<TabControl>("tabControl1").SelectedTab = F<TabPage>("tabOptions");
			// The first six boxes are flipped by setting Checked. ckBoxShuffle is toggled through
			// OnClick instead, as a user's click would.
			foreach(string box in Boxes.Take(6))
				F<CheckBox>(box).Checked = !F<CheckBox>(box).Checked;
			Raise(F<CheckBox>("ckBoxShuffle"), "OnClick");
			foreach(string combo in Combos)
			{
				F<ComboBox>(combo).SelectedIndex = 2;
				// Setting SelectedIndex in code raises no SelectionChangeCommitted, so it is
				// raised here as a user's pick would.
				Raise(F<ComboBox>(combo), "OnSelectionChangeCommitted");
			}
			F<NumericUpDown>("upDnMaxSize").Value = 100;
			F<NumericUpDown>("upDnFreeSpace").Value = 300;
			Close();
			Open();

			Assert.Equal(before.Select(state => !state), Boxes.Select(box => F<CheckBox>(box).Checked));
			Assert.All(Combos, combo => Assert.Equal(2, F<ComboBox>(combo).SelectedIndex));
			Assert.Equal(100, F<NumericUpDown>("upDnMaxSize").Value);
			Assert.Equal(300, F<NumericUpDown>("upDnFreeSpace").Value);
		}

		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void ClosingStoresTreesAndExtensionsOnlyWithSaveAllOnExit(bool save)
		{
			Seed("save all", save.ToString());
			Open();

			Close();

			// a.mp3's mark under selected files, its mark under the always copy subkey, and the
			// extension list appear only when save all is on.
			Assert.Equal(save, null != Value("a.mp3", @"\selected files"));
			Assert.Equal(save, null != Value("a.mp3", @"\selected files\always copy"));
			Assert.Equal(save, null != Value("extensions"));
		}

		[Fact]
		public void ClosingStoresTheMarksTwoFoldersDownInBothTrees()
		{
			// none is an empty folder and e.mp3 sits in deep, both below sub, so the stored marks
			// must reach past the first level of folders.
			Directory.CreateDirectory(Path.Combine(src, "sub", "deep", "none"));
			File.WriteAllText(Path.Combine(src, "sub", "deep", "e.mp3"), "e");
			Seed();
			Open();
			foreach(string tree in Trees)
			{
				TreeNode toggle = F<TreeView>(tree).Nodes[0];
				toggle.Checked = true;
				toggle.Checked = false;
			}

			Close();
			Open();

			foreach(string tree in Trees)
				foreach(string name in new[] { "d.mp3", "e.mp3", "none" })
					Assert.False(Node(tree, name).Checked, tree + " " + name);
		}

		[Fact]
		public void WindowAndSplitterComeBackAfterARestart()
		{
			Seed();
			Open();

			form.Size = new Size(400, 500);
			form.Location = new Point(30, 40);
			F<Splitter>("splitter1").SplitPosition = 60;
			// Handles pending messages before closing, so the new size, position and splitter are
			// in place when the window stores them.
			Application.DoEvents();
			Close();
			Open();

			Assert.Equal(new Size(400, 500), form.Size);
			Assert.Equal(new Point(30, 40), form.Location);
			Assert.Equal(60, F<Splitter>("splitter1").SplitPosition);
		}
	}
}
