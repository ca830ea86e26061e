namespace Teltetia.Devices
{
	/// <summary>
	/// The options for setting each backgrouind channel type
	/// </summary>
	public enum BackGroundMode
	{
		/// <summary>
		/// The values are written as numbers and must stay as listed.
		/// </summary>
		Mute = 0,
		Duck = 1,
		Vox = 2,
	}
}
