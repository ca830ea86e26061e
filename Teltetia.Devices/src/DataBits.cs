namespace Teltetia.Devices
{
	/// <summary>
	/// Enumeration of the possitble data bit settings for a byte in a serial link.
	/// </summary>
	public enum DataBits
	{
		/// <summary>
		/// Set bytes have seven used bits.
		/// </summary>
		Seven = 7,

		/// <summary>
		/// Set bytes have eight used bits.
		/// </summary>
		Eight = 8
	}
}
