namespace Teltetia.Devices
{
	/// <summary>
	/// Biquad Eq Orders are First and Second
	/// </summary>
	public enum BiquadEqOrders
	{
		/// <summary>
		/// The value is the order minus one.
		/// </summary>
		First = 0,
		Second = 1,
	}
}
