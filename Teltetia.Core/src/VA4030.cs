using System;
using Teltetia.Devices;
using Teltetia.Resource;

namespace Teltetia.Core
{
    /// <summary>
    /// Small amplifier model with four channels.
    /// </summary>
    [Serializable]
    public class VA4030 : SmallAmplifier
    {
        /// <summary>
        /// Get the device type.
        /// </summary>
        public override DeviceType DeviceType
        {
            get { return DeviceType.VA4030; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public VA4030()
            : base()
        {
            // One ground-fault alarm flag per channel, four in all, each starting false.
            this.channelGroundFaultTriggersAlarmList.AddRange(new bool[4]); 
        }

        /// <summary>
        /// Gets the device type as a string.
        /// </summary>
        public override string GetDeviceTypeString()
        {
            // The e variant gets its own display name.
            return ( !IsAnEVariant ) ? Resources.IdVA4030 : Resources.IdVA4030e;
        }
    }
}
