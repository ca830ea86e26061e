/*
 * Callback that takes one list of metering data, with no sink attached.
 */
using System.Collections.Generic;

namespace Teltetia.Network.Metering
{
    public delegate void NotifyMeteringDelegate(List<BaseMeteringData> meterData);
}
