/*
 * Broad device families, with None at zero as the default value.
 */
namespace Teltetia.Devices
{
	public enum DeviceFamily
	{
		None,
		Input,
		Output,
		Controller,
		Processor,
	}
}
