/*
 * Drives the name dialog through the extension and list buttons. AnswerName arms a timer before
 * the click, and the timer fills in the dialog that the click's handler waits on.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ShuffleMan.Tests
{
	public class DialogTest : FormTest
	{
		[Fact]
		public void AddAndRemoveAnExtension()
		{
			File.WriteAllText(Path.Combine(src, "e.ogg"), "e");
			Seed();
			Open();
			CheckedListBox extensions = F<CheckedListBox>("ckListExtensions");

			AnswerName("ogg");
			Click("btnAddExt");

			Assert.True(extensions.GetItemChecked(extensions.Items.IndexOf("ogg")));
			Assert.Contains("ogg", Value("extensions").Split(';'));
			// Adding files again shows the new extension is used in the search, since e.ogg was
			// written before Open.
			Click("btnAddFiles");
			Assert.NotNull(Node("tvSongList", "e.ogg"));

			extensions.SelectedIndex = extensions.Items.IndexOf("ogg");
			Click("btnDelExt");

			Assert.DoesNotContain("ogg", extensions.Items.Cast<string>());
			Assert.DoesNotContain("ogg", Value("extensions").Split(';'));
		}

		[Fact]
		public void AddAListAndRefuseItsNameTwice()
		{
			Seed();
			Open();
			ComboBox lists = F<ComboBox>("comboCurrentList");

			AnswerName("Car");
			Click("btnAddList");

			Assert.Contains("Car", lists.Items.Cast<string>());
			Assert.Equal(new[] { "Car", "Default" }, Value("lists").Split(';').OrderBy(name => name));

			AnswerName("Car");
			// The refusing message box follows the name dialog, so both answers are queued before
			// the click.
			AnswerBox(DialogResult.OK);
			Click("btnAddList");

			Assert.Equal(new[] { "List name already exists" }, Said);
			Assert.Equal(2, lists.Items.Count);
			Assert.Equal(new[] { "Car", "Default" }, Value("lists").Split(';').OrderBy(name => name));
		}
	}
}
