/*
 * Encodes and decodes a group's configuration block: its id, a name, a description and a PIN code.
 * The data constructor sets these fields and computes the CRC, and the byte-image constructor
 * defers to the base class. After the base part, ConvertBlockToBytes writes GroupId (2), Name
 * (31), Description (100) and PinCode (2) in that order, and LoadBytesToBlock reads them back in
 * the same order. GetByteLength adds those 135 bytes to the base length and rounds up to an even
 * number.
 */
using Teltetia.Devices;
using Teltetia.BinaryUtils;
using System;
using System.ComponentModel;

namespace Teltetia.Network.Config
{
    /// <summary>
    /// Configuration block for one group. The group id also serves as the block's specific id.
    /// </summary>
    public class ConfigBlockGroupDefinition : ConfigBlockBase
    {
        #region Constructors

        public ConfigBlockGroupDefinition(UInt16 groupId, string name, string description, UInt16 pinCode,
                                          bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_GROUP_DEFN, groupId, generatedByReleaseBuild)
        {
            Name = name;
            Description = description;
            // GroupId repeats the value given to the base as the specific id, so the body and the
            // block id agree for blocks built here.
            GroupId = groupId;
            PinCode = pinCode;

            // Runs after all four assignments, so the checksum reflects them.
            ComputeCRC();
        }
        public ConfigBlockGroupDefinition(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {
        }

        #endregion

        #region Properties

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

        public UInt16 GroupId
        {
            get { return _groupId; }
            private set { _groupId = value; }
        }

        /// <summary>
        /// PinCode alone has a public setter; the other three can change only through the
        /// constructor or LoadBytesToBlock.
        /// </summary>
        public UInt16 PinCode
        {
            get { return _pinCode; }
            set { _pinCode = value; }
        }

        private string _name;
        private string _description;
        private UInt16 _groupId;
        private UInt16 _pinCode;

        #endregion

        #region Methods
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            var localOffset = 0;

            localOffset += base.ConvertBlockToBytes(bytes, offsetToBlock);
            localOffset += BigEndian.InsertBytes(GroupId, bytes, offsetToBlock + localOffset);
            // Name takes a fixed 31-byte field and Description a fixed 100-byte field, so longer
            // text cannot shift the fields after them.
            localOffset += BigEndian.InsertBytes(Name, bytes, offsetToBlock + localOffset, 31);
            localOffset += BigEndian.InsertBytes(Description, bytes, offsetToBlock + localOffset, 100);
            localOffset += BigEndian.InsertBytes(PinCode, bytes, offsetToBlock + localOffset);

            // The count excludes any pad byte that GetByteLength adds.
            return localOffset;
        }
        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            var localOffset = 0;

            localOffset += base.LoadBytesToBlock(bytes, offsetToBlock);
            GroupId = BigEndian.ExtractUInt16(bytes, offsetToBlock + localOffset);
            localOffset += 2;
            // The load widths must equal the 31 and 100 used when writing, or PinCode is read from
            // the wrong place.
            Name = BigEndian.ExtractString(bytes, offsetToBlock + localOffset, 31, true);
            localOffset += 31;
            Description = BigEndian.ExtractString(bytes, offsetToBlock + localOffset, 100, true);
            localOffset += 100;
            // PinCode sits 133 bytes past the end of the base part: 2 for GroupId, 31 for Name and
            // 100 for Description.
            PinCode = BigEndian.ExtractUInt16(bytes, offsetToBlock + localOffset);
            localOffset += 2;

            return localOffset;
        }
        public override int GetByteLength()
        {
            // 135 = GroupId 2 + Name 31 + Description 100 + PinCode 2.
            var length = 135 + base.GetByteLength();
            // For example, an 8-byte base gives 143, which is padded to 144.
            return length + length % 2; //pad to 16 bit boundry
        }

        #endregion

        private const int StaticSize = 4;
    }
}
