/*
 * Logic states at which a digital control input counts as active, plain or toggled.
 */
namespace Teltetia.Devices
{
	public enum DigitalControlInputActiveLogicStates
	{
		Low = 0,
		High = 1,
		ToggleLow = 2,
		ToggleHigh = 3,
	}
}
