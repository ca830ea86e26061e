/*
 * Keeps CobraNet background inputs ordered by ascending Bundle, using Bundle's CompareTo.
 */
namespace Teltetia.Core
{
	using System;
	
	/// <summary>
	/// Summary description for SortedCobraNetBackgroundInputList.
	/// </summary>
	[Serializable]
    public class SortedCobraNetBackgroundInputList : SortedBaseList<CobraNetBackgroundInput>
	{
		protected override int Compare(CobraNetBackgroundInput x, CobraNetBackgroundInput y)
		{
			return x.Bundle.CompareTo(y.Bundle);
		}
	}
}
