/*
 * Keeps zones ordered by Id, adds a lookup by Id, and checks whether every zone belongs to one
 * given world.
 */
namespace Teltetia.Core
{
    using System;
	using System.Collections.Generic;
	
	/// <summary>
	/// Summary description for SortedZoneList.
	/// </summary>
	[Serializable]
	public class SortedZoneList : SortedBaseList<Zone>
	{
		public SortedZoneList()
		{
	
		}

		public SortedZoneList(IList<Zone> zones)
		{
			this.AddRange(zones);
		}

		#region Abstract Methods Implementations

		protected override int Compare(Zone x, Zone y)
		{
            // When either zone is null the two are reported equal, so a null has no fixed place in
            // the order.
            if ((x != null) && (y != null))
            {
                return x.Id.CompareTo(y.Id);
            }
            else
            {
                return 0;
            }
		}

		#endregion

		/// <summary>
		/// Linear scan that returns the first zone with the given Id, or null if none matches.
		/// </summary>
		public Zone Find(byte zoneId)
		{
			foreach (Zone zone in this)

			{
				if (zone.Id == zoneId)
				{
					return zone;
				}
			}
			return null;
		}

		/// <summary>
		/// Compares each zone's World to world with != and stops at the first difference; an empty
		/// list returns true.
		/// </summary>
		public Boolean WorldEquals(World world)
		{
			for (int i = 0; i < this.Count; i++)
			{
				if (this[i].World != world)
				{
					return false;
				}
			}
			return true;
		}
	}
}
