/*
 * Control input count per device type; shared counts make value-to-name lookups ambiguous.
 */
namespace Teltetia.Devices
{
	public enum ControlInputs
	{
		VI6 = 4,
		VO4 = 4,
        VO4e = 4,
        LSI = 16,
        GPIO1 = 16,
        VI8 = 9,
        VoIP1 = 1000,
		POTS1 = 1000
	}
}
