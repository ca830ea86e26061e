using System;
using Teltetia.Devices;
using Teltetia.Resource;

namespace Teltetia.Core
{
    /// <summary>
    /// Small amplifier model with two channels.
    /// </summary>
    [Serializable]
    public class VA2060 : SmallAmplifier
    {
        /// <summary>
        /// Get the device type.
        /// </summary>
        public override DeviceType DeviceType
        {
            get { return DeviceType.VA2060; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public VA2060()
            : base()
        {
            // One ground-fault alarm flag per channel, two in all, each starting false.
            this.channelGroundFaultTriggersAlarmList.AddRange( new bool[2] );
        }

        /// <summary>
        /// Gets the device type as a string.
        /// </summary>
        public override string GetDeviceTypeString()
        {
            // The e variant gets its own display name.
            return ( !IsAnEVariant ) ? Resources.IdVA2060 : Resources.IdVA2060e;
        }
    }
}
