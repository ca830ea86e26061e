/*
 * Callback that pairs a metering sink with the data that arrived for it.
 */
using System.Collections.Generic;

namespace Teltetia.Network.Metering
{
    public delegate void MeteringDataArrivedHandler(IMeteringSink sink, List<BaseMeteringData> meteringData);
}
