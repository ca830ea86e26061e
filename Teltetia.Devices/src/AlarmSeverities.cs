namespace Teltetia.Devices
{
	public enum AlarmSeverities : ushort
	{
		/// <summary>
		/// Severity rises with the numeric value, from 0 to 3.
		/// </summary>
		ALARM_TYPE_UNKNOWN = 0, //No alarm has occurred
		ALARM_TYPE_MINOR = 1, //Amp disable alarm is generated
		ALARM_TYPE_MAJOR = 2, //Acoustic paths are broken due to a device failure
		ALARM_TYPE_CRITICAL = 3, //Device is suspected of being physical damaged
	}
}
