/*
 * Keeps emergency page codes ordered by ascending PageNo.
 */
namespace Teltetia.Core
{
	using System;
	
	/// <summary>
	/// Summary description for SortedEmergencyPageCodeList.
	/// </summary>
	[Serializable]
    public class SortedEmergencyPageCodeList : SortedBaseList<EmergencyPageCode>
	{
		protected override int Compare(EmergencyPageCode x, EmergencyPageCode y)
		{
			return x.PageNo.CompareTo(y.PageNo);
		}
	}
}
