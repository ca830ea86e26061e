/*
 * Action a control input triggers, stored as a byte, with None last.
 */
namespace Teltetia.Devices
{
	public enum ControlInputAction : byte
	{
		Activate = 0,
		Deactivate = 1,
		User = 2,
		None = 3,
	}
}
