/*
 * Describes a page code: its label, priority, preamble, page type, a packed set of
 * store-and-forward, auto-repeat and streaming flags, a custom page length, auto-repeat ranges, a
 * group count and a variable-length list of remote world ids. Both create constructors set every
 * property and then compute the CRC once; the shorter one zeroes all auto-repeat and streaming
 * settings. ConvertBlockToBytes and LoadBytesToBlock walk the same layout after the base header.
 * GetByteLength adds one byte per remote world to the fixed part. The page number comes from the
 * low 16 bits of the block id given at construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Teltetia.BinaryUtils;
using Teltetia.Network.Config;

namespace Teltetia.Network.Config
{
    public class ConfigBlockPageCode : ConfigBlockBase
    {
        /// <summary>
        /// The listed fixed fields add up to 41+1+1+1+4+2+2+2 = 54, which leaves 12 of the 66 bytes
        /// for the auto-repeat ranges.
        /// </summary>
        private const int StaticSize = 66; // 41 bytes label + 1 byte priority + 1 byte bool preamble + 1 byte pageType + 4 byte bitfield (incl. storeandforward)
                                           // + 2 byte customlength + autorepeatparams + num groups + numworlds

        private string _label;
        private byte _priority;
        private PageTypes _type;
        private UInt16 _num_Groups;
        private UInt16 _remoteWorldsCount;
        /// <summary>
        /// Created on first access through RemoteWorlds, so the constructors and LoadBytesToBlock
        /// can add entries without allocating the list first.
        /// </summary>
        private List<byte> _remoteWorlds = null;
        private bool _preamble;
        private Boolean _storeAndForward;
  
        private UInt16 _customPageLength;

        //Bit field parameters
        private bool _autoRepeatEnabled;
        private bool _allowInfiniteRepetition;
        private bool _infiniteRepetitionEnabled;
        private bool _canModifyRepetitionCount;
        private bool _canModifyRepetitionInterval;
        private bool _isRepetitionIntervalSecondBased;
        private bool _enabledStreamLiveToRemoteWorlds;
        private ConfigStructureAutoRepeatRanges _autoRepeatRanges;
        
        // Create New Page Code Block
        public ConfigBlockPageCode(UInt16 pageCodeId, string label, byte priority, bool preamble, bool storeAndForward, 
            UInt16 customPageLength, PageTypes type, 
            bool autoRepeatEnabled, bool allowInfiniteRepetition, bool infiniteRepetitionEnabled, 
            bool canModifyRepetitionCount, bool canModifyRepetitionInterval, bool isRepetitionIntervalSecondBased, 
            UInt16 defaultRepetitionCount, UInt16 minimumRepetitionCount, UInt16 maximumRepetitionCount, 
            UInt16 defaultRepetitionInterval, UInt16 minimumRepetitionInterval, UInt16 maximumRepetitionInterval, 
            UInt16 num_groups, UInt16 remoteWorldsCount, List<byte> remoteWorlds, 
            bool enabledStreamLiveToRemoteWorlds, bool generatedByReleaseBuild) 
            : base(ConfigBlockTypes.BLOCK_PAGECODE_BASIC, (UInt32)pageCodeId, generatedByReleaseBuild)
        {
            this.Label = label;
            this.Priority = priority;
            this.Preamble = preamble;
            this.StoreAndForward = storeAndForward;
            this.CustomPageLength = customPageLength;
            this.Type = type;
            this.AutoRepeatEnabled = autoRepeatEnabled;
            this.AllowInfiniteRepetition = allowInfiniteRepetition;
            this.InfiniteRepetitionEnabled = infiniteRepetitionEnabled;
            this.CanModifyRepetitionCount = canModifyRepetitionCount;
            this.CanModifyRepetitionInterval = canModifyRepetitionInterval;
            this.IsRepetitionIntervalSecondBased = isRepetitionIntervalSecondBased;
            // Set through the field rather than the public setter, which would compute the CRC
            // before the remaining fields are assigned; ComputeCRC runs once at the end instead.
            this._enabledStreamLiveToRemoteWorlds = enabledStreamLiveToRemoteWorlds;
            this.AutoRepeatRanges = new ConfigStructureAutoRepeatRanges(defaultRepetitionCount, minimumRepetitionCount, maximumRepetitionCount, defaultRepetitionInterval, minimumRepetitionInterval, maximumRepetitionInterval);
            this.Num_Groups = num_groups;
            // RemoteWorldsCount is what gets serialized as the count and what GetByteLength uses,
            // while the bytes written come from RemoteWorlds. The count passed in must therefore
            // equal the number of entries in remoteWorlds.
            this.RemoteWorldsCount = remoteWorldsCount;
            // Entries are copied into the block's own list, so later changes to the caller's list
            // do not affect this block.
            foreach (byte b in remoteWorlds)
            {
                this.RemoteWorlds.Add(b);
            }
            ComputeCRC();
        }
        //Backwards compatibility: No bitfield items
        public ConfigBlockPageCode(UInt16 pageCodeId, string label, byte priority, bool preamble, bool storeAndForward, 
            UInt16 customPageLength, PageTypes type, 
            UInt16 num_groups, UInt16 remoteWorldsCount, List<byte> remoteWorlds,  bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_PAGECODE_BASIC, (UInt32)pageCodeId, generatedByReleaseBuild)
        {
            this.Label = label;
            this.Priority = priority;
            this.Preamble = preamble;
            this._storeAndForward = storeAndForward;
            this.CustomPageLength = customPageLength;
            this.Type = type;
            // All flag bits and ranges are written as zero, so this block has the same length and
            // layout as one built by the full constructor.
            this.AutoRepeatEnabled = false;
            this.AllowInfiniteRepetition = false;
            this.InfiniteRepetitionEnabled = false;
            this.CanModifyRepetitionCount = false;
            this.CanModifyRepetitionInterval = false;
            this.IsRepetitionIntervalSecondBased = false;
            this._enabledStreamLiveToRemoteWorlds = false;
            this.AutoRepeatRanges = new ConfigStructureAutoRepeatRanges((ushort)0, (ushort)0, (ushort)0, (ushort)0, (ushort)0, (ushort)0); 
            this.Num_Groups = num_groups;
            this.RemoteWorldsCount = remoteWorldsCount;
            foreach (byte b in remoteWorlds)
            {
                this.RemoteWorlds.Add(b);
            }
            ComputeCRC();
        }
        
        //Load from in-memory byte array
        public ConfigBlockPageCode(byte[] bytes, int offsetToBlock) : base (bytes, offsetToBlock)
        {
        }
        public UInt16 PageNo
        {
            // Keeps only the low 16 bits of the block id; for example, id 0x00010203 gives page
            // 0x0203.
            get { return Convert.ToUInt16(this.GUID.BlockId.Id & 0x0000FFFF); }
        }
        public string Label
        {
            get { return _label; }
            private set { _label = value; }
        }
        public byte Priority
        {
            get { return _priority; }
            private set { _priority = value; }
        }
        public bool Preamble
        {
            get { return _preamble; }
            private set { _preamble = value; }
        }
        public PageTypes Type
        {
            get { return _type; }
            private set { _type = value; }
        }
        public UInt16 Num_Groups
        {
            get { return _num_Groups; }
            private set { _num_Groups = value; }
        }
        public UInt16 RemoteWorldsCount
        {
            get { return _remoteWorldsCount; }
            private set { _remoteWorldsCount = value; }
        }
        public List<byte> RemoteWorlds
        {
            get 
            {
                if (_remoteWorlds == null)
                {
                    _remoteWorlds = new List<byte>();
                }
                return _remoteWorlds;
            }
        }
        public bool StoreAndForward
        {
            get { return _storeAndForward; }
            private set { _storeAndForward = value; }
        }
        public UInt16 CustomPageLength
        {
            get { return _customPageLength; }
            private set { _customPageLength = value; }
        }
        public bool AutoRepeatEnabled
        {
            get { return _autoRepeatEnabled; }
            private set { _autoRepeatEnabled = value; }
        }
        public bool AllowInfiniteRepetition
        {
            get { return _allowInfiniteRepetition; }
            private set { _allowInfiniteRepetition = value; }
        }
        public bool InfiniteRepetitionEnabled
        {
            get { return _infiniteRepetitionEnabled; }
            private set { _infiniteRepetitionEnabled = value; }
        }
        public bool CanModifyRepetitionCount
        {
            get { return _canModifyRepetitionCount; }
            private set { _canModifyRepetitionCount = value; }
        }
        public bool CanModifyRepetitionInterval
        {
            get { return _canModifyRepetitionInterval; }
            private set { _canModifyRepetitionInterval = value; }
        }
        public bool IsRepetitionIntervalSecondBased
        {
            get { return _isRepetitionIntervalSecondBased; }
            private set { _isRepetitionIntervalSecondBased = value; }
        }
        public bool EnabledStreamLiveToRemoteWorlds
        {
            get { return _enabledStreamLiveToRemoteWorlds; }
            // Public setter: recomputes the CRC so it matches the changed contents.
            set { _enabledStreamLiveToRemoteWorlds = value; ComputeCRC(); }
        }
        public ConfigStructureAutoRepeatRanges AutoRepeatRanges
        {
            get { return _autoRepeatRanges; }
            private set { _autoRepeatRanges = value; }
        }
        #region Base Methods
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int offset = 0;
            offset += base.ConvertBlockToBytes(bytes, offsetToBlock);
            // The label occupies a fixed 41-byte field.
            offset += BigEndian.InsertBytes(Label, bytes, offsetToBlock + offset, 41);
            bytes[offsetToBlock + offset] = Priority; offset += 1;
            // The preamble is one byte; LoadBytesToBlock treats any nonzero value as true.
            offset += BigEndian.InsertBytes(Preamble, bytes, offsetToBlock + offset);
            bytes[offsetToBlock + offset] = (byte)Type; offset += 1;
            // Packs the eight flags into the low byte of a 32-bit value, from bit 0 for
            // StoreAndForward up to bit 7 for streaming to remote worlds. Because << binds tighter
            // than |, each 0 or 1 byte is shifted before the values are combined. For example,
            // StoreAndForward plus AutoRepeatEnabled gives 0x03. The upper 24 bits are always
            // zero.
            uint bitfields = Convert.ToUInt32(Convert.ToByte(StoreAndForward) |
            Convert.ToByte(AutoRepeatEnabled) << 1 |
            Convert.ToByte(AllowInfiniteRepetition) << 2 |
            Convert.ToByte(InfiniteRepetitionEnabled) << 3 |
            Convert.ToByte(CanModifyRepetitionCount) << 4 |
            Convert.ToByte(CanModifyRepetitionInterval) << 5 |
            Convert.ToByte(IsRepetitionIntervalSecondBased) << 6 |
            Convert.ToByte(EnabledStreamLiveToRemoteWorlds) << 7);
            // Four bytes for the bitfield, matching the 4-byte read in LoadBytesToBlock.
            offset += BigEndian.InsertBytes(bitfields, bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(this.CustomPageLength, bytes, offsetToBlock + offset); //custom page length
            // The ranges structure writes itself and returns its length. LoadBytesToBlock mirrors
            // this by advancing by the structure's GetByteLength.
            offset += AutoRepeatRanges.ConvertBlockToBytes(bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(Num_Groups, bytes, offsetToBlock + offset); //count of groups
            offset += BigEndian.InsertBytes(RemoteWorldsCount, bytes, offsetToBlock + offset);
            // One raw byte per remote world, with nothing between them.
            foreach (byte remoteWorld in RemoteWorlds)
            {
                bytes[offsetToBlock + offset] = remoteWorld;
                offset += 1;
            }
            return offset;
        }
        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int offset = 0;
            offset += base.LoadBytesToBlock(bytes, offsetToBlock);
            // Reads 41 ASCII bytes and strips NUL characters from both ends, so a label shorter
            // than the field comes back without its fill bytes.
            this.Label = System.Text.Encoding.ASCII.GetString(bytes, offsetToBlock + offset, 41).Trim(new char[] { Convert.ToChar(0x00) });
            offset += 41;
            this.Priority = bytes[offsetToBlock + offset];
            offset += 1;
            // Any nonzero byte loads as true.
            this.Preamble = (bytes[offsetToBlock + offset] != 0);
            offset += 1;
            this.Type = (PageTypes)bytes[offsetToBlock + offset];
            offset += 1;
            uint bitfields = BigEndian.ExtractUInt32(bytes, offsetToBlock + offset);
            // Each flag is its bit shifted down and masked with 1, which undoes the packing in
            // ConvertBlockToBytes.
            this.StoreAndForward = Convert.ToBoolean((bitfields & 0x1));
            this.AutoRepeatEnabled = Convert.ToBoolean((bitfields >> 1) & 0x1);
            this.AllowInfiniteRepetition = Convert.ToBoolean((bitfields >> 2) & 0x1);
            this.InfiniteRepetitionEnabled = Convert.ToBoolean((bitfields >> 3) & 0x1);
            this.CanModifyRepetitionCount = Convert.ToBoolean((bitfields >> 4) & 0x1);
            this.CanModifyRepetitionInterval = Convert.ToBoolean((bitfields >> 5) & 0x1 );
            this.IsRepetitionIntervalSecondBased = Convert.ToBoolean((bitfields >> 6) & 0x1);
            // Assigned to the field so that loading bypasses the public setter and its CRC
            // recompute.
            this._enabledStreamLiveToRemoteWorlds = Convert.ToBoolean((bitfields >> 7) & 0x1);
            offset += 4;
            this.CustomPageLength = BigEndian.ExtractUInt16(bytes, offsetToBlock + offset);
            offset += 2;
            // The ranges structure parses itself, and its GetByteLength tells how far to advance.
            this.AutoRepeatRanges = new ConfigStructureAutoRepeatRanges(bytes, offsetToBlock + offset);
            offset += this.AutoRepeatRanges.GetByteLength();
            Num_Groups = BigEndian.ExtractUInt16(bytes, offsetToBlock + offset);
            offset += 2;
            // The count read here drives the loop. Entries are appended through RemoteWorlds,
            // which creates the list on first use.
            RemoteWorldsCount = BigEndian.ExtractUInt16(bytes, offsetToBlock + offset); offset += 2;
            for (int i = 0; i < RemoteWorldsCount; i++)
            {
                byte remoteWorld = bytes[offsetToBlock + offset];
                offset += 1;
                RemoteWorlds.Add(remoteWorld);
            }
            return offset;
        }
        public override int GetByteLength()
        {
            // The fixed 66 bytes plus the base plus one byte per remote world. For example, a
            // 10-byte base and 3 worlds give 79, padded to 80.
            int tempSize = ConfigBlockPageCode.StaticSize +
                base.GetByteLength() + // size of the base 
                this.RemoteWorldsCount; //support for variable length array length
            // Make sure it's padded thus divisible by 2!
            return tempSize + (tempSize % 2);
        }
        public override string ToString()
        {
            // Outputs only a heading and the base description; none of the page code's own fields
            // are listed.
            System.Text.StringBuilder description = new System.Text.StringBuilder("Config Block Page Code Basic : " + "\r\n");
            description.Append(base.ToString());
            return description.ToString();
        }
        #endregion
    }
}
