using System;
using System.Linq;
using System.Text;

using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    /// <summary>
    /// Specialised VoIP-1 Card Network structure for TFTP configuration data.
    /// </summary>
    public class ConfigStructureVoIP1CardNetworkTftp : ConfigStructure
    {
        /// <summary>
        /// Fixed wire size of the block: a 4-byte option, a 64-byte address, a 4-byte mode and a
        /// 1-byte flag. It must equal the sum of the widths used in ConvertBlockToBytes and
        /// LoadBytesToBlock.
        /// </summary>
        public const int StaticSize = 73;                                   //Size = 4 + 64 + 4 + 1 = 73

        #region Class Member Properties
        private UInt32 dhcpCustomOption;
        private string tftpServerAddress;
        private TFTPServerMode tftpServerMode;
        private bool preferHostConfig;
        #endregion
        /// <summary>
        /// Constructor
        /// </summary>
        public ConfigStructureVoIP1CardNetworkTftp()
        {
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public ConfigStructureVoIP1CardNetworkTftp(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {
        }
        /// <summary>
        /// DHCP Custom Option.
        /// </summary>
        public uint DhcpCustomOption
        {
            get { return dhcpCustomOption; }
            set { dhcpCustomOption = value; }
        }
        /// <summary>
        /// TFTP Server Address for static configuration.
        /// </summary>
        public string TftpServerAddress
        {
            get { return tftpServerAddress; }
            set { tftpServerAddress = value; }
        }
        /// <summary>
        /// TFTP Server Mode
        /// </summary>
        public TFTPServerMode TftpServerMode
        {
            get { return tftpServerMode; }
            set { tftpServerMode = value; }
        }
        /// <summary>
        /// Prefer specific network configuration over DHCP assigned configuration
        /// </summary>
        public bool PreferHostConfig
        {
            get { return preferHostConfig; }
            set { preferHostConfig = value; }
        }
        /// <summary>
        /// Takes this object to the target block
        /// </summary>
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int offset = 0;

            // Fields are written in wire order, and LoadBytesToBlock reads them in the same order.
            // Reordering one side alone shifts every field that follows it.
            offset += BigEndian.InsertBytes(dhcpCustomOption, bytes, offsetToBlock + offset);
            // The address is written into a fixed 64-byte slot, so the mode always starts at
            // offset 68 whatever the string length.
            offset += BigEndian.InsertBytes(tftpServerAddress, bytes, offsetToBlock + offset, 64);
            // The enum is widened to a 4-byte unsigned value on the wire, whatever the enum's own
            // underlying type.
            offset += BigEndian.InsertBytes((UInt32)tftpServerMode, bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(preferHostConfig, bytes, offsetToBlock + offset);

            // Returns the bytes consumed so a caller can advance to the next block. The total
            // should be StaticSize, 73.
            return offset;
        }
        /// <summary>
        /// Converts a series of bytes to the configuration block.
        /// </summary>
        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int offset = 0;

            // Offsets are advanced by fixed widths here rather than by a return value. The widths
            // must stay equal to those the writer produces.
            dhcpCustomOption = BigEndian.ExtractUInt32(bytes, offsetToBlock + offset); offset += 4;
            // The string is read from a fixed 64-byte slot. The next field begins at block offset
            // 68 regardless of the decoded string's length.
            tftpServerAddress = BigEndian.ExtractString(bytes, offsetToBlock + offset, 64, true); offset += 64;
            // The raw value is cast straight to the enum without range checks, so an undefined
            // number loads as-is and prints as a number in ToString.
            tftpServerMode = (TFTPServerMode)BigEndian.ExtractUInt32(bytes, offsetToBlock + offset); offset += 4;
            preferHostConfig = BigEndian.ExtractBool(bytes, offsetToBlock + offset); offset++;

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
            StringBuilder sb = new StringBuilder("Config Structure VoIP-1 Card Network TFTP Info: " + Environment.NewLine);
            sb.Append(base.ToString() + Environment.NewLine);
            sb.Append("\t DHCP Custom Option: " + dhcpCustomOption + Environment.NewLine);
            sb.Append("\t TFTP Server Address: " + tftpServerAddress + Environment.NewLine);
            sb.Append("\t TFTP Server Mode: " + tftpServerMode.ToString() + Environment.NewLine);
            sb.Append("\t Prefer Host Config: " + preferHostConfig.ToString() + Environment.NewLine);
            return sb.ToString();
        }
    }
}
