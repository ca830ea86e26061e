/*
 * Converts VoIP-1 card quality-of-service settings to and from a fixed big-endian byte layout.
 * ConfigStructureQoSToS holds four one-byte flags followed by a UInt32 precedence, 8 bytes in all.
 * ConfigStructureVoIP1CardQoS places one of these between its L2 user priority and its QoS mode,
 * and hands that span to the nested object both when writing and when reading. Both classes write
 * and read their fields in the same order through the BigEndian helpers and return the number of
 * bytes consumed, so a caller can step on to the next block. The parent's length is its own 12
 * bytes plus the nested block's length.
 */
using System;
using System.Linq;
using System.Text;

using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    /// <summary>
    /// Fixed 8-byte block: offsets 0 to 3 hold the reliability, throughput, cost and delay flags in
    /// that order, and offset 4 holds precedence as a big-endian UInt32.
    /// </summary>
    public class ConfigStructureQoSToS : ConfigStructure
    {
        public const int StaticSize = 8;                                   //Size = 1 + 1 + 1 + 1 + 4 = 8

        #region Class Member Properties
        private bool maxReliability;
        private bool maxThroughput;
        private bool minCost;
        private bool minDelay;
        private UInt32 precedence;
        #endregion
        /// <summary>
        /// Constructor
        /// </summary>
        public ConfigStructureQoSToS()
        {
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public ConfigStructureQoSToS(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {
        }
        public bool MaxReliability
        {
            get { return maxReliability; }
            set { maxReliability = value; }
        }
        public bool MaxThroughput
        {
            get { return maxThroughput; }
            set { maxThroughput = value; }
        }
        public bool MinCost
        {
            get { return minCost; }
            set { minCost = value; }
        }
        public bool MinDelay
        {
            get { return minDelay; }
            set { minDelay = value; }
        }
        /// <summary>
        /// Kept and sent as a full UInt32, and nothing here limits its range.
        /// </summary>
        public uint Precedence
        {
            get { return precedence; }
            set { precedence = value; }
        }
        /// <summary>
        /// Takes this object to the target block
        /// </summary>
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int offset = 0;

            // The offset is built up from each InsertBytes return value, so precedence lands at
            // offsetToBlock + 4 when each flag takes one byte.
            offset += BigEndian.InsertBytes(maxReliability, bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(maxThroughput, bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(minCost, bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(minDelay, bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(precedence, bytes, offsetToBlock + offset);

            return offset;
        }
        /// <summary>
        /// Converts a series of bytes to the configuration block.
        /// </summary>
        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int offset = 0;

            // Reads follow ConvertBlockToBytes field for field but advance by fixed widths, so
            // changing the order or width of a field in one method and not the other shifts every
            // later field.
            maxReliability = BigEndian.ExtractBool(bytes, offsetToBlock + offset); offset++;
            maxThroughput = BigEndian.ExtractBool(bytes, offsetToBlock + offset); offset++;
            minCost = BigEndian.ExtractBool(bytes, offsetToBlock + offset); offset++;
            minDelay = BigEndian.ExtractBool(bytes, offsetToBlock + offset); offset++;
            precedence = BigEndian.ExtractUInt32(bytes, offsetToBlock + offset); offset += 4;

            return offset;
        }
        /// <summary>
        /// Returns the byte length of the block
        /// </summary>
        public override int GetByteLength()
        {
            return StaticSize;
        }
        /// <summary>
        /// Override to string to give a more informative output
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("Config Structure VoIP-1 QoS ToS Info: " + Environment.NewLine);
            sb.Append(base.ToString() + Environment.NewLine);
            sb.Append("\t Max Reliability: " + maxReliability.ToString() + Environment.NewLine);
            sb.Append("\t Max Throughput: " + maxThroughput.ToString() + Environment.NewLine);
            sb.Append("\t Min Cost: " + minCost.ToString() + Environment.NewLine);
            sb.Append("\t Min Delay: " + minDelay.ToString() + Environment.NewLine);
            sb.Append("\t Precedence: " + precedence + Environment.NewLine);
            return sb.ToString();
        }
    }
    /// <summary>
    /// Specialised VoIP-1 Card QoS structure for QoS configuration data.
    /// </summary>
    public class ConfigStructureVoIP1CardQoS : ConfigStructure
    {
        /// <summary>
        /// Counts only the three UInt32 fields of this class; GetByteLength adds the nested ToS
        /// block, giving 12 + 8 = 20 bytes in total.
        /// </summary>
        public const int StaticSize = 12;                                   //Size = 4 + 4 + QoS TOS + 4 = 12

        #region Class Member Properties
        private QoSDiffServMode otherDiffServ;
        private UInt32 otherL2UserPriority;
        /// <summary>
        /// Must be non-null before ConvertBlockToBytes or GetByteLength, since both call into it;
        /// the byte-array constructor does not assign it itself, and LoadBytesToBlock replaces it
        /// with a new instance.
        /// </summary>
        private ConfigStructureQoSToS otherL3ToS;
        /// <summary>
        /// The parameterless constructor creates a default nested ToS block, so ConvertBlockToBytes
        /// and GetByteLength, which both dereference it, can be called straight away.
        /// </summary>
        private QoS qosMode;
        #endregion
        /// <summary>
        /// Constructor
        /// </summary>
        public ConfigStructureVoIP1CardQoS()
        {
            otherL3ToS = new ConfigStructureQoSToS();
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public ConfigStructureVoIP1CardQoS(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {
        }
        public QoSDiffServMode OtherDiffServ
        {
            get { return otherDiffServ; }
            set { otherDiffServ = value; }
        }
        public uint OtherL2UserPriority
        {
            get { return otherL2UserPriority; }
            set { otherL2UserPriority = value; }
        }
        /// <summary>
        /// Assigning null here makes ConvertBlockToBytes and GetByteLength throw a
        /// NullReferenceException.
        /// </summary>
        public ConfigStructureQoSToS OtherL3ToS
        {
            get { return otherL3ToS; }
            set { otherL3ToS = value; }
        }
        public QoS QoSMode
        {
            get { return qosMode; }
            set { qosMode = value; }
        }
        /// <summary>
        /// Takes this object to the target block
        /// </summary>
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int offset = 0;

            // Wire layout: DiffServ at offset 0, L2 priority at 4, the nested ToS from 8 to 15 and
            // QoS mode at 16; the nested call returns its own length, which moves the offset past
            // it.
            offset += BigEndian.InsertBytes((UInt32)otherDiffServ, bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(otherL2UserPriority, bytes, offsetToBlock + offset);
            offset += otherL3ToS.ConvertBlockToBytes(bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes((UInt32)qosMode, bytes, offsetToBlock + offset);

            return offset;
        }
        /// <summary>
        /// Converts a series of bytes to the configuration block.
        /// </summary>
        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int offset = 0;

            // Enum values are cast from the raw UInt32 without checking, so a number with no named
            // member is kept as it is and ToString prints it as that number.
            otherDiffServ = (QoSDiffServMode)BigEndian.ExtractUInt32(bytes, offsetToBlock + offset); offset += 4;
            otherL2UserPriority = BigEndian.ExtractUInt32(bytes, offsetToBlock + offset); offset += 4;
            // A new nested block is built from the bytes at offset 8 from the block start,
            // replacing any earlier instance, and the offset then skips its 8 bytes so qosMode is
            // read at offset 16.
            otherL3ToS = new ConfigStructureQoSToS(bytes, offsetToBlock + offset);
            offset += otherL3ToS.GetByteLength();
            qosMode = (QoS)BigEndian.ExtractUInt32(bytes, offsetToBlock + offset); offset += 4;

            return offset;
        }
        /// <summary>
        /// Returns the byte length of the block
        /// </summary>
        public override int GetByteLength()
        {
            // With the nested block at its fixed 8 bytes this returns 20, the same offset that
            // LoadBytesToBlock and ConvertBlockToBytes end on.
            return StaticSize + otherL3ToS.GetByteLength();
        }
        /// <summary>
        /// Override to string to give a more informative output
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("Config Structure VoIP-1 Card QoS Info: " + Environment.NewLine);
            sb.Append(base.ToString() + Environment.NewLine);
            // QoS mode is printed first even though it is the last field on the wire.
            sb.Append("\t QoS Mode: " + qosMode.ToString() + Environment.NewLine);
            sb.Append("\t Other DiffServ: " + otherDiffServ.ToString() + Environment.NewLine);
            sb.Append("\t Other L2 User Priority: " + otherL2UserPriority + Environment.NewLine);
            sb.Append("\t Other L3 ToS: " + Environment.NewLine + otherL3ToS.ToString() + Environment.NewLine);
            return sb.ToString();
        }
    }
}
