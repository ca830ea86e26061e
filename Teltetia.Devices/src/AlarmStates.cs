namespace Teltetia.Devices
{
	/// <summary>
	/// Enumeration of the possitble alarm states.
	/// </summary>
	public enum AlarmStates : byte
	{
		/// <summary>
		/// Alarm is active.
		/// </summary>
		ALARM_BAD = 0,

		/// <summary>
		/// Alarm is inactive.
		/// </summary>
		ALARM_GOOD = 1,

		/// <summary>
		/// Alarm state is unknown.
		/// </summary>
		ALARM_UNKNOWN = 2,

		/// <summary>
		/// Alarms for a device are invalid because the device has been disabled.
		/// </summary>
		ALARM_DEVICE_DISABLED = 253,

		/// <summary>
		/// Alarms for a device are invalid because communication with the device has been lost.
		/// </summary>
		ALARM_DEVICE_OFFLINE = 254,

		/// <summary>
		/// Alarms for a device are unknown because the device has been initialised by Teltetia.
		/// </summary>
		ALARM_DEVICE_INITIALISED = 255,
	}
}
