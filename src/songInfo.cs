using System;

namespace mp3_shuffleman
{
	/// <summary>
	///	One file found by Add Files: its full path, whether its box is checked, and whether it was used.
	/// </summary>
	public class songInfo
	{
		public string	fullName;
		public bool		selected;
		public bool		used;
	}
}
