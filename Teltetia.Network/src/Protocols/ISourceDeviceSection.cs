/*
 * Lets callers get a SourceDeviceSection through the DeviceSection property.
 */
using Teltetia.Network.Protocols.Sections;

namespace Teltetia.Network.Protocols
{
    public interface ISourceDeviceSection
    {
        SourceDeviceSection DeviceSection { get; }
    }
}
