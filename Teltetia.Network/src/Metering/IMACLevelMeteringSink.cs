/*
 * A metering consumer that names its target device and MAC address, gives a uint mask, receives
 * lists of metering data and reports whether it still shows metering.
 */
using System.Collections.Generic;
using Teltetia.Devices;

namespace Teltetia.Network.Metering
{
    public interface IMACLevelMeteringSink
    {
        byte WorldId { get; }
        DeviceTypeId GetMeteringTargetDevice();
        byte[] GetMeteringTargetMACAddress();
        uint GetMeteringMask();
        void NotifyMeteringDataArrived(List<BaseMeteringData> meterData);
        bool IsMeteringSinkStillShowingMetering();
    }
}
