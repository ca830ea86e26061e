using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Teltetia.Core
{
    /// <summary>
    /// xml proxy class for live interworld paging outgoing configuration
    /// </summary>
    [Serializable]
    public class RemoteDestinationWorldXMLProxy
    {
        /// <summary>
        /// Written as an XML attribute and held in a byte, so values run from 0 to 255; a larger
        /// value in the file fails deserialization.
        /// </summary>
        private byte id;
        
        private List<MS1ePeerXMLProxy> ms1ePeerIds;

        /// <summary>
        ///  Constructor
        /// </summary>
        public RemoteDestinationWorldXMLProxy()
        {
        }


        /// <summary>
        /// Gets/sets the remote destination id
        /// </summary>
        [XmlAttribute]
        public byte Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Gets/sets the incoming page ids
        /// </summary>
        [XmlArrayItem("Peer")]
        public List<MS1ePeerXMLProxy> MS1ePeerIds
        {
            // Null until assigned; each element is written as a "Peer" element.
            get { return ms1ePeerIds; }
            set { ms1ePeerIds = value; }
        }
    }
}
