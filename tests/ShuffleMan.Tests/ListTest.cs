/*
 * Covers named profiles. Default's values sit on the root key and every other list on its own
 * subkey, and the tests check which key the window reads and writes after loading, adding,
 * deleting, cancelling and saving.
 */
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace ShuffleMan.Tests
{
	public class ListTest : FormTest
	{
		/// <summary>Default (max size 24, free space 5) and Car (max size 50, free space 7).</summary>
		private void SeedCar(string current)
		{
			Seed("max size", "24", "free space", "5");
			Key().SetValue("lists", "Default;Car");
			// current list holds a subkey path such as \Car, or is empty for Default.
			Key().SetValue("current list", current);
			Key(@"\Car").SetValue("max size", "50");
			Key(@"\Car").SetValue("free space", "7");
		}

		/// <summary>The list box, on its Options tab, shown as a user sees it.</summary>
		private ComboBox Lists
		{
			get
			{
				F<TabControl>("tabControl1").SelectedTab = F<TabPage>("tabOptions");
				return F<ComboBox>("comboCurrentList");
			}
		}

		[Fact]
		public void LoadShowsTheLoadedListAndKeepsItsValues()
		{
			SeedCar("");
			Open();

			// Selecting alone loads nothing. Load reads Car's values into the window and must
			// leave Car's stored values as they were.
			Lists.SelectedItem = "Car";
			Click("btnLoadAll");

			Assert.Equal(50, F<NumericUpDown>("upDnMaxSize").Value);
			Assert.Equal("50", Value("max size", @"\Car"));
			Assert.Equal("7", Value("free space", @"\Car"));
		}

		[Fact]
		public void AnAddedListIsCurrentAfterARestart()
		{
			Seed();
			Open();

			AnswerName("Car");
			Click("btnAddList");
			Close();
			Open();

			Assert.Equal("Shuffleman (Car)", F<Label>("lblTitle").Text);
			Assert.Equal("Car", Lists.SelectedItem);
		}

		[Fact]
		public void DeletingTheShownListFallsBackToDefaultsOwnKey()
		{
			SeedCar(@"\Car");
			Open();

			AnswerBox(DialogResult.Yes);
			Click("btnDeleteList");
			// Changing a value after the delete shows which key is now written: the root key, with
			// no Default subkey created.
			F<NumericUpDown>("upDnMaxSize").Value = 40;

			Assert.Equal("40", Value("max size"));
			Assert.Null(Registry.CurrentUser.OpenSubKey(Root + @"\Default"));
		}

		[Fact]
		public void AnAddedListIsShownSelected()
		{
			SeedCar("");
			Open();

			AnswerName("Bike");
			Click("btnAddList");

			Assert.Equal("Bike", Lists.SelectedItem);
		}

		[Fact]
		public void CancelledAddListLeavesTheCurrentList()
		{
			SeedCar(@"\Car");
			Open();

			AnswerName(null);
			Click("btnAddList");
			// The write after a cancelled add must still go to Car's key.
			F<NumericUpDown>("upDnMaxSize").Value = 40;

			Assert.Equal(@"\Car", Value("current list"));
			Assert.Equal("40", Value("max size", @"\Car"));
		}

		[Fact]
		public void SaveWritesTheShownListOnlyWhenAnsweredYes()
		{
			SeedCar("");
			Open();
			Lists.SelectedItem = "Car";

			// Car is selected but Default's values are still shown. No leaves Car's key alone, and
			// Yes copies the shown values, including the source folder's mark, into Car.
			AnswerBox(DialogResult.No);
			Click("btnSaveAll");

			Assert.Equal("50", Value("max size", @"\Car"));
			Assert.Null(Value(src, @"\Car"));

			AnswerBox(DialogResult.Yes);
			Click("btnSaveAll");

			Assert.Equal("24", Value("max size", @"\Car"));
			Assert.Equal("True", Value(src, @"\Car"));
		}
	}
}
