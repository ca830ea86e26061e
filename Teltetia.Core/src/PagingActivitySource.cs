namespace Teltetia.Core
{
	/// <summary>
	/// Indicates the source from which a paging activity was originated.
	/// </summary>
	public enum PagingActivitySource
	{
		/// <summary>
		/// Indicates the source is the input device, such as an H1.
		/// </summary>
		Device = 0,

		/// <summary>
		/// Indicates the source is an audio output channel (the device output volume meter).
		/// </summary>
		AudioOutput = 1,

		/// <summary>
		/// Indicates the source is a zone.
		/// This can be used to find an address in the network topology map.
		/// </summary>
		Zone = 2,

		/// <summary>
		/// Indicates the source is an emergency zone.
		/// </summary>
		EmergencyZone = 3
	}
}
