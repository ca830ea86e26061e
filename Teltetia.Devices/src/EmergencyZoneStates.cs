/*
 * Zone emergency states; Announce is 0x100, so it sits in the upper byte.
 */
namespace Teltetia.Devices
{
	public enum EmergencyZoneStates : ushort
	{
		Off = 0,
		Mute = 1,
		Announce = 0x100,
	}
}
