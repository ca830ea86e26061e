/*
 * XML serialization shapes for the list of auto-repeating announcements that
 * VTPSession.QueryActiveAutoRepeatMessageList deserializes from the host's reply.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Teltetia.Network.VTP
{
    [System.Serializable]
    public class AutoRepeatMessageList
    {
        /// <summary>
        /// Each entry is read from a repeated AutoRepeatMessage element placed directly under the
        /// root, with no wrapping collection element.
        /// </summary>
        [XmlElement("AutoRepeatMessage")]
        public List<AutoRepeatMessage> AutoRepeatMessages;
    }

    [System.Serializable]
    public class AutoRepeatMessage
    {
        private uint id;
        private string repeatCount;
        private ushort repeatInterval;
        private uint playbackCount;

        /// <summary>
        /// The id comes from an XML attribute; the other properties map to child elements named
        /// after the properties.
        /// </summary>
        [XmlAttribute("id")]
        public uint Id
        {
            get { return id; }
            set { id = value; }
        }

        public string RepeatCount
        {
            get { return repeatCount; }
            set { repeatCount = value; }
        }

        public ushort RepeatInterval
        {
            get { return repeatInterval; }
            set { repeatInterval = value; }
        }

        public uint PlaybackCount
        {
            get { return playbackCount; }
            set { playbackCount = value; }
        }
    }
}
