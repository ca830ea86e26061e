/*
 * Functions an emergency input can be given, starting with Disabled at zero.
 */
namespace Teltetia.Devices
{
	public enum EmergencyInputFunctions
	{
		Disabled,
		Alarm,
		Fault,
		Reset,
		ResetAll,
		SilenceAll,
		Normal,
	}
}
