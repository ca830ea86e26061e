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
		TransmissionPath
	}
}
