/*
 * Amplifier load settings in ohms or line volts; zero is Invalid.
 */
namespace Teltetia.Devices
{
    public enum AmplifierImpedances
    {
        Invalid = 0,
        FourOhms = 1,
        SixOhms = 2,
        EightOhms = 3,
        TwentyFiveVolts = 4,
        SeventyVolts = 5,
        OneHundredVolts = 6,
        SixteenOhms = 7
    }
}
