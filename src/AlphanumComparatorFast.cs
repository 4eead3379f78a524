/*
 * Compares two strings run by run: nextRun splits each into alternating stretches of digits and
 * non-digits, matched runs are compared pairwise, and the first difference decides.
 */
using System.Collections.Generic;

namespace ReportCallerTest
{
	/// <summary>
	/// Orders strings by their runs of letters and digits, comparing digit runs by their number, so
	/// "Name_2" comes before "Name_10".
	/// </summary>
	public class AlphanumComparatorFast : IComparer<string>
	{
		public int Compare(string x, string y)
		{
			// If either string is null, CompareOrdinal decides, which sorts null before any
			// string.
			if (x == null || y == null)
			{
				return string.CompareOrdinal(x, y);
			}
			int ix = 0, iy = 0;
			while (ix < x.Length && iy < y.Length)
			{
				string runX = nextRun(x, ref ix);
				string runY = nextRun(y, ref iy);
				int result;
				if (char.IsDigit(runX[0]) && char.IsDigit(runY[0]))
				{
					string numberX = runX.TrimStart('0'), numberY = runY.TrimStart('0');
					// Leading zeros are dropped, so the longer number is larger, and equal lengths
					// compare digit by digit: "007" against "10" becomes "7" against "10", which
					// is negative.
					result = numberX.Length != numberY.Length ? numberX.Length.CompareTo(numberY.Length) : string.CompareOrdinal(numberX, numberY);
				}
				else
				{
					result = string.CompareOrdinal(runX, runY);
				}
				if (result != 0)
				{
					return result;
				}
			}
			// Once either string runs out, the one with more characters left sorts later.
			return (x.Length - ix).CompareTo(y.Length - iy);
		}

		private static string nextRun(string text, ref int index)
		{
			int start = index;
			bool digits = char.IsDigit(text[index]);
			while (index < text.Length && char.IsDigit(text[index]) == digits)
			{
				index++;
			}
			return text.Substring(start, index - start);
		}
	}
}
