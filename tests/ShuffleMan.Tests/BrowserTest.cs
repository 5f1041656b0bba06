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
			string browser = Path.Combine(dir, "IExplore.exe"), asked = Path.Combine(dir, "asked");
			File.WriteAllText(browser, "#!/bin/sh\necho \"$@\" > '" + asked + "'\n");
			Process.Start("chmod", "+x '" + browser + "'").WaitForExit();
			string path = Environment.GetEnvironmentVariable("PATH");
			Environment.SetEnvironmentVariable("PATH", dir + ":" + path);
			Seed();
			Open();

			try
			{
				Raise(F<Label>("label3"), "OnClick");
				for(int i = 0; i < 100 && !(File.Exists(asked) && 0 < new FileInfo(asked).Length); i++)
					Thread.Sleep(100);
			}
			finally
			{
				Environment.SetEnvironmentVariable("PATH", path);
			}

			Assert.Equal("http://www.ralletor.com/DMA", File.ReadAllText(asked).Trim());
		}
	}
}
