namespace Teltetia.Devices
{
	/// <summary>
	/// Enumeration os the predefined Biquad EQ Types. These are NOT defined
	/// in the Xilinx code.
	/// </summary>
	public enum BiquadEqTypes
	{
		/// <summary>
		/// Values 0 to 7 are written as numbers, so the order must stay fixed.
		/// </summary>
		Parametric = 0,
		HighShelf = 1,
		LowShelf = 2,
		Notch = 3,
		BandPass = 4,
		LowPass = 5,
		HighPass = 6,
		AllPass = 7,
	}
}
