using System;
using Teltetia.Devices;

namespace Teltetia.Core
{
    /// <summary>
    /// Represents a CobraNet Receiver object. 
    /// </summary>
    public class CobraNetReceiver : BaseEntity
    {
        /// <summary>
        /// A back reference to the owning device; nothing here adds the receiver to that device's
        /// Receivers list, so the two links must be kept in step by callers.
        /// </summary>
        private NonTeltetiaCobraNetDevice device = null;

        private byte id = 0;

        private bool enabled = false;

        private CobraNetReceiverType type;

        /// <summary>
        /// Null means no assignment; callers must check before use.
        /// </summary>
        private ReceiverAssignmentBase assignment = null;

        /// <summary>
        /// Which bundle number this receiver listens to, unsigned 16-bit, so 0 to 65535.
        /// </summary>
        private ushort bundleNumber;

        /// <summary>
        /// An int here but a byte on NonTeltetiaBundle; values above 255 cannot be copied to a bundle
        /// without loss.
        /// </summary>
        private int channelCount;

        /// <summary>
        /// Gets/sets the device
        /// </summary>
        public NonTeltetiaCobraNetDevice Device
        {
            get { return this.device; }
            set { this.device = value; }
        }

        /// <summary>
        /// Gets/sets the Id of the receiver
        /// </summary>
        public byte Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        /// <summary>
        ///  Gets/sets the Enabled status of the Locally created Cobra Audio Receiver. 
        /// </summary>
        public bool Enabled
        {
            get { return this.enabled; }
            set { this.enabled = value; }
        }

        /// <summary>
        /// Gets/sets the Cobra Audio Receiver type
        /// </summary>
        public CobraNetReceiverType Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

        /// <summary>
        /// Gets/sets the assigment of the receiver
        /// </summary>
        public ReceiverAssignmentBase Assignment
        {
            get { return this.assignment; }
            set { this.assignment = value; }
        }

        /// <summary>
        /// Gets/sets the bundleNumber
        /// </summary>
        public ushort BundleNumber
        {
            get { return bundleNumber; }
            set { bundleNumber = value; }
        }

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
