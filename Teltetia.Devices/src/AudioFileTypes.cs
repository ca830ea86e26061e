namespace Teltetia.Devices
{
	/// <summary>
	/// The base type is uint, but TTSGeneratedAudioFile sits at 255. This keeps it apart from the
	/// ordinary file types numbered 0 to 4.
	/// </summary>
	public enum AudioFileTypes : uint
	{
		/// <summary>
		/// The Audio File is a Recorded Announcement
		/// </summary>
		RecordedAnnouncements = 0,

		/// <summary>
		/// The Audio File is a Paging Station Preamble or VI6 Preamble for an output.
		/// Their sizes are restricted to DeviceLimits.PagingStationMaximumPreambleLengthInSeconds and DeviceLimits.PagingStationMaximumLengthOfPreamblesInSeconds
		/// </summary>
		Preambles = 1,

		/// <summary>
		/// The Audio File is an Emergency Announcement
		/// </summary>
		EmergencyAnnouncements = 2,

		/// <summary>
		/// The Audio File is  Telephone Prompt
		/// </summary>
		TelephonePrompts = 3,

		/// <summary>
		/// The Audio file the technique used to break the audio into smaller chunks
		/// </summary>
		Pause = 4,

		/// <summary>
		/// The file is an audio or audio message recorded from text.
		/// </summary>
		TTSGeneratedAudioFile = 255,

		// The names the program uses for the same types.
		RecordedAnnouncement = RecordedAnnouncements,

		Preamble = Preambles,

		EmergencyAnnouncement = EmergencyAnnouncements,

		VOIPPrompt = TelephonePrompts,
	}
}
