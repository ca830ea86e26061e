namespace Teltetia.Devices
{
	public enum CrossoverEqTypes
	{
        //2nd order
		Butterworth1 = 0,
		/// <summary>
		/// The values are not in declaration order, so the listed order does not match the numbers.
		/// </summary>
		Butterworth2 = 1,
		Bessel2 = 4,
		LinkwitzRiley4 = 7,
        //3rd order
        Butterworth3 = 2,
        Bessel3 = 5,
        //4th order
        Butterworth4 = 3,
        Bessel4 = 6
    }
}
