using System.Collections.Generic;

using Teltetia.Framework;
using Teltetia.Resource;

namespace Teltetia.Core
{
    /// <summary>
    /// Ties one LSI16e output channel to the devices whose state it shows.
    /// </summary>
    public class LSI16eIndicatorAssignment : DeviceEntity
    {
        // The Output Channel on the LSI16e to which this Indicator Assignment is related
        private byte indicatorChannel;
        // Any devices currently assigned to this Indicator Channel
        private List<DeviceIndicatedByAnLSI16eIndicator> assignedDevices;

        public LSI16eIndicatorAssignment()
            : base()
        {
            assignedDevices = new List<DeviceIndicatedByAnLSI16eIndicator>();
        }    
        
        /// <summary>
        /// Chains to the default constructor so the assigned-device list always exists before the
        /// channel is set.
        /// </summary>
        public LSI16eIndicatorAssignment(LSI lsi, byte channel)
            : this()
        {
            HardwareDevice = lsi;
            indicatorChannel = channel;
        }

        public List<DeviceIndicatedByAnLSI16eIndicator> AssignedDevices
        {
            get { return assignedDevices; }
        }

        public byte IndicatorChannel
        {
            get { return indicatorChannel; }
            set { indicatorChannel = value; }
        }
    }
}
