using System;
using Teltetia.Network;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Teltetia.Core
{
    /// <summary>
    /// A Non-Teltetia Bundle is a Non-Teltetia CobraNet source of 2-8 channels.
    /// </summary>
    public class NonTeltetiaBundle : WorldEntity
    {
        private CobraNetBundleTypes type;
        /// <summary>
        /// Gets/sets the bundle type
        /// </summary>
        public CobraNetBundleTypes Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

        /// <summary>
        /// Unsigned 16-bit, so bundle numbers run from 0 to 65535.
        /// </summary>
        private UInt16 bundleNumber;
        /// <summary>
        /// Gets/sets the bundle number
        /// </summary>
        public UInt16 BundleNumber
        {
            get { return this.bundleNumber; }
            set { this.bundleNumber = value; }
        }

        /// <summary>
        /// Stored as a byte; the class summary expects 2 to 8 channels, but this setter does not
        /// enforce it.
        /// </summary>
        private byte channelCount;
        /// <summary>
        /// Gets/sets the channel count
        /// </summary>
        public byte ChannelCount
        {
            get { return this.channelCount; }
            set { this.channelCount = value; }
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

        /// <summary>
        /// Display name for the bundle, which shows its number
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Example: bundle 300 named "Lobby" shows as "[300] Lobby; " followed by the type's
            // description text.
            return string.Format("[{0}] {1}; {2}", this.bundleNumber, this.Name, EnumHelper.GetDescription(this.type));
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public NonTeltetiaBundle()
        {
        }
    }
}
