/*
 * Carries one zone's id, name and description as a "Zone" XML type, with a parameterless
 * constructor for XmlSerializer. Its IsEqualTo lets TTSSequenceXMLProxy match zones between two
 * sequences.
 */
using System;
using System.Xml.Serialization;

namespace Teltetia.Core.Xml
{
    /// <summary>
    /// Used for XML serialisation process of sequence zone
    /// </summary>
    [Serializable, XmlType("Zone")]
    public class TTSSequenceZoneXMLProxy
    {
        #region Variables
            private byte _zoneId;
            private string _name;
            private string _description;
        #endregion

        #region Constructors
        public TTSSequenceZoneXMLProxy() { }
        public TTSSequenceZoneXMLProxy(byte zoneId, string name, string description)
        {
            _zoneId = zoneId;
            _name = name;
            _description = description;
        }
        #endregion

        #region Properties

        public byte ZoneId
        {
            get => _zoneId;
            set => _zoneId = value;
        }

        public string Name
        {
            get => _name;
            set => _name = value;
        }

        public string Description
        {
            get => _description;
            set => _description = value;
        }
        #endregion

        /// <summary>
        /// Compares all three values. The strings use ==, which compares text ordinally and treats
        /// two nulls as equal. The argument must be non-null.
        /// </summary>
        public bool IsEqualTo(TTSSequenceZoneXMLProxy zone)
        {
            if (ZoneId == zone.ZoneId && Name == zone.Name && Description == zone.Description)
                return true;
            else
                return false;
        }
    }
}
