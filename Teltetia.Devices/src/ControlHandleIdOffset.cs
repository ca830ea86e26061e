namespace Teltetia.Devices
{
	/// <summary>
	/// used to offset the control handling ID of control output
	/// this is to allow the display on zone number to be the same for the input as well
	/// </summary>
	public enum ControlHandleIdOffset
	{
	/// <summary>
	/// the control handling ID is between 1000 and 1511 inclusive 
	/// </summary>
	UserControlHandle = 1000,
	}
}
