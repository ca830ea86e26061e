using System;
using Teltetia.Devices;

namespace Teltetia.Core
{
    /// <summary>
    /// Represents a CobraNet Transmitter object. 
    /// </summary>
    public class CobraNetTransmitter : BaseEntity
    {
        /// <summary>
        /// A back reference to the owner; it is not added to Transmitters automatically, so both
        /// sides must be set by the caller.
        /// </summary>
        private NonTeltetiaCobraNetDevice device = null;
        /// <summary>
        /// Gets/sets the device
        /// </summary>
        public NonTeltetiaCobraNetDevice Device 
        {
            get { return this.device; }
            set { this.device = value; }
        }

        private byte id = 0;
        /// <summary>
        /// Gets/sets the transmitter id
        /// </summary>
        public byte Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        private bool enabled = false;
        /// <summary>
        /// Gets/sets whether the tranmitter is enabled
        /// </summary>
        public bool Enabled
        {
            get { return this.enabled; }
            set { this.enabled = value; }
        }

        private CobraNetTransmitterType type;
        /// <summary>
        /// Gets/sets the transmitter type
        /// </summary>
        public CobraNetTransmitterType Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

        /// <summary>
        /// Null means unassigned; callers must check before use.
        /// </summary>
        private TransmitterAssignmentBase assignment = null;
        /// <summary>
        /// Gets/sets the transmitter assignment
        /// </summary>
        public TransmitterAssignmentBase Assignment
        {
            get { return this.assignment; }
            set { this.assignment = value; }
        }

        /// <summary>
        /// The bundle this transmitter sends on, 0 to 65535.
        /// </summary>
        private ushort bundleNumber;
        /// <summary>
        /// Gets/sets the bundle number
        /// </summary>
        public ushort BundleNumber
        {
            get { return bundleNumber; }
            set { bundleNumber = value; }
        }

        /// <summary>
        /// An int, wider than a bundle's byte channel count.
        /// </summary>
        private int channelCount;
        /// <summary>
        /// Gets/sets the channel count
        /// </summary>
        public int ChannelCount
        {
            get { return channelCount; }
            set { channelCount = value; }
        }

    }
}
