/*
 * Amplifier power ratings; zero is Invalid, and values don't follow wattage order.
 */
namespace Teltetia.Devices
{
    public enum AmplifierPowerLevels
    {
        Invalid = 0,
        OneHundredWatts = 1,
        TwoHundredWatts = 2,
        ThreeHundredWatts = 3,
        FourHundredWatts = 4,
        FiveHundredWatts = 5,
        SixHundredWatts = 6,
        HundredFiftyWatts = 7,
    }
}
