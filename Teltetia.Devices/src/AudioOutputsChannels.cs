/*
 * Output channel count per device type; equal counts make value-to-name lookups ambiguous.
 */
namespace Teltetia.Devices
{
	public enum AudioOutputsChannels
	{
		VO4 = 4,
        MS1 = 8,
        MS1e = 16,
		VA2060 = 2,
		VA4030 = 4,
		VA8600 = 8,
        VA8150CV = 8,
        VA4300CV = 4,
		VO4e= 4,
	}
}
