/*
 * Keeps control handles ordered by Name, using Name's own CompareTo.
 */
namespace Teltetia.Core
{
	using System;
	
	/// <summary>
	/// Summary description for SortedControlHandleList.
	/// </summary>
	[Serializable]
    public class SortedControlHandleList : SortedBaseList<ControlHandle>
	{
		protected override int Compare(ControlHandle x, ControlHandle y)
		{
			return x.Name.CompareTo(y.Name);
		}
	}
}
