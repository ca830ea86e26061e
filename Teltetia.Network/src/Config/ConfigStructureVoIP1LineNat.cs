/*
 * Holds a VoIP line's NAT keep-alive, public address, port and STUN settings and maps them onto a
 * fixed 90-byte big-endian block in a shared buffer. ConvertBlockToBytes writes the fields in one
 * fixed order, and LoadBytesToBlock reads them back in that same order. The two methods and
 * StaticSize describe one layout and must change together. GetByteLength returns the constant so
 * callers can locate the next block.
 */
using System;
using System.Net;
using System.Text;
using Teltetia.Devices;
using BigEndian = Teltetia.BinaryUtils.BigEndian;

namespace Teltetia.Network.Config
{
    public class ConfigStructureVoIP1LineNat : ConfigStructure
    {
        /// <summary>
        /// 4 + 4 (keep-alive interval and mode) + 4 (IPv4 address) + 4 + 4 (RTP and signalling
        /// ports) + 1 + 1 (flags) + 64 (STUN server field) + 4 (STUN port) = 90.
        /// </summary>
        private const int StaticSize = 90;

        private uint keepAliveInterval;
        private VoIP1KeepAliveMode keepAliveMode;
        /// <summary>
        /// Stored on the wire as raw address bytes, with room for exactly four. A null value makes
        /// ConvertBlockToBytes and ToString throw NullReferenceException.
        /// </summary>
        private IPAddress natPublicAddress;
        private uint natRtpPort;
        private uint natSignallingPort;
        private bool natStaticEnable;
        private bool stunEnable;
        private string stunServerAddress;
        private uint stunServerPort;

        public uint KeepAliveInterval
        {
            get { return keepAliveInterval; }
            set { keepAliveInterval = value; }
        }

        public VoIP1KeepAliveMode KeepAliveMode
        {
            get { return keepAliveMode; }
            set { keepAliveMode = value; }
        }

        public IPAddress NatPublicAddress
        {
            get { return natPublicAddress; }
            set { natPublicAddress = value; }
        }
        
        public uint NatRtpPort
        {
            get { return natRtpPort; }
            set { natRtpPort = value; }
        }

        public uint NatSignallingPort
        {
            get { return natSignallingPort; }
            set { natSignallingPort = value; }
        }

        public bool NatStaticEnable
        {
            get { return natStaticEnable; }
            set { natStaticEnable = value; }
        }

        public bool StunEnable
        {
            get { return stunEnable; }
            set { stunEnable = value; }
        }

        public string StunServerAddress
        {
            get { return stunServerAddress; }
            set { stunServerAddress = value; }
        }

        public uint StunServerPort
        {
            get { return stunServerPort; }
            set { stunServerPort = value; }
        }

        public ConfigStructureVoIP1LineNat() : base()
        {
        }

        public ConfigStructureVoIP1LineNat(byte[] bytes, int offsetToBlock) : base(bytes, offsetToBlock)
        {
        }

        /// <summary>
        /// Writes at offsetToBlock and returns the total of the byte counts each insert reports.
        /// The buffer needs at least 90 bytes from the offset.
        /// </summary>
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int numBytes = 0;

            numBytes += BigEndian.InsertBytes(keepAliveInterval, bytes, offsetToBlock + numBytes);
            numBytes += BigEndian.InsertBytes((uint)keepAliveMode, bytes, offsetToBlock + numBytes);
            // GetAddressBytes returns 4 bytes for IPv4 and 16 for IPv6, and the offset advances by
            // whatever the insert reports. LoadBytesToBlock reads exactly 4, so the layout holds
            // only for an IPv4 address.
            numBytes += BigEndian.InsertBytes(natPublicAddress.GetAddressBytes(), bytes, offsetToBlock + numBytes);
            numBytes += BigEndian.InsertBytes(natRtpPort, bytes, offsetToBlock + numBytes);
            numBytes += BigEndian.InsertBytes(natSignallingPort, bytes, offsetToBlock + numBytes);
            numBytes += BigEndian.InsertBytes(natStaticEnable, bytes, offsetToBlock + numBytes);
            numBytes += BigEndian.InsertBytes(stunEnable, bytes, offsetToBlock + numBytes);
            // The STUN server text is given a width of 64, the same 64 bytes LoadBytesToBlock
            // skips, which keeps the STUN port at a fixed position.
            numBytes += BigEndian.InsertBytes(stunServerAddress, bytes, offsetToBlock + numBytes, 64);
            numBytes += BigEndian.InsertBytes(stunServerPort, bytes, offsetToBlock + numBytes);

            return numBytes;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int byteLength = 0;

            this.keepAliveInterval = BigEndian.ExtractUInt32(bytes, offsetToBlock + byteLength);
            byteLength += 4;

            this.keepAliveMode = (VoIP1KeepAliveMode)BigEndian.ExtractUInt32(bytes, offsetToBlock + byteLength);
            byteLength += 4;

            // Copies the four bytes in buffer order into an IPv4 IPAddress without byte swapping;
            // for example, bytes 192, 168, 1, 10 become 192.168.1.10.
            this.natPublicAddress = new IPAddress(new byte[] { bytes[offsetToBlock + byteLength],
                bytes[offsetToBlock + byteLength + 1], bytes[offsetToBlock + byteLength + 2], bytes[offsetToBlock + byteLength + 3] });
            byteLength += 4;

            this.natRtpPort = BigEndian.ExtractUInt32(bytes, offsetToBlock + byteLength);
            byteLength += 4;

            this.natSignallingPort = BigEndian.ExtractUInt32(bytes, offsetToBlock + byteLength);
            byteLength += 4;

            this.natStaticEnable = BigEndian.ExtractBool(bytes, offsetToBlock + byteLength);
            byteLength += 1;

            this.stunEnable = BigEndian.ExtractBool(bytes, offsetToBlock + byteLength);
            byteLength += 1;

            // Advances by the full 64 bytes whatever the text length, so the STUN port is always
            // read at block offset 22 + 64 = 86.
            this.stunServerAddress = BigEndian.ExtractString(bytes, offsetToBlock + byteLength, 64, true);
            byteLength += 64;

            this.stunServerPort = BigEndian.ExtractUInt32(bytes, offsetToBlock + byteLength);
            byteLength += 4;

            return byteLength;
        }

        public override int GetByteLength()
        {
            return StaticSize;
        }

        /// <summary>
        /// Calls natPublicAddress.ToString(), so it throws while the address is unset.
        /// </summary>
        public override string ToString()
        {
            StringBuilder bldr = new StringBuilder("Config Structure VoIP-1 Card NAT Info: " + Environment.NewLine);
            bldr.Append(base.ToString() + Environment.NewLine);
            bldr.Append("\t Keep Alive Interval: " + keepAliveInterval + Environment.NewLine);
            bldr.Append("\t Keep Alive Mode: " + keepAliveMode.ToString() + Environment.NewLine);
            bldr.Append("\t NAT Public Address: " + natPublicAddress.ToString() + Environment.NewLine);
            bldr.Append("\t NAT RTP Port: " + natRtpPort + Environment.NewLine);
            bldr.Append("\t NAT Signalling Port: " + natSignallingPort + Environment.NewLine);
            bldr.Append("\t NAT Static Enable: " + natStaticEnable.ToString() + Environment.NewLine);
            bldr.Append("\t STUN Enable: " + stunEnable.ToString() + Environment.NewLine);
            bldr.Append("\t STUN Server Address: " + stunServerAddress + Environment.NewLine);
            bldr.Append("\t STUN Server Port: " + stunServerPort + Environment.NewLine);

            return bldr.ToString();
        }
    }
}
