namespace Teltetia.Devices
{
	/// <summary>
	/// The event type for a action mapping.
	/// </summary>
	public enum ControlHandleEventType
	{
		/// <summary>
		/// SetValue is used only by the GUI and is not an edge event.
		/// </summary>
		Low = 0,
		High = 1,
		PulseLow = 2,
		PulseHigh = 3,
		SetValue = 4, //GUI uses this to set a value. Not an actual event.
	}
}
