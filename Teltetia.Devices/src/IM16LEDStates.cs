/*
 * LED colours and flash modes an IM16 shows, numbered from zero.
 */
namespace Teltetia.Devices
{
    public enum IM16LEDStates
    {
        Off,
        Green,
        Red,
        Amber,
        Green_Flashing,
        Red_Flashing,
        Amber_Flashing
    }
}
