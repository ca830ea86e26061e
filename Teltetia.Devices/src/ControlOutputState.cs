namespace Teltetia.Devices
{
	/// <summary>
	/// An individual Control Output is either active or inactive
	/// </summary>
	public enum ControlOutputState
	{
		/// <summary>
		/// Active is 0 and Inactive is 1, so a zero value means active.
		/// </summary>
		Active = 0,
		Inactive = 1,
	}
}
