/*
 * Keeps emergency zones ordered by ascending Id and adds a lookup by Id.
 */
namespace Teltetia.Core
{
    using System;
	using System.Collections.Generic;
	
	/// <summary>
	/// Summary description for SortedEmergencyZoneList.
	/// </summary>
	[Serializable]
	public class SortedEmergencyZoneList : SortedBaseList<EmergencyZone>
	{
		public SortedEmergencyZoneList()
		{
	
		}

		/// <summary>
		/// Builds the list by passing every zone in zones to AddRange.
		/// </summary>
		public SortedEmergencyZoneList(IList<EmergencyZone> zones)
		{
			this.AddRange(zones);
		}

		#region Abstract Methods Implementations

		protected override int Compare(EmergencyZone x, EmergencyZone y)
		{
			return x.Id.CompareTo(y.Id);
		}

		#endregion

		/// <summary>
		/// Scans every zone in turn instead of relying on the order, and returns the first with a
		/// matching Id, or null if none matches.
		/// </summary>
		public EmergencyZone Find(byte emergencyZoneId)
		{
			foreach (EmergencyZone emergencyZone in this)
			{
				if (emergencyZone.Id == emergencyZoneId)
				{
					return emergencyZone;
				}
			}
			return null;
		}

	}
}
