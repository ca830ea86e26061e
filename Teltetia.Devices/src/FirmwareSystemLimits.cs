namespace Teltetia.Devices {
/// <summary>
/// Firmware system limits to be used as a common source for both firmware and ids tool.
/// </summary>
public class FirmwareSystemLimits {
	public const int MaxPacketRetry = 3;
	public const int MaxZoneBackgroundSources = 30;
	
	public const int MinimumPageLength = 10;
	public const int MaximumPageLength = 120;
	public const int MinimumStoreDuration = 10;
	public const int MaximumStoreDuration = 120;
	public const int MinimumCancelDelay = 5;
	public const int MaximumCancelDelay = 100;
	public const int MinimumPagingStationLockout = 5;
	/// <summary>
	/// Limits come as minimum/maximum pairs, and callers are expected to clamp or validate values
	/// into each closed range.
	/// </summary>
	public const int MaximumPagingStationLockout = 60000;
	
	public const int MS1MinimumStoreDuration = 10;
	public const int MS1MaximumStoreDuration = 1800;
	
	/// <summary>
	/// MS-1 store duration and the recorded announcement share the 1800-second ceiling. The general
	/// store duration stops at 120.
	/// </summary>
	public const int MaximumRecordedAnnouncementLength = 1800; //seconds
	
	public const int MinimumRepetitionCount = 1;
	public const int MaximumRepetitionCount = 9999;
	/// <summary>
	/// The repetition interval may be 0, unlike the other minimums.
	/// </summary>
	public const int MinimumRepetitionInterval = 0;
	public const int MaximumRepetitionInterval = 43200;
	
	public const int MinimumRevertToRepeatScreenTimeout = 1;
	public const int MaximumRevertToRepeatScreenTimeout = 100;
	public const int MinimumCustomPageLength = 10;
	public const int MaximumCustomPageLength = 43200;
	
	// emergency customizations below this level are translated to emergency medium
	public const int MinimumEmergencyPagingPriority = 5;
	
	// 253 is the expected maximum to present correctly. emergency customizations above
	// this level are translated to emergency urgent.
	// 255 is reserved for forced default
	public const int MaximumEmergencyPagingPriority = 252;
}
}
