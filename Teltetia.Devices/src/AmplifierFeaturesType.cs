namespace Teltetia.Devices
{
	/// <summary>
	/// Enumeration which specifies the types of features that an amplifier can have.
	/// </summary>
    public enum AmplifierFeaturesType : byte
	{
		/// <summary>
		/// A flag which indicates if an amplifier supports a specific or detecting impedance mode.
		/// </summary>
		ImpedanceMonitoringMode = 0,

		/// <summary>
		/// If set an amplifier has a Soft Overload detector implemented.
		/// </summary>
		SoftOverloadDetection = 1,
    }
}
