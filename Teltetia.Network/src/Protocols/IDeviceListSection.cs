/*
 * Lets callers get a DeviceListSection from any implementing type.
 */
using Teltetia.Network.Protocols.Sections;

namespace Teltetia.Network.Protocols
{
    public interface IDeviceListSection
    {
         DeviceListSection DeviceListSection { get; }
    }
}
