/*
 * Control input modes stored as a byte, from ADC at 0 to Inactive at 10, with high and low
 * variants side by side.
 */
namespace Teltetia.Devices
{
    public enum ControlInputModes : byte
	{
		ADC = 0,
		BistableActiveHigh = 1,
		BistableActiveLow = 2,
		ToggleActiveHigh = 3,
		ToggleActiveLow = 4,
		ModeUpActiveHigh = 5,
        ModeUpActiveLow = 6,
        ModeDownActiveHigh = 7,
        ModeDownActiveLow = 8,
        Inhibit = 9,
        Inactive = 10,
    }
}
