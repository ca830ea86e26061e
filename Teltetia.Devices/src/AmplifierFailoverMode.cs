/*
 * Failover arrangements an amplifier can use, from Standalone at zero.
 */
namespace Teltetia.Devices
{
    public enum AmplifierFailoverMode
    {
        Standalone = 0,
        One2One = 1,
        Chassis = 2,
        Three2One = 3,
        Seven2One = 4
    }
}
