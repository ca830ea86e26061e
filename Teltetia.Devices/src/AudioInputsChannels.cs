namespace Teltetia.Devices
{
	/// <summary>
	/// Defines the number of channels which a device has. This is needed to
	/// access alarm information for the other device types, such as the VI8.
	/// </summary>
	public enum AudioInputsChannels
	{
		/// <summary>
		/// These values are channel counts, not identifiers. VI8 and the other devices use them to
		/// index alarm information.
		/// </summary>
		PagingStations = 1,
		VI6 = 6,
		VA2060 = 2,
		VA4030 = 4,
        VI8 = 8
	}
}
