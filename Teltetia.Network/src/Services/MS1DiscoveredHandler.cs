using Teltetia.Devices;
using Teltetia.Network.Config;
using Teltetia.Network.Firmware;

namespace Teltetia.Network.Services
{
    /// <summary>
    /// Gives the MS1's configuration, firmware and FTPS support in one callback.
    /// </summary>
    public delegate void MS1DiscoveredHandler(byte world, DeviceTypeId device, ConfigId configVersion, bool configIsValid, FirmwareVersion firmwareVersion, bool ftpsSupported);
}
