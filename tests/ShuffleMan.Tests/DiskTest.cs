/*
 * Checks the disk-space readout and the limits that stop a copy: file count, free space, used
 * space and single file size, each set in the seeded profile.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace ShuffleMan.Tests
{
	public class DiskTest : FormTest
	{
		[Fact]
		public void StatusShowsTheDestinationDiskAndClears()
		{
			Seed();
			Open();

			Click("btnCopyFiles");

			// The disk whose root is the longest start of the destination's first two characters.
			Process df = Process.Start(new ProcessStartInfo("df", "-B1 --output=size,avail /") { RedirectStandardOutput = true, UseShellExecute = false });
			// df -B1 prints sizes in bytes, and its second line holds the size and available
			// columns for the root mount.
			ulong[] disk = df.StandardOutput.ReadToEnd().Split('\n')[1].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(ulong.Parse).ToArray();
			Match shown = Regex.Match(F<Label>("lblDiskSpace").Text, @"^Free: (\d+) MB Used: (\d+) MB$");
			Assert.True(shown.Success, F<Label>("lblDiskSpace").Text);
			// Shifting right by 20 turns bytes into MB. Used is size minus available, and the 64
			// MB margin allows for writes between the two readings.
			Assert.InRange(long.Parse(shown.Groups[1].Value) - (long)(disk[1] >> 20), -64, 64);
			Assert.InRange(long.Parse(shown.Groups[2].Value) - (long)((disk[0] - disk[1]) >> 20), -64, 64);

			Click("btnClearStatus");

			Assert.Empty(Status());
		}

		[Theory]
		[InlineData("Max Files", "max copy", "2", "1", 2, "Max File Limit Reached")]
		[InlineData("Free Space", "free space", "99999", "3", 0, "Under Free Space Limit: ")]
		[InlineData("Max Space", "max space", "1", "1", 0, "Over Max Space Limit: ")]
		public void ALimitStopsTheCopy(string mode, string name, string limit, string unit, int copied, string line)
		{
			// A limit that blocks every file gives one status line per file, while the file count
			// limit gives one line after 2 files.
			Seed(name, limit, "usage unit", unit);
			Key(@"\selected files").SetValue("space type", mode);
			Open();

			Click("btnCopyFiles");

			Assert.Equal(copied, Copied().Length);
			if(0 == copied)
				foreach(string file in new[] { "a.mp3", "b.mp3", "c.mp3", "d.mp3" })
					Assert.Contains(line + file, Status());
			else
				Assert.Contains(line, Status());
		}

		[Fact]
		public void MaxFileSizeSkipsOnlyALargerFile()
		{
			// c.mp3 grows to 2000 bytes while the other files hold only their own short names, so
			// only c.mp3 passes the max size of 1.
			File.WriteAllText(Path.Combine(src, "c.mp3"), new string('c', 2000));
			Seed("max size", "1", "size unit", "0");
			Open();

			Click("btnCopyFiles");

			Assert.Equal(new[] { "a.mp3", "b.mp3", "d.mp3" }, Copied());
		}
	}
}
