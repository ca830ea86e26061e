/*
 * Holds eight TCP option flags for a VoIP line and maps them onto an 8-byte block, one byte per
 * flag. ConvertBlockToBytes and LoadBytesToBlock visit the flags in the same fixed order, from
 * fast retransmit first to peer MSS last, so a flag's position in the block is its place in that
 * sequence. GetByteLength returns the constant size for callers that lay out several blocks in one
 * buffer.
 */
using System;
using System.Text;
using BigEndian = Teltetia.BinaryUtils.BigEndian;

namespace Teltetia.Network.Config
{
    public class ConfigStructureVoIP1LineTcpInfo : ConfigStructure
    {
        /// <summary>
        /// One byte for each of the eight flags. Adding a flag means raising this and inserting the
        /// flag at the same position in both the write and read methods.
        /// </summary>
        private const int StaticSize = 8;

        private bool fastRetransmit;
        private bool noDelay;
        private bool pawEnable;
        private bool provideTimeStamp;
        private bool rttAlgorithmEnable;
        private bool sackPermit;
        private bool sackSend;
        /// <summary>
        /// The last flag, stored at block offset 7.
        /// </summary>
        private bool usePeerMss;

        public ConfigStructureVoIP1LineTcpInfo() : base()
        {
        }

        public ConfigStructureVoIP1LineTcpInfo(byte[] bytes, int offsetToBlock) : base(bytes, offsetToBlock)
        {
        }

        public bool FastRetransmit
        {
            get { return fastRetransmit; }
            set { fastRetransmit = value; }
        }

        public bool NoDelay
        {
            get { return noDelay; }
            set { noDelay = value; }
        }

        public bool PawEnable
        {
            get { return pawEnable; }
            set { pawEnable = value; }
        }

        public bool ProvideTimeStamp
        {
            get { return provideTimeStamp; }
            set { provideTimeStamp = value; }
        }

        public bool RttAlgorithmEnable
        {
            get { return rttAlgorithmEnable; }
            set { rttAlgorithmEnable = value; }
        }

        public bool SackPermit
        {
            get { return sackPermit; }
            set { sackPermit = value; }
        }

        public bool SackSend
        {
            get { return sackSend; }
            set { sackSend = value; }
        }

        public bool UsePeerMss
        {
            get { return usePeerMss; }
            set { usePeerMss = value; }
        }

        /// <summary>
        /// Writes each flag at the running offset and returns the summed counts. With one byte per
        /// flag, the block spans offsetToBlock to offsetToBlock + 7.
        /// </summary>
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int numBytes = 0;

            numBytes += BigEndian.InsertBytes(fastRetransmit, bytes, offsetToBlock + numBytes);
            numBytes += BigEndian.InsertBytes(noDelay, bytes, offsetToBlock + numBytes);
            numBytes += BigEndian.InsertBytes(pawEnable, bytes, offsetToBlock + numBytes);
            numBytes += BigEndian.InsertBytes(provideTimeStamp, bytes, offsetToBlock + numBytes);
            numBytes += BigEndian.InsertBytes(rttAlgorithmEnable, bytes, offsetToBlock + numBytes);
            numBytes += BigEndian.InsertBytes(sackPermit, bytes, offsetToBlock + numBytes);
            numBytes += BigEndian.InsertBytes(sackSend, bytes, offsetToBlock + numBytes);
            numBytes += BigEndian.InsertBytes(usePeerMss, bytes, offsetToBlock + numBytes);

            return numBytes;
        }

        /// <summary>
        /// Reads each flag from its own byte and returns 8. byteLength advances by a fixed 1 rather
        /// than by anything the reader reports, so it stays in step with ConvertBlockToBytes only
        /// while each flag is written as one byte.
        /// </summary>
        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int byteLength = 0;

            this.fastRetransmit = BigEndian.ExtractBool(bytes, offsetToBlock + byteLength);
            byteLength += 1;

            this.noDelay = BigEndian.ExtractBool(bytes, offsetToBlock + byteLength);
            byteLength += 1;

            this.pawEnable = BigEndian.ExtractBool(bytes, offsetToBlock + byteLength);
            byteLength += 1;

            this.provideTimeStamp = BigEndian.ExtractBool(bytes, offsetToBlock + byteLength);
            byteLength += 1;

            this.rttAlgorithmEnable = BigEndian.ExtractBool(bytes, offsetToBlock + byteLength);
            byteLength += 1;

            // Counting from fast retransmit at 0, the two SACK flags sit at block offsets 5 and 6.
            this.sackPermit = BigEndian.ExtractBool(bytes, offsetToBlock + byteLength);
            byteLength += 1;

            this.sackSend = BigEndian.ExtractBool(bytes, offsetToBlock + byteLength);
            byteLength += 1;

            this.usePeerMss = BigEndian.ExtractBool(bytes, offsetToBlock + byteLength);
            byteLength += 1;

            return byteLength;
        }

        public override int GetByteLength()
        {
            return StaticSize;
        }

        /// <summary>
        /// Lists the flags in the same order as the block, after the base structure's text.
        /// </summary>
        public override string ToString()
        {
            StringBuilder bldr = new StringBuilder("Config Structure VoIP-1 Line TCP Info: " + Environment.NewLine);
            bldr.Append(base.ToString() + Environment.NewLine);
            bldr.Append("\t Fast Retransmit: " + fastRetransmit.ToString() + Environment.NewLine);
            bldr.Append("\t No Delay: " + noDelay.ToString() + Environment.NewLine);
            bldr.Append("\t PAW Enable: " + pawEnable.ToString() + Environment.NewLine);
            bldr.Append("\t Provide Time Stamp: " + provideTimeStamp.ToString() + Environment.NewLine);
            bldr.Append("\t RTT Algorithm Enable: " + rttAlgorithmEnable.ToString() + Environment.NewLine);
            bldr.Append("\t SACK Permit: " + sackPermit.ToString() + Environment.NewLine);
            bldr.Append("\t SACK Send: " + sackSend.ToString() + Environment.NewLine);
            bldr.Append("\t Use Peer MSS: " + usePeerMss.ToString() + Environment.NewLine);

            return bldr.ToString();
        }
    }
}
