/*
 * Stores one TTS1 entry for XML as an element named TTS1, holding a byte id, a name, a
 * description, an IP address string and a hardware flag. An entry is built either by XmlSerializer
 * through the parameterless constructor and setters or by the full constructor. IsEqualTo compares
 * two entries field by field.
 */
using System;
using System.Xml.Serialization;

namespace Teltetia.Core.Xml
{
    [XmlType("TTS1")]
    [Serializable]
    public class TTS1XmlProxy
    {
        private byte id;
        private string name;
        private string description;
        private string ipAddress;
        private bool isNewHardware;

        /// <summary>
        /// XmlSerializer needs this constructor; all the strings stay null until they are set.
        /// </summary>
        public TTS1XmlProxy()
        {

        }

        public TTS1XmlProxy(byte id, string name, string description, string ipAddress, bool isNewHardware)
        {
            this.id = id;
            this.name = name;
            this.description = description;
            this.ipAddress = ipAddress;
            this.isNewHardware = isNewHardware;
        }

        /// <summary>
        /// Id is a byte, so its values are limited to 0–255.
        /// </summary>
        public byte Id
        {
            get
            {
                return id;
            }

            set
            {
                id = value;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        public string Description
        {
            get
            {
                return description;
            }

            set
            {
                description = value;
            }
        }

        /// <summary>
        /// The address is kept as a plain string and is not parsed or validated here.
        /// </summary>
        public string IPAddress
        {
            get
            {
                return ipAddress;
            }

            set
            {
                ipAddress = value;
            }
        }

        public bool IsNewHardware
        {
            get
            {
                return isNewHardware;
            }

            set
            {
                isNewHardware = value;
            }
        }

        /// <summary>
        /// Two entries match only if all their fields match.
        /// </summary>
        public bool IsEqualTo(TTS1XmlProxy tts1XmlProxy)
        {
            // The string fields use ==, an ordinal comparison in which null equals null but not
            // the empty string, and tts1XmlProxy must not be null.
            return Id == tts1XmlProxy.Id && Name == tts1XmlProxy.Name && Description == tts1XmlProxy.Description &&
                IPAddress == tts1XmlProxy.IPAddress && IsNewHardware == tts1XmlProxy.IsNewHardware;
        }
    }
}
