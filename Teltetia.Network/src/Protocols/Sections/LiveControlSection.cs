/*
 * Wraps a live-control configuration block in a tagged section. LiveControlBlockFactory decodes
 * the block on receipt, and the block writes itself at offset 2 when sending. The section length
 * comes from ComputeLengthOfSection, which pads the section to an even number of words.
 */
namespace Teltetia.Network.Protocols.Sections
{
    using System;
    using System.Text;
    using Teltetia.Network.Config;
    using Teltetia.Network.LiveControl;

    public class LiveControlSection : BaseSection
    {
        private const byte LIVE_CONTROL_VALUES_SECTION_LENGTH = 1;

        ConfigBlockLiveControl _liveControlBlock;

        public LiveControlSection(ConfigBlockLiveControl liveControlBlock)
            : base(Convert.ToByte(KermitSectionTags.LiveControlSection), ComputeLengthOfSection(liveControlBlock))
        {
            _liveControlBlock = liveControlBlock;
        }

        public LiveControlSection(byte[] bytes, int offsetToSection)
            : base(bytes, offsetToSection)
        {
            _liveControlBlock = LiveControlBlockFactory.GenerateLiveControlConfigBlock(bytes, offsetToSection + 2);
        }

        public ConfigBlockLiveControl LiveControlBlock
        {
            get
            {
                return _liveControlBlock;
            }
        }

        public override void ConvertSectionToBytes(byte[] bytes, int offsetToSection)
        {
            base.ConvertSectionToBytes(bytes, offsetToSection);
            // The block writes its own bytes from offset 2, just past the section header.
            _liveControlBlock.ConvertBlockToBytes(bytes, offsetToSection + 2);
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder("Live Control Values Section: \r\n");
            // When there is no block, only the section title is returned.
            if (this.LiveControlBlock != null)
            {
                builder.Append("\r\n\t Live Control Block: " + LiveControlBlock.ToString());
            }
            return builder.ToString();
        }

        /// <summary>
        /// Adds one header word to the block's byte length rounded up to words, then rounds an odd
        /// total up to even. For example, a 5-byte block gives 1 + 3 = 4 words. A 7-byte block
        /// gives 1 + 4 = 5, which is raised to 6.
        /// </summary>
        public static ushort ComputeLengthOfSection(ConfigStructure configStructure)
        {
            ushort length = Convert.ToUInt16(LIVE_CONTROL_VALUES_SECTION_LENGTH + (configStructure.GetByteLength() + 1) / 2);

            if (length % 2 != 0)
            {
                length++;
            }

            return length;
        }
    }

}
