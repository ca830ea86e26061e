using System;
using System.Collections.Generic;
using Teltetia.Devices;

namespace Teltetia.Core
{
    /// <summary>
    /// Object representing a generic CobraNet device. 
    /// </summary>
    public class NonTeltetiaCobraNetDevice : WorldEntity
    {
        /// <summary>
        /// Construction
        /// </summary>
        public NonTeltetiaCobraNetDevice()
        {
            // Created up front so Transmitters and Receivers are never null; there are no setters,
            // so callers change the lists in place.
            this.transmitters = new List<CobraNetTransmitter>();
            this.receivers = new List<CobraNetReceiver>();
        }

        private string description;
        /// <summary>
        /// Gets/sets the description
        /// </summary>
        public string Description
        {
            get { return this.description; }
            set { this.description = value; }
        }

        private NonTeltetiaCobraNetDeviceType type;
        /// <summary>
        /// Gets/sets the device type
        /// </summary>
        public NonTeltetiaCobraNetDeviceType Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

        private List<CobraNetTransmitter> transmitters = null;
        /// <summary>
        /// Gets the transmitters
        /// </summary>
        public List<CobraNetTransmitter> Transmitters
        {
            get { return this.transmitters; }
        }

        private List<CobraNetReceiver> receivers = null;
        /// <summary>
        /// Gets the receivers
        /// </summary>
        public List<CobraNetReceiver> Receivers
        {
            get { return this.receivers; }
        }

        /// <summary>
        /// Set separately from the transmitter list; nothing here keeps it equal to the sum of the
        /// transmitters' channel counts.
        /// </summary>
        private int transmitChannelCount;
        /// <summary>
        /// Gets/sets the tramsit channel count
        /// </summary>
        public int TransmitChannelCount
        {
            get { return transmitChannelCount; }
            set { transmitChannelCount = value; }
        }

        /// <summary>
        /// Likewise independent of the receivers' channel counts.
        /// </summary>
        private int receiveChannelCount;
        /// <summary>
        /// Gets/sets the receive channel count
        /// </summary>
        public int ReceiveChannelCount
        {
            get { return receiveChannelCount; }
            set { receiveChannelCount = value; }
        }
    }
}
