namespace Teltetia.Devices
{
	/// <summary>
	/// Configures whether the bus will be controlled as a Level thus varying
	/// between 0 and 1 or a Digital thus logic high or low.
	/// </summary>
	public enum ControlOutputType : byte
	{
		/// <summary>
		/// Stored as a byte. Values 0 to 7 are written out explicitly.
		/// </summary>
		Level = 0,
		Digital = 1,
		Switch = 2,
		Source = 3,
		InputTrim = 4,
		PostDynamicsTrim = 5,
		FinalTrim = 6,
		UserInput = 7,
	}
}
