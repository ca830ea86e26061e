/*
 * The full byte range a control input value can take, 0 to 255.
 */
namespace Teltetia.Devices
{
	public static class ControlInputRange
	{
		public const byte Minimum = 0;
		public const byte Maxmium = 255;
	}
}
