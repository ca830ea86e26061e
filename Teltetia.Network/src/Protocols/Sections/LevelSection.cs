/*
 * Sends or receives one unsigned 16-bit level as a big-endian field right after the section
 * header.
 */
namespace Teltetia.Network.Protocols.Sections
{
    using System;
    using System.Text;
    using Teltetia.BinaryUtils;

    // Required length of packet
    public class LevelSection : BaseSection
    {
        /// <summary>
        /// Two words: the header and the level.
        /// </summary>
        private const byte LEVEL_SECTION_LENGTH = 2;
        private ushort _level;

        public LevelSection(ushort level)
            : base(Convert.ToByte(KermitSectionTags.LevelSection), LEVEL_SECTION_LENGTH)
        {
            _level = level;
        }


        public LevelSection(byte[] bytes, int offsetToSection) : base(bytes, offsetToSection)
        {
            _level = BigEndian.ExtractUInt16(bytes, offsetToSection + 2);
        }

        public ushort Level { get { return _level; } }

        public override void ConvertSectionToBytes(byte[] bytes, int offsetToSection)
        {
            base.ConvertSectionToBytes(bytes, offsetToSection);
            // The level goes at offset 2, the same place the byte constructor reads it from.
            BigEndian.InsertBytes(Level, bytes, offsetToSection + 2);
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder("Level Section: \r\n");
            builder.Append("\t Level: " + _level.ToString());
            return builder.ToString();
        }

        /// <summary>
        /// A one-line form without the section title, for display next to other sections.
        /// </summary>
        public string ToDisplayString()
        {
            return "Level: " + _level.ToString();
        }


    }

}
