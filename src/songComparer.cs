using System;
using System.Collections;

namespace mp3_shuffleman
{
	/// <summary>
	///	Orders two songInfo by fullName, for ArrayList.Sort and ArrayList.BinarySearch.
	/// </summary>
	public class songComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			return String.CompareOrdinal(((songInfo)x).fullName, ((songInfo)y).fullName);
		}
	}
}
