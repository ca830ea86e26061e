namespace Teltetia.Devices
{
	public enum EmergencyFaultTypes : byte
	{
		/// <summary>
		/// The values are implicit, 0 to 3.
		/// </summary>
		PSUFault,
		Ethernet,
		Protection,
		TransmissionPath,
		/// <summary>
		/// No fault type chosen yet: the value a fault event starts with and returns to.
		/// </summary>
		None = 0xFF
	}
}
