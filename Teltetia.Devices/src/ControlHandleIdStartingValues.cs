namespace Teltetia.Devices
{
	/// <summary>
	/// Used when making the control handle IDs for the control inputs and outputs for zones
	/// </summary>
	public enum ControlHandleIdStartingValues : uint
	{
		Zone = 1,
		/// <summary>
		/// Control handle IDs start at 1000, so they stay separate from zone IDs, which start at 1.
		/// </summary>
		Control = (uint)ControlHandleIdOffset.UserControlHandle
	}
}
