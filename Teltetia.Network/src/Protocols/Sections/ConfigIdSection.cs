/*
 * Carries a world byte and a ConfigId as a fixed-size section. Both directions go through
 * ConfigStructureConfigID at offset 2. The byte constructor reads one from the buffer and keeps
 * its two values, and ConvertSectionToBytes builds a fresh one from them to write.
 */
namespace Teltetia.Network.Protocols.Sections
{
    using System;
    using Teltetia.Network.Config;
    using System.Text;

    public class ConfigIdSection : BaseSection
    {
        /// <summary>
        /// Fixed at 9 two-byte words including the header, whatever the ConfigId holds.
        /// </summary>
        private const byte CONFIG_ID_SECTION_LENGTH = 9;

        ConfigId _configId;
        byte _world;

        public ConfigIdSection(byte world, ConfigId configId)
            : base(Convert.ToByte(KermitSectionTags.ConfigIdSection), CONFIG_ID_SECTION_LENGTH)
        {
            _world = world;
            _configId = configId;
        }

        public ConfigIdSection(byte[] bytes, int offsetToSection)
            : base(bytes, offsetToSection)
        {
            ConfigStructureConfigID configIDBlock = new ConfigStructureConfigID(bytes, offsetToSection + 2);
            _configId = configIDBlock.ConfigId;
            _world = configIDBlock.World;
        }

        public byte World
        {
            get
            {
                return _world;
            }
        }

        public ConfigId ConfigId
        {
            get
            {
                return _configId;
            }
        }

        public override void ConvertSectionToBytes(byte[] bytes, int offsetToSection)
        {
            base.ConvertSectionToBytes(bytes, offsetToSection);
            // A new ConfigStructureConfigID is made on each call, so the bytes written follow
            // World and the stored ConfigId.
            new ConfigStructureConfigID(World, _configId).ConvertBlockToBytes(bytes, offsetToSection + 2);
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder("Config Id Section: \r\n");
            builder.Append("\t World: " + World.ToString() + "\r\n");
            builder.Append("\t " + ConfigId.ToString());
            return builder.ToString();
        }
    }
}
