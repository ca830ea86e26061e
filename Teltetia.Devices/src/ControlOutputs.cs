/*
 * Control output count per device type; VI6, VO4 and VO4e share 4.
 */
namespace Teltetia.Devices
{
	public enum ControlOutputs
	{
		VI6 = 4,
		VO4 = 4,
        VO4e = 4,
        LSI = 16,
        GPIO1 = 16,
        VI8 = 5
	}
}
