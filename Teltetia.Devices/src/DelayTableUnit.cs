/*
 * Unit a delay is given in; ChannelDefaults uses Time, which is 1.
 */
namespace Teltetia.Devices
{
	public enum DelayTableUnit : byte
	{
		Time = 1,
		Metres = 2,
		Feet = 3
	}
}
