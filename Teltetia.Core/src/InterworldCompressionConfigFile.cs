using System;
using System.IO;

using Teltetia.Framework.Xml;

using Teltetia.Core.Xml;

namespace Teltetia.Core
{
    /// <summary>
    /// Holds the interworld compression configuration as raw XML bytes, with a deserialized view
    /// built on demand.
    /// </summary>
    [Serializable]
    public class InterworldCompressionConfigFile : WorldEntity
    {
        private byte[] xmlBytes;
        private InterworldCompressionXmlProxyList proxy;

        public byte[] XmlBytes
        {
            get { return xmlBytes; }
            set { xmlBytes = value; proxy = null; }
        }

        public InterworldCompressionXmlProxyList XmlProxy
        {
            // The proxy is deserialized on first read and then cached until XmlBytes is set
            // again. If the bytes are null, null is returned.
            get
            {
                if (proxy == null && xmlBytes != null)
                    proxy = GenericXmlStreamer.RunDeSerialization<InterworldCompressionXmlProxyList>(new MemoryStream(xmlBytes));

                return proxy;
            }
            set { proxy = value; }
        }
    }
}
