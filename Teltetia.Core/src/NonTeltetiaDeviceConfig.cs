using Teltetia.Network;

namespace Teltetia.Core
{
    /// <summary>
    /// Non-Teltetia CobraNet Device Configuration
    /// </summary>
    public class NonTeltetiaDeviceConfig : WorldEntity
    {
        /// <summary>
        /// The raw bytes are held separately from Proxy; setting XmlBytes does not refresh the
        /// proxy.
        /// </summary>
        private byte[] bytes;
        /// <summary>
        /// Gets/sets the config bytes
        /// </summary>
        public byte[] XmlBytes
        {
            get { return this.bytes; }
            set { this.bytes = value; }
        }

        private NonTeltetiaDeviceXmlProxy proxy;
        /// <summary>
        /// Gets the config proxy
        /// </summary>
        public NonTeltetiaDeviceXmlProxy Proxy
        {
            get { return this.proxy; }
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public NonTeltetiaDeviceConfig()
        {
            // Proxy has no setter, so this instance exists for the object's whole life and callers
            // change it in place.
            this.proxy = new NonTeltetiaDeviceXmlProxy();
        }
    }
}
