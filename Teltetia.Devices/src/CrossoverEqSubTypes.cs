namespace Teltetia.Devices
{
	public enum CrossoverEqSubTypes
	{
		/// <summary>
		/// The values are written as numbers.
		/// </summary>
		LowPass = 0, //crossover low pass filter subtype
		HighPass = 1, //crossover high pass filter substype 
	}
}
