/*
 * Checks that two user actions launch outside programs. A shell script is put under each program's
 * name, first on PATH, and the test reads back the arguments it was started with.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ShuffleMan.Tests
{
	public class BrowserTest : FormTest
	{
		[Fact]
		public void TheCalnoDorLineOpensTheMakersPage()
		{
			Assert.Equal("started http://www.ralletor.com/DMA", Started("IExplore.exe", () => Raise(F<Label>("label3"), "OnClick")));
		}

		[Fact]
		public void HelpOpensTheHelpFile()
		{
			Assert.Equal("started", Started("ShuffleMan.hlp", () => Click("btnHelp")));
		}

		/// <summary>Puts an executable named program first on PATH, acts, and gives back what it was started with.</summary>
		private string Started(string program, Action act)
		{
			string path = Path.Combine(dir, program), asked = Path.Combine(dir, "asked");
			File.WriteAllText(path, "#!/bin/sh\necho started \"$@\" > '" + asked + "'\n");
			Process.Start("chmod", "+x '" + path + "'").WaitForExit();
			string paths = Environment.GetEnvironmentVariable("PATH");
			Environment.SetEnvironmentVariable("PATH", dir + ":" + paths);
			Seed();
			Open();

			try
			{
				act();
				// Polls up to 100 times at 100 ms, about ten seconds, until the script has written
				// a non-empty asked file, since the started process runs on its own.
				for(int i = 0; i < 100 && !(File.Exists(asked) && 0 < new FileInfo(asked).Length); i++)
					Thread.Sleep(100);
			}
			finally
			{
				// Restored in finally, so a failing action cannot leave the test folder on PATH
				// for later tests.
				Environment.SetEnvironmentVariable("PATH", paths);
			}

			return File.ReadAllText(asked).Trim();
		}
	}
}
