using System;
using Teltetia.Devices;
using Teltetia.Resource;

namespace Teltetia.Core
{
    /// <summary>
    /// Represents the VA-8600 hardware unit.
    /// </summary>
    [Serializable]
    public class VA8600 : NetworkedAmplifierProcessor
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public VA8600() {}

        /// <summary>
        /// Get the device type.
        /// </summary>
        public override DeviceType DeviceType
        {
            // Output channels come from the networked amplifier processor base, which
            // GetDeviceAudioOutputChannel relies on.
            get { return DeviceType.VA8600; }
        }

        /// <summary>
        /// Gets the device type as a string.
        /// </summary>
        public override string GetDeviceTypeString()
        {
            return Resources.IdVA8600;
        }
    }
}
