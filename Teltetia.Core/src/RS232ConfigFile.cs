/*
 * Stores an RS232 configuration as serialized XML bytes and deserializes them into an
 * RS232XmlProxy the first time XmlProxy is read, then caches that proxy.
 */
using System;
using System.IO;
using Teltetia.Core.Xml;
using Teltetia.Framework;
using Teltetia.Framework.Xml;

namespace Teltetia.Core
{
    [Serializable]
    public class RS232ConfigFile : BaseEntity
    {
        private byte[] xmlBytes;
        private RS232XmlProxy proxy;

        public byte[] XmlBytes
        {
            get
            {
                return xmlBytes;
            }
            set
            {
                xmlBytes = value;
            }
        }

        public RS232XmlProxy XmlProxy
        {
            get
            {
                // A proxy already held is returned as it is, so bytes set later do not refresh it,
                // and setting XmlProxy does not write back to XmlBytes.
                if ((proxy == null) && (xmlBytes != null))
                {
                    proxy = GenericXmlStreamer.RunDeSerialization<RS232XmlProxy>(new MemoryStream(xmlBytes));
                }
                return (proxy);
            }
            set
            {
                proxy = value;
            }
        }
    }
}
