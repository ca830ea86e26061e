/*
 * Option module types a GPIO1 can hold; IM16 is the only one.
 */
namespace Teltetia.Devices
{
	public enum GPIO1OptionModuleTypes
	{
		IM16 = 0,
	}
}
