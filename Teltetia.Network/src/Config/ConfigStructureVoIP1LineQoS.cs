/*
 * Holds a VoIP line's layer-2 priorities, its layer-3 DiffServ modes and two nested ToS
 * structures, and serializes them as a variable-length big-endian block. Four 4-byte values come
 * first, followed by the call-control ToS block and then the RTP ToS block. Each ToS block is
 * written and read by ConfigStructureQoSToS itself. The total length therefore depends on the
 * nested objects, which must be present before ConvertBlockToBytes, GetByteLength or ToString is
 * called.
 */
using System;
using System.Text;
using Teltetia.Devices;
using BigEndian = Teltetia.BinaryUtils.BigEndian;

namespace Teltetia.Network.Config
{
    public class ConfigStructureVoIP1LineQoS : ConfigStructure
    {
        /// <summary>
        /// Covers only the four 4-byte fields (4 × 4 = 16); GetByteLength adds the two ToS blocks
        /// on top of this.
        /// </summary>
        private const int StaticSize = 16;

        private uint l2CallControlPriority;
        private uint l2RtpPriority;
        private QoSDiffServMode l3CallControlDiffServ;
        private QoSDiffServMode l3RtpDiffServ;
        /// <summary>
        /// Neither constructor body assigns these two fields. They stay null until LoadBytesToBlock
        /// or a property setter sets them.
        /// </summary>
        private ConfigStructureQoSToS l3CallControlToS;
        private ConfigStructureQoSToS l3RtpToS;

        public ConfigStructureVoIP1LineQoS() : base()
        {
        }

        public ConfigStructureVoIP1LineQoS(byte[] bytes, int offsetToBlock) : base(bytes, offsetToBlock)
        {
        }

        public uint L2CallControlPriority
        {
            get { return l2CallControlPriority; }
            set { l2CallControlPriority = value; }
        }

        public uint L2RtpPriority
        {
            get { return l2RtpPriority; }
            set { l2RtpPriority = value; }
        }

        public QoSDiffServMode L3CallControlDiffServ
        {
            get { return l3CallControlDiffServ; }
            set { l3CallControlDiffServ = value; }
        }

        public QoSDiffServMode L3RtpDiffServ 
        {
            get { return l3RtpDiffServ; } 
            set { l3RtpDiffServ = value; }
        }

        public ConfigStructureQoSToS L3CallControlToS
        {
            get { return l3CallControlToS; }
            set { l3CallControlToS = value; }
        }

        public ConfigStructureQoSToS L3RtpToS
        {
            get { return l3RtpToS; }
            set { l3RtpToS = value; }
        }

        /// <summary>
        /// The nested blocks are written right after the 16 fixed bytes, call control first. Each
        /// one advances the offset by the count it returns.
        /// </summary>
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int numBytes = 0;

            numBytes += BigEndian.InsertBytes(l2CallControlPriority, bytes, offsetToBlock + numBytes);
            numBytes += BigEndian.InsertBytes(l2RtpPriority, bytes, offsetToBlock + numBytes);
            numBytes += BigEndian.InsertBytes((uint)l3CallControlDiffServ, bytes, offsetToBlock + numBytes);
            numBytes += BigEndian.InsertBytes((uint)l3RtpDiffServ, bytes, offsetToBlock + numBytes);

            numBytes += l3CallControlToS.ConvertBlockToBytes(bytes, offsetToBlock + numBytes);
            numBytes += l3RtpToS.ConvertBlockToBytes(bytes, offsetToBlock + numBytes);

            return numBytes;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int byteLength = 0;

            this.l2CallControlPriority = BigEndian.ExtractUInt32(bytes, offsetToBlock + byteLength);
            byteLength += 4;

            this.l2RtpPriority = BigEndian.ExtractUInt32(bytes, offsetToBlock + byteLength);
            byteLength += 4;

            this.l3CallControlDiffServ = (QoSDiffServMode)BigEndian.ExtractUInt32(bytes, offsetToBlock + byteLength);
            byteLength += 4;

            this.l3RtpDiffServ = (QoSDiffServMode)BigEndian.ExtractUInt32(bytes, offsetToBlock + byteLength);
            byteLength += 4;

            // Builds each nested structure from the buffer at the running offset and advances by
            // its GetByteLength, so the RTP ToS starts where the call-control ToS ends.
            l3CallControlToS = new ConfigStructureQoSToS(bytes, offsetToBlock + byteLength);
            byteLength += l3CallControlToS.GetByteLength();

            l3RtpToS = new ConfigStructureQoSToS(bytes, offsetToBlock + byteLength);
            byteLength += l3RtpToS.GetByteLength();

            return byteLength;
        }

        /// <summary>
        /// If each ToS block were 8 bytes, this would return 16 + 8 + 8 = 32. It throws
        /// NullReferenceException when either nested structure is unset.
        /// </summary>
        public override int GetByteLength()
        {
            return StaticSize + l3CallControlToS.GetByteLength() + l3RtpToS.GetByteLength();
        }

        public override string ToString()
        {
            StringBuilder bldr = new StringBuilder("Config Structure VoIP-1 Card QoS Info: " + Environment.NewLine);
            bldr.Append(base.ToString() + Environment.NewLine);
            bldr.Append("\t L2 Call Control Priority: " + l2CallControlPriority + Environment.NewLine);
            bldr.Append("\t L2 RTP Priority: " + l2RtpPriority + Environment.NewLine);
            bldr.Append("\t L3 Call Control DiffServ: " + l3CallControlDiffServ.ToString() + Environment.NewLine);
            bldr.Append("\t L3 RTP DiffServ: " + l3RtpDiffServ.ToString() + Environment.NewLine);
            // The nested ToS text goes on its own lines under each heading.
            bldr.Append("\t L3 Call Control ToS: " + Environment.NewLine + l3CallControlToS.ToString() + Environment.NewLine);
            bldr.Append("\t L3 RTP ToS: " + Environment.NewLine + l3RtpToS.ToString() + Environment.NewLine);

            return bldr.ToString();
        }
    }
}
