namespace Teltetia.Devices
{
	/// <summary>
	/// Enumeration of the email notification types.
	/// </summary>
	public enum EmailNotificationSources
	{
		/// <summary>
		/// The values are written as numbers.
		/// </summary>
		Critical_Alarms = 0,
		Major_Alarms = 1,
		Minor_Alarms = 2,
		Emergency_Activity = 3,
		Configuration_Update = 4,
		Device_Availability = 5,
	}
}
