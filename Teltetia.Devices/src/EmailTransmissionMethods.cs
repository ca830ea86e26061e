namespace Teltetia.Devices
{
	/// <summary>
	/// Enumeration of the available approaches that are available to relay email to the recipients.
	/// </summary>
	public enum EmailTransmissionMethods
	{
		/// <summary>
		/// The values are written as numbers.
		/// </summary>
		DirectSend = 0,
		RelayViaSMTP = 1,
	}
}
