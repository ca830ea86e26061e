/*
 * Constants for scaling the line current reading of an ETC2 card.
 */
namespace Teltetia.Devices
{
	public static class ETC2Card
	{
		public const float ScalingFactorForLineCurrent = 10.0f;
		public const float CurrentPerBitForLineCurrent = 1.1f;//Amperes
	}
}
