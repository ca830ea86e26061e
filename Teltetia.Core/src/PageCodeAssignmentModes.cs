/*
 * Two modes for assigning page codes: by page code or by button.
 */
namespace Teltetia.Core
{
	public enum PageCodeAssignmentModes
	{
		PageCodeBasedAssignment = 0,
		ButtonBasedAssignment = 1,
	}
}
