namespace Teltetia.Devices {
/// <summary>
/// Default paging priority levels referenced by the panel.
/// </summary>
public class DefaultPagingPriority {
	/// <summary>
	/// Values run 0-8, and 5-8 are the emergency levels.
	/// FirmwareSystemLimits.MinimumEmergencyPagingPriority is 5, which matches EmergencyLow.
	/// </summary>
	public const byte None = 0;
	public const byte Low = 1;
	public const byte Medium = 2;
	public const byte High = 3;
	public const byte Urgent = 4;
	public const byte EmergencyLow = 5;
	public const byte EmergencyMedium = 6;
	public const byte EmergencyHigh = 7;
	public const byte EmergencyUrgent = 8;
}
}
