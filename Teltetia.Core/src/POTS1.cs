using System;
using Teltetia.Devices;
using Teltetia.Resource;

namespace Teltetia.Core
{
    /// <summary>
    /// This class represents a POTS interface.
    /// </summary>
    [Serializable]
    public class POTS1 : TelcoDevice
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public POTS1() : base()
        {
        }

        /// <summary>
        /// The device type is fixed to POTS.
        /// </summary>
        public override DeviceType DeviceType => DeviceType.POTS1;

        public override string GetDeviceTypeString()
        {
            return Resources.IdPOTS1;
        }
    }
}
