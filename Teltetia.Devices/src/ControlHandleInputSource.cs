namespace Teltetia.Devices
{
	/// <summary>
	/// defines the source of the input up handle message used for subscribing
	/// control inputs such as control input or schedular vtp message to these control inputs for example
	/// </summary>
	public enum ControlHandleInputSource : byte
	{
		/// <summary>
		/// Stored as a byte. It names the source that sent the control input message.
		/// </summary>
		ControlInput = 0,
		SchedulerVTP = 1,
	}
}
