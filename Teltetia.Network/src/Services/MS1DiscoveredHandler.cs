using Teltetia.Devices;
using Teltetia.Network.Config;
using Teltetia.Network.Firmware;

namespace Teltetia.Network.Services
{
	/// <summary>
	/// Raised once a message server answers discovery with the device identity that was asked for;
	/// a mismatch or a failure raises a separate event instead.
	/// Gives the MS1's configuration, firmware and FTPS support in one callback.
	/// </summary>
	public delegate void MS1DiscoveredHandler(byte world, DeviceTypeId deviceTypeId, ConfigId configVersion, bool configIsValid, FirmwareVersion firmwareVersion, bool ftpsSupported);
}
