/*
 * A metering consumer that gives a world, a target device and a uint mask, receives metering data
 * lists and reports whether it still shows metering.
 */
using System.Collections.Generic;
using Teltetia.Devices;

namespace Teltetia.Network.Metering
{
    public interface IMeteringSink
    {
        byte WorldId { get; }
        DeviceTypeId GetMeteringTargetDevice();
        uint GetMeteringMask();
        void NotifyMeteringDataArrived(List<BaseMeteringData> meterData);
        bool IsMeteringSinkStillShowingMetering();
    }
}
