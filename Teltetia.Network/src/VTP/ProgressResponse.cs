/*
 * XML serialization shape for a Status root element carrying a numeric id and a state string, both
 * mapped to child elements named after the properties.
 */
using System;
using System.Xml.Serialization;

namespace Teltetia.Network.VTP
{
    [XmlRoot("Status")]
    [System.Serializable]
    public class ProgressResponse
    {
        private uint id;
        private string state;

       
        public uint Id
        {
            get { return id; }
            set { id = value; }
        }

        public string State
        {
            get { return state; }
            set { state = value; }
        }
    }
}
