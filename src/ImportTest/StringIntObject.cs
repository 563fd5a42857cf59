using System;

namespace Garrino.Testing
{
	// cell value of the "Sort Grid Test": shows as its string, sorts by its number
	public class StringIntObject : IComparable
	{
		private string text;

		public StringIntObject(string text)
		{
			this.text = text;
		}

		public override string ToString()
		{
			return text;
		}

		/// <summary>
		/// Both texts must parse as int or Parse throws, and obj must be a StringIntObject or the
		/// cast throws.
		/// </summary>
		public int CompareTo(object obj)
		{
			return int.Parse(text).CompareTo(int.Parse(((StringIntObject)obj).text));
		}
	}
}
