/*
 * Holds a VoIP line's RTP settings and copies them to and from a fixed 17-byte big-endian block.
 * The block has four 4-byte values (encoding rate, port end, port start, SRTP mode) and a one-byte
 * static-port flag. ConvertBlockToBytes and LoadBytesToBlock share that order, and GetByteLength
 * reports the constant so callers can find the next block.
 */
using System;
using System.Text;
using Teltetia.Devices;
using BigEndian = Teltetia.BinaryUtils.BigEndian;

namespace Teltetia.Network.Config
{
    public class ConfigStructureVoIP1LineRtpInfo : ConfigStructure
    {
        /// <summary>
        /// 4 × 4 bytes for the two enums and two ports, plus 1 byte for the flag: 16 + 1 = 17.
        /// </summary>
        private const int StaticSize = 17;

        private VoIP1EncodingRate encodingRate;
        /// <summary>
        /// On the wire the end of the port range comes before its start. Nothing here checks that
        /// PortStart is not above PortEnd.
        /// </summary>
        private uint portEnd;
        private uint portStart;
        private VoIP1SRTP srtp;
        private bool staticRtpPortEnable;

        public ConfigStructureVoIP1LineRtpInfo() : base()
        {
        }

        public ConfigStructureVoIP1LineRtpInfo(byte[] bytes, int offsetToBlock) : base(bytes, offsetToBlock)
        {
        }

        public VoIP1EncodingRate EncodingRate
        {
            get { return encodingRate; }
            set { encodingRate = value; }
        }

        public uint PortEnd
        {
            get { return portEnd; }
            set { portEnd = value; }
        }

        public uint PortStart
        {
            get { return portStart; }
            set { portStart = value; }
        }

        public VoIP1SRTP SRTP
        {
            get { return srtp; }
            set { srtp = value; }
        }

        public bool StaticRtpPortEnable
        {
            get { return staticRtpPortEnable; }
            set { staticRtpPortEnable = value; }
        }

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int numBytes = 0;

            // Enums are widened to uint so each takes 4 bytes, matching the ExtractUInt32 reads in
            // LoadBytesToBlock.
            numBytes += BigEndian.InsertBytes((uint)encodingRate, bytes, offsetToBlock + numBytes);
            numBytes += BigEndian.InsertBytes(portEnd, bytes, offsetToBlock + numBytes);
            numBytes += BigEndian.InsertBytes(portStart, bytes, offsetToBlock + numBytes);
            numBytes += BigEndian.InsertBytes((uint)srtp, bytes, offsetToBlock + numBytes);
            numBytes += BigEndian.InsertBytes(staticRtpPortEnable, bytes, offsetToBlock + numBytes);

            return numBytes;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int byteLength = 0;

            // An encoding rate or SRTP value with no matching enum member is kept as it is rather
            // than rejected.
            this.encodingRate = (VoIP1EncodingRate)BigEndian.ExtractUInt32(bytes, offsetToBlock + byteLength);
            byteLength += 4;

            this.portEnd = BigEndian.ExtractUInt32(bytes, offsetToBlock + byteLength);
            byteLength += 4;

            this.portStart = BigEndian.ExtractUInt32(bytes, offsetToBlock + byteLength);
            byteLength += 4;

            this.srtp = (VoIP1SRTP)BigEndian.ExtractUInt32(bytes, offsetToBlock + byteLength);
            byteLength += 4;

            this.staticRtpPortEnable = BigEndian.ExtractBool(bytes, offsetToBlock + byteLength);
            byteLength += 1;

            return byteLength;
        }

        public override int GetByteLength()
        {
            return StaticSize;
        }

        /// <summary>
        /// Prints the fields in wire order after the base structure's text.
        /// </summary>
        public override string ToString()
        {
            StringBuilder bldr = new StringBuilder("Config Structure VoIP-1 Line RTP Info: " + Environment.NewLine);
            bldr.Append(base.ToString() + Environment.NewLine);
            bldr.Append("\t Encoding Rate: " + encodingRate.ToString() + Environment.NewLine);
            bldr.Append("\t Port End: " + portEnd + Environment.NewLine);
            bldr.Append("\t Port Start: " + portStart + Environment.NewLine);
            bldr.Append("\t SRTP: " + srtp.ToString() + Environment.NewLine);
            bldr.Append("\t Static RTP Port Enable: " + staticRtpPortEnable.ToString() + Environment.NewLine);

            return bldr.ToString();
        }
    }
}
