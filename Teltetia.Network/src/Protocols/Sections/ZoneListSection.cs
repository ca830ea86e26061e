/*
 * Encodes a list of zone numbers, each one byte, as a count byte, the zones and a trailing zero
 * byte. The byte constructor reads exactly count zones and does not read the terminator.
 * ConvertSectionToBytes writes the terminator after the zones. ToString and ToDisplayString print
 * the same comma-separated list under different titles.
 */
namespace Teltetia.Network.Protocols.Sections
{
    using System;
    using System.Collections.Generic;
    using System.Text;

    // Required length of packet
    public class ZoneListSection : BaseSection
    {
        /// <summary>
        /// The length is 1 header word plus the count byte, the zone bytes and the trailing zero
        /// rounded up to words, with at least one
        /// word even for an empty list.
        /// </summary>
        private const byte ZONELIST_SECTION_LENGTH = 1;
        private List<byte> _zones;

        /// <summary>
        /// For example, 4 zones give 1 + (4 + 3) / 2 = 4 words: 2 header bytes, the count, 4 zones
        /// and the zero. With no zones, (0 + 3) / 2 is already 1, so Math.Max never raises the
        /// result.
        /// </summary>
        public ZoneListSection(List<byte> zones)
            : base(Convert.ToByte(KermitSectionTags.ZoneListSection), Convert.ToUInt16(ZONELIST_SECTION_LENGTH + Math.Max((zones.Count + 3) / 2, 1)))
        {
            _zones = zones;
        }

        public ZoneListSection(byte[] bytes, int offsetToSection)
            : base(bytes, offsetToSection)
        {
            _zones = new List<byte>();
            // The count is a single byte, so at most 255 zones are read, and the buffer must hold
            // them all or indexing throws.
            uint count = bytes[offsetToSection + 2];

            for (int i = (offsetToSection + 3); i < (offsetToSection + 3 + count); i++)
            {
                _zones.Add(bytes[i]);
            }
        }

        public List<byte> ZoneList
        {
            get
            {
                return _zones;
            }
        }

        public override void ConvertSectionToBytes(byte[] bytes, int offsetToSection)
        {
            base.ConvertSectionToBytes(bytes, offsetToSection);

            // Convert.ToByte throws OverflowException for more than 255 zones.
            bytes[offsetToSection + 2] = Convert.ToByte(_zones.Count);

            int i = 0;
            for (; i < _zones.Count; i++)
            {
                bytes[offsetToSection + 3 + i] = _zones[i];
            }
            // After the loop, i equals the zone count, so the zero lands just past the last zone.
            // An empty list writes the zero at offset 3.
            bytes[offsetToSection + 3 + i] = 0;
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder("Zonelist Section: \r\n");
            builder.Append("\t Zonelist: ");
            int i = 0;
            // Every zone but the last gets a trailing comma. The Count check below keeps an empty
            // list from indexing element 0.
            for (; i < _zones.Count - 1; i++)
            {
                builder.Append(_zones[i].ToString() + ", ");
            }
            if (_zones.Count > 0)
            {
                builder.Append(_zones[i]);
            }
            return builder.ToString();
        }

        public string ToDisplayString()
        {
            StringBuilder builder = new StringBuilder("Zonelist: ");
            int i = 0;
            for (; i < _zones.Count - 1; i++)
            {
                builder.Append(_zones[i].ToString() + ", ");
            }
            if (_zones.Count > 0)
            {
                builder.Append(_zones[i]);
            }
            return builder.ToString();
        }


    }

}
