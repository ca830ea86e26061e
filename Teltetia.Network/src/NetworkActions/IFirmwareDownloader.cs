/*
 * Exposes a downloader's NetworkAction together with the target device and world byte.
 */
using Teltetia.BinaryUtils;
using Teltetia.Devices;
using Teltetia.Network.Firmware;

namespace Teltetia.Network.NetworkActions
{
    public interface IFirmwareDownloader
    {
        NetworkAction NetworkAction { get; }

        DeviceTypeId Device { get; }
        byte World { get; }
    }
}
