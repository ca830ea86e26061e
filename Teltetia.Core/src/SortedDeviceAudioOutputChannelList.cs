using System;

using Teltetia.Framework;
using Teltetia.Devices;
using Teltetia.Resource;

namespace Teltetia.Core
{
    [Serializable]
    public class SortedDeviceAudioOutputChannelList : SortedBaseList<DeviceAudioOutputChannel>
    {
        #region API

        /// <summary>
        /// Compares two Device Audio Output Channels
        /// </summary>
        /// <param name="x">First Device Audio Output Channel.</param>
        /// <param name="y">Second Device Audio Output Channel.</param>
        /// <returns>A negative value if x is before y; 0 if equal; a positive value if x is after y.</returns>
        protected override int Compare(DeviceAudioOutputChannel x, DeviceAudioOutputChannel y)
        {
            // Orders by channel number only; two channels with the same number compare as equal.
            return (x.ChannelNumber.CompareTo(y.ChannelNumber));
        }

        #endregion
    }
}
