/*
 * Fixed offsets used in configuration numbering, held as int values.
 */
namespace Teltetia.Devices
{
	public enum ConfigOffsets : int
	{
		EmergencyPageCodeOffset = 1000,
	}
}
