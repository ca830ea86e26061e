namespace Teltetia.Devices
{
	/// <summary>
	/// Enumeration of valid duplex modes for the ethernet connections.
	/// </summary>
	public enum EthernetDuplex : byte
	{
		/// <summary>
		/// The duplex mode is half (down) stream. The port is capable of transmitting or receiving at only one time.
		/// </summary>
		Half = 1,

		/// <summary>
		/// The duplex mode is full (down) stream. The port is capable of transmitting and receiving at the same time.
		/// </summary>
		Full = 2,
	}
}
