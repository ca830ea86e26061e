/*
 * Wraps one IPv4 address as a 4-byte block. The block is written from GetAddressBytes and read
 * back by building an IPAddress from the next four buffer bytes.
 */
using Teltetia.Network;
using System.Net;

namespace Teltetia.Network.Config
{
    public class ConfigStructureMS1IPAddress : ConfigStructure
    {
        const int StaticSize = 4;
        IPAddress _ip;

        public ConfigStructureMS1IPAddress(System.Net.IPAddress ip)
        {
            _ip = ip;
        }

        public ConfigStructureMS1IPAddress(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {
        }

        public IPAddress IP
        {
            get { return _ip; }
            set { _ip = value; }
        }

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int 
                offset = 0;
            offset += Teltetia.BinaryUtils.BigEndian.InsertBytes(this.IP.GetAddressBytes(), bytes, offsetToBlock + offset);
            return offset;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int offset = 0;
            // Exactly four bytes are taken in buffer order, so the bytes 192, 168, 1, 10 become
            // the address 192.168.1.10.
            this.IP = new IPAddress(new byte[] { bytes[offsetToBlock + offset], bytes[offsetToBlock + offset + 1], bytes[offsetToBlock + offset + 2], bytes[offsetToBlock + offset + 3] });
            offset += 4;
            return offset;
        }

        public override int GetByteLength()
        {
            return StaticSize;
        }
    }
}
