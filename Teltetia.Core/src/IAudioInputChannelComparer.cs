using System;
using System.Collections.Generic;
using Teltetia.Devices;

namespace Teltetia.Core
{
    /// <summary>
    /// Defines a specialized comparer to be used when sorting/searching input channel lists.
    /// </summary>
    public class IAudioInputChannelComparer : Comparer<IAudioInputChannel>
    {
        /// <summary>
        /// Orders by device type, then device id, then bundle, then bundle channel, then source type.
        /// It returns 0 only when all five match. Null arguments are not handled.
        /// </summary>
        public override int Compare(IAudioInputChannel x, IAudioInputChannel y)
        {
            if (x.DeviceTypeId.DeviceType.CompareTo(y.DeviceTypeId.DeviceType) != 0)
            {
                return x.DeviceTypeId.DeviceType.CompareTo(y.DeviceTypeId.DeviceType);
            }

            if (x.DeviceTypeId.DeviceId.CompareTo(y.DeviceTypeId.DeviceId) != 0)
            {
                return x.DeviceTypeId.DeviceId.CompareTo(y.DeviceTypeId.DeviceId);
            }

            if (x.Bundle.CompareTo(y.Bundle) != 0)
            {
                return x.Bundle.CompareTo(y.Bundle);
            }

            if (x.BundleChannel.CompareTo(y.BundleChannel) != 0)
            {
                return x.BundleChannel.CompareTo(y.BundleChannel);
            }


            if (x.SourceType.CompareTo(y.SourceType) != 0)
            {
                return x.SourceType.CompareTo(y.SourceType);
            }

            // Equal, so return 0.
            return 0;
        }
    }
}
