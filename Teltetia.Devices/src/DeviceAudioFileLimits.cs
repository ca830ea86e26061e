/*
 * Audio file limits per device type, mostly in seconds or file counts.
 */
namespace Teltetia.Devices
{
	public enum DeviceAudioFileLimits
	{
		PagingStationMaximumPreambleLengthInSeconds = 10,
		PagingStationMaximumLengthOfPreamblesInSeconds = 20,

		VI6MaximumPreambleLengthInSeconds = 10,
		VI6MaximumLengthOfPreamblesInSeconds = 20,

		NetworkedAmplifierProcessorMaximumLengthOfEmergencyAnnouncementsInSeconds = 300,
		NetworkedAmplifierProcessorMaximumNumberOfEmergencyAnnouncements = 20,
		NetworkedAmplifierProcessorMaximumNumberOfAudioFiles = 24,

		PageCodeRecordedAnnouncementMaxAudioFiles = 24,

		EmergencyMessageMaxAudioFiles = 24,
		EmergencyMessageMaxLength = 120,

		VTPMaxAudioFiles = 10000,
		/// <summary>
		/// 36000 seconds is ten hours.
		/// </summary>
		VTPAudioFilesMaxLength = 36000,//seconds
		/// <summary>
		/// This evaluates to 62,914,560 bytes, which fits the int backing type.
		/// </summary>
		TelcoDeviceMaximumAudioCapacityInBytes = 60 * 1024 * 1024,

		TelcoLineMaximumLengthOfPreamblesInSeconds = 20,

		MS1MaximumLengthOfPreamblesInSeconds = 20,


	}
}
