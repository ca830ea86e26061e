/*
 * Serialises and parses a background-input configuration block that names a bundle and its eight
 * channels. The data constructor stores the caller's values and computes the CRC, while the
 * byte-image constructor passes the image to the base class. ConvertBlockToBytes and
 * LoadBytesToBlock walk the same fixed layout after the base part: a 31-byte name, a 100-byte
 * description, a 2-byte bundle, then eight 31-byte channel names, each followed by a 1-byte active
 * flag. GetByteLength reports that fixed size plus the base length, rounded up to an even number.
 */
using Teltetia.Devices;
using Teltetia.BinaryUtils;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Teltetia.Network.Config
{
    /// <summary>
    /// Background-music input block for one bundle. The bundle number also serves as the specific
    /// id, and the body always holds exactly eight channels.
    /// </summary>
    public class ConfigBlockAudiaBackgroundInput : ConfigBlockBase
    {
        #region Constructors

        /// <summary>
        /// Both lists must have at least 8 entries, or ConvertBlockToBytes throws when it
        /// serialises.
        /// </summary>
        public ConfigBlockAudiaBackgroundInput(string name, string description, UInt16 bundle, List<string> bundleChannelNames,
                                               List<bool> bundleChannelActive, bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_AUDIA_BACKGROUND_INPUT, bundle, generatedByReleaseBuild)
        {
            Name = name;
            Description = description;
            // Bundle is kept in the body and is also passed to the base as the specific id, so
            // blocks built here carry the same number in both places.
            Bundle = bundle;
            // The lists are stored by reference, not copied, so later changes the caller makes to
            // them show up in the next serialisation.
            BundleChannelNames = bundleChannelNames;
            BundleChannelsActive = bundleChannelActive;

            // Called only after every field is set, so the checksum reflects the values just
            // assigned.
            ComputeCRC();
        }

        public ConfigBlockAudiaBackgroundInput(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {
        }

        #endregion

        #region Properties

        public List<string> BundleChannelNames
        {
            get { return _bundleChannelNames; }
            private set { _bundleChannelNames = value; }
        }

        public List<bool> BundleChannelsActive
        {
            get { return _bundleChannelsActive; }
            private set { _bundleChannelsActive = value; }
        }

        public string Name
        {
            get { return _name; }
            private set { _name = value; }
        }
        public string Description
        {
            get { return _description; }
            private set { _description = value; }
        }
        public UInt16 Bundle
        {
            get { return _bundle; }
            private set { _bundle = value; }
        }

        private List<string> _bundleChannelNames;
        private List<bool> _bundleChannelsActive;
        private string _name;
        private string _description;
        private UInt16 _bundle;

        #endregion

        #region Methods

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            var localOffset = 0;

            localOffset += base.ConvertBlockToBytes(bytes, offsetToBlock);
            // Name goes into a fixed 31-byte field and Description into a fixed 100-byte field, so
            // the offsets of later fields do not depend on the length of the text.
            localOffset += BigEndian.InsertBytes(Name, bytes, localOffset + offsetToBlock, 31);
            localOffset += BigEndian.InsertBytes(Description, bytes, localOffset + offsetToBlock, 100);
            localOffset += BigEndian.InsertBytes(Bundle, bytes, localOffset + offsetToBlock);
            // Exactly eight channels are written, whatever the list lengths. Each channel is a
            // 31-byte name followed by a 1-byte active flag.
            for (var idx = 0; idx < 8; ++idx)
            {
                localOffset += BigEndian.InsertBytes(BundleChannelNames[idx], bytes, localOffset + offsetToBlock, 31);
                localOffset += BigEndian.InsertBytes(BundleChannelsActive[idx], bytes, localOffset + offsetToBlock);
            }
            // The returned count covers the base part and the body, but not any pad byte that
            // GetByteLength adds.
            return localOffset;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            var localOffset = 0;

            localOffset += base.LoadBytesToBlock(bytes, offsetToBlock);
            // Widths 31 and 100 must equal those used in ConvertBlockToBytes, or Bundle and every
            // channel are read from shifted positions.
            Name = BigEndian.ExtractString(bytes, localOffset + offsetToBlock, 31, true);
            localOffset += 31;
            Description = BigEndian.ExtractString(bytes, localOffset + offsetToBlock, 100, true);
            localOffset += 100;
            Bundle = BigEndian.ExtractUInt16(bytes, localOffset + offsetToBlock);
            localOffset += 2;
            // Fresh lists are built on load, always with exactly eight entries each.
            BundleChannelNames = new List<string>(8);
            BundleChannelsActive = new List<bool>(8);
            for (var idx = 0; idx < 8; ++idx)
            {
                BundleChannelNames.Add(BigEndian.ExtractString(bytes, localOffset + offsetToBlock, 31, true));
                localOffset += 31;
                BundleChannelsActive.Add(BigEndian.ExtractBool(bytes, localOffset + offsetToBlock));
                localOffset++;
            }
            return localOffset;
        }
        public override int GetByteLength()
        {
            var length = StaticSize + base.GetByteLength();
            // For example, a 10-byte base gives 399, which becomes 400; an 11-byte base gives 400,
            // which is left as it is.
            return length + length % 2; //pad to 16 bit boundry
        }

        #endregion

        /// <summary>
        /// 31 + 100 + 2 + 8 × (31 + 1) = 389.
        /// </summary>
        private const int StaticSize = 389; //name 31, description 100, bundle 2, 8 channels of name 31 and active flag 1
    }
}
