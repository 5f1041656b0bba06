using System;

namespace mp3_shuffleman
{
	/// <summary>
	///	Asks for the name of a new list: the Extensions dialog with its own caption.
	/// </summary>
	public class ShuffleList : Extensions
	{
		public ShuffleList()
		{
			this.label1.Text = "List name";
			this.Text = "Add List";
		}

		public string getListName()
		{
			return getExtension();
		}
	}
}
