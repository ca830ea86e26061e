/*
 * Holds an IPv4 address and its netmask as byte arrays and converts them to and from an 8-byte
 * block, address first, then mask. The getters return the stored arrays themselves, so a change
 * made through them, or through arrays passed to the constructor, shows up in the next
 * ConvertBlockToBytes.
 */
using Teltetia.BinaryUtils;

namespace Teltetia.Network.Config
{
    public class ConfigStructureIpAddress : ConfigStructure
    {
        public const int StaticSize = 8;

        private byte[] _mask;

        private byte[] _address;

        public ConfigStructureIpAddress(byte[] ipaddress, byte[] netmask)
        {
            // Both arrays are kept by reference rather than copied.
            this._mask = netmask;
            this._address = ipaddress;
        }

        public ConfigStructureIpAddress(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {

        }

        public byte[] Address
        {
            get
            {
                return this._address;
            }
        }

        public byte[] Mask
        {
            get
            {
                return this._mask;
            }
        }

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int bytesUsed = 0;
            // How many bytes each array adds is decided by BigEndian.InsertBytes from the array
            // passed in.
            bytesUsed += BigEndian.InsertBytes(Address, bytes, offsetToBlock + bytesUsed);
            bytesUsed += BigEndian.InsertBytes(Mask, bytes, offsetToBlock + bytesUsed);
            return bytesUsed;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int bytesUsed = 0;
            // Always takes exactly 4 bytes for the address and then 4 for the mask, whatever
            // length the arrays had before.
            this._address = BigEndian.ExtractBytes(bytes, offsetToBlock + bytesUsed, 4);
            bytesUsed += 4;
            this._mask = BigEndian.ExtractBytes(bytes, offsetToBlock + bytesUsed, 4);
            bytesUsed += 4;
            return bytesUsed;
        }

        public override int GetByteLength()
        {
            return StaticSize;
        }
    }
}
