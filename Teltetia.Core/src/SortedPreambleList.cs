/*
 * Keeps preambles ordered by MinPriority, so two preambles with the same minimum priority compare
 * as equal whatever their MaxPriority.
 */
namespace Teltetia.Core
{
    using System;
	using System.Collections.Generic;
	
	/// <summary>
	/// Summary description for SortedPreambleList.
	/// </summary>
	[Serializable]
	public class SortedPreambleList : SortedBaseList<Preamble>
	{
		public SortedPreambleList()
		{
	
		}

		/// <summary>
		/// Fills the list from preambles through AddRange.
		/// </summary>
		public SortedPreambleList(List<Preamble> preambles)
		{
			this.AddRange(preambles);
		}

		#region Abstract Methods Implementations

		protected override int Compare(Preamble x, Preamble y)
		{
			return x.MinPriority.CompareTo(y.MinPriority);
		}

		#endregion

	}
}
