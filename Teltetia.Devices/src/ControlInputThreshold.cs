/*
 * Low and high thresholds on ControlInputRange's 0 to 255 byte scale.
 */
namespace Teltetia.Devices
{
	public static class ControlInputThreshold
	{
		public const byte Low = 76;
		public const byte High =178;
	}
}
