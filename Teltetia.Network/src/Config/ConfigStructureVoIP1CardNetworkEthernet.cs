using System;
using System.Linq;
using System.Text;

using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    /// <summary>
    /// Specialised VoIP-1 Card Network structure for Ethernet configuration data.
    /// </summary>
    public class ConfigStructureVoIP1CardNetworkEthernet : ConfigStructure
    {
        /// <summary>
        /// Fixed wire size: a 1-byte flag, two 4-byte enums and a 1-byte flag. It must match the
        /// widths used when writing and loading.
        /// </summary>
        public const int StaticSize = 10;                                   //Size = 1 + 4 + 4 + 1 = 10

        #region Class Member Properties
        private bool acceptShortFrame;
        private EthernetDuplex duplex;
        private EthernetSpeed speed;
        private bool padShortFrame;
        #endregion
        /// <summary>
        /// Constructor
        /// </summary>
        public ConfigStructureVoIP1CardNetworkEthernet()
        {
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public ConfigStructureVoIP1CardNetworkEthernet(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {
        }
        /// <summary>
        /// Allows short frames in accordance with IEEE 802.3 4.2.2 if true.
        /// </summary>
        public bool AcceptShortFrame
        {
            get { return acceptShortFrame; }
            set { acceptShortFrame = value; }
        }
        /// <summary>
        /// Ethernet duplex
        /// </summary>
        public EthernetDuplex Duplex
        {
            get { return duplex; }
            set { duplex = value; }
        }
        /// <summary>
        /// Transmission speed for Ethernet
        /// </summary>
        public EthernetSpeed Speed
        {
            get { return speed; }
            set { speed = value; }
        }
        /// <summary>
        /// Pad short frames for Ethernet controller
        /// </summary>
        public bool PadShortFrame
        {
            get { return padShortFrame; }
            set { padShortFrame = value; }
        }
        /// <summary>
        /// Takes this object to the target block
        /// </summary>
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int offset = 0;

            // The order here is the wire layout and must mirror LoadBytesToBlock. The two 4-byte
            // enums sit at unaligned offsets 1 and 5.
            offset += BigEndian.InsertBytes(acceptShortFrame, bytes, offsetToBlock + offset);
            // Both enums are widened to 4-byte unsigned values on the wire.
            offset += BigEndian.InsertBytes((UInt32)duplex, bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes((UInt32)speed, bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(padShortFrame, bytes, offsetToBlock + offset);

            // The result should equal StaticSize, 10, so the caller can step past this block.
            return offset;
        }
        /// <summary>
        /// Converts a series of bytes to the configuration block.
        /// </summary>
        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int offset = 0;

            // The reads follow the writer's layout exactly: bool at 0, duplex at 1, speed at 5,
            // bool at 9.
            acceptShortFrame = BigEndian.ExtractBool(bytes, offsetToBlock + offset); offset++;
            // Raw values are cast to the enums unchecked, so undefined numbers from the device are
            // kept rather than rejected.
            duplex = (EthernetDuplex)BigEndian.ExtractUInt32(bytes, offsetToBlock + offset); offset += 4;
            speed = (EthernetSpeed)BigEndian.ExtractUInt32(bytes, offsetToBlock + offset); offset += 4;
            padShortFrame = BigEndian.ExtractBool(bytes, offsetToBlock + offset); offset++;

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
            StringBuilder sb = new StringBuilder("Config Structure VoIP-1 Card Network Ethernet Info: " + Environment.NewLine);
            sb.Append(base.ToString() + Environment.NewLine);
            sb.Append("\t Accept Short Frame: " + acceptShortFrame.ToString() + Environment.NewLine);
            sb.Append("\t Duplex: " + duplex + Environment.NewLine);
            sb.Append("\t Speed: " + speed + Environment.NewLine);
            sb.Append("\t Pad Short Frame: " + padShortFrame.ToString() + Environment.NewLine);
            return sb.ToString();
        }
    }
}
