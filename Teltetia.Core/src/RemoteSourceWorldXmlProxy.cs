using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Teltetia.Core
{
    /// <summary>
    /// xml proxy class for live interworld paging incoming configuration
    /// </summary>
    [Serializable]
    public class RemoteSourceWorldXMLProxy
    {
        /// <summary>
        /// Written as an XML attribute within the byte range 0 to 255.
        /// </summary>
        private byte id;
        
        private List<PageCodeXMLProxy> pageCodes;

        /// <summary>
        ///  Constructor
        /// </summary>
        public RemoteSourceWorldXMLProxy()
        {
        }

        /// <summary>
        ///  Gets/sets the remote source id
        /// </summary>
        [XmlAttribute]
        public byte Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        ///  Gets/sets the incoming page codes
        /// </summary>
        [XmlArrayItem("PageCode")]
        public List<PageCodeXMLProxy> PageCodes
        {
            // Null until assigned; each element is written as a "PageCode" element.
            get { return pageCodes; }
            set { pageCodes = value; }
        }
    }
}
