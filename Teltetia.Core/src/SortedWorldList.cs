/*
 * Keeps worlds ordered by ascending Id.
 */
namespace Teltetia.Core
{
    using System;
	using System.Collections.Generic;
	
	/// <summary>
	/// Summary description for SortedWorldList.
	/// </summary>
	[Serializable]
	public class SortedWorldList : SortedBaseList<World>
	{
		public SortedWorldList()
		{
		}

		/// <summary>
		/// Fills the list from worlds through AddRange.
		/// </summary>
		public SortedWorldList(List<World> worlds)
		{
			this.AddRange(worlds);
		}

		#region Abstract Methods Implementations

		protected override int Compare(World x, World y)
		{
			return x.Id.CompareTo(y.Id);
		}

		#endregion

	}
}
