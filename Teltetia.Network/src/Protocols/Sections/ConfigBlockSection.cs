/*
 * Wraps a configuration block in a tagged section. On receipt it chooses between a block built by
 * ConfigBlockFactory and a ConfigBlockGUIDStructure. In both directions the block does its own
 * byte work at offset 2, just past the section header.
 */
namespace Teltetia.Network.Protocols.Sections
{
    using System;
    using System.Text;
    using Teltetia.Network.Config;

    public class ConfigBlockSection : BaseSection
    {
        private const byte CONFIG_BLOCK_SECTION_LENGTH = 1;

        ConfigStructure _configBlock;

        /// <summary>
        /// The length is one header word plus the block's byte length rounded up to words. For
        /// example, a 15-byte block gives 1 + 8 = 9 words.
        /// </summary>
        public ConfigBlockSection(ConfigStructure configBlock)
            : base(Convert.ToByte(KermitSectionTags.ConfigBlockSection), Convert.ToUInt16(CONFIG_BLOCK_SECTION_LENGTH + (configBlock.GetByteLength() + 1) / 2))
        {
            _configBlock = configBlock;
        }

        public ConfigBlockSection(byte[] bytes, int offsetToSection)
            : base(bytes, offsetToSection)
        {
            _configBlock = null;
            // Config Block has to be more than 14 bytes
            if ((this.SectionLength - 1) * 2 > 14)
            {
                // The payload is (SectionLength - 1) * 2 bytes. For example, a length of 8 gives
                // 14 bytes, which skips the factory and goes straight to the GUID fallback.
                try
                {
                    _configBlock = ConfigBlockFactory.GenerateConfigBlock(bytes, offsetToSection + 2);
                }
                catch (ConfigBlockInvalidBytesException)
                {
                }
            }

            // Reached when the payload is 14 bytes or less, when the factory threw
            // ConfigBlockInvalidBytesException, or when it returned null. Any other exception from
            // the factory propagates out of the constructor.
            if (_configBlock == null)
            {
                _configBlock = new ConfigBlockGUIDStructure(bytes, offsetToSection + 2);
            }
        }

        public ConfigStructure ConfigBlock
        {
            get
            {
                return _configBlock;
            }
        }

        public override void ConvertSectionToBytes(byte[] bytes, int offsetToSection)
        {
            base.ConvertSectionToBytes(bytes, offsetToSection);
            _configBlock.ConvertBlockToBytes(bytes, offsetToSection + 2);
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder("Config Block Section: \r\n");
            builder.Append("\r\n\t Config Block: " + ConfigBlock.ToString());
            return builder.ToString();
        }



    }
}
