/*
 * How often email notifications are sent, from immediately to monthly.
 */
namespace Teltetia.Devices
{
	public enum EmailNotificationFrequencies
	{
		Immediately = 0,
		Daily = 1,
		Weekly = 2,
		Monthly = 3,
	}
}
