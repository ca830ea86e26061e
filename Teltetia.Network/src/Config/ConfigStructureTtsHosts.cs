/*
 * Describes a text-to-speech host by name, four-byte address and port in a fixed 39-byte block.
 * The block holds 31 bytes of ASCII name, then the address bytes copied as they are, then the port
 * as a 4-byte uint. The name width is StaticSize minus the two 4-byte fields.
 */
using System;
using System.Linq;
using System.Text;
using Teltetia.RIFF;
using Teltetia.BinaryUtils;

namespace Teltetia.Network.Config
{
    public class ConfigStructureTtsHosts : ConfigStructure
    {
        const int StaticSize = 39;
        string _name;
        byte[] _address;
        uint _port;

        public ConfigStructureTtsHosts(string name, byte[] ipaddress, uint port)
        {
            _name = name;
            _address = ipaddress;
            _port = port;
        }
         
        public ConfigStructureTtsHosts(byte[] bytes, int offsetToBlock)
            : base(bytes,offsetToBlock)
        {
        }
          
        public string Name
        {
            get { return _name; }
            private set { _name = value; }
        }
        public byte[] Address
        {
            get { return _address; }
            private set { _address = value; }
        }
        public uint Port
        {
            get { return _port; }
            private set { _port = value; }
        }

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int 
                offset = 0;
            // Names longer than 31 characters are cut. The offset still moves a full 31 bytes, so
            // the address always starts at byte 31.
            System.Text.Encoding.ASCII.GetBytes(Name, 0, Math.Min(Name.Length, ((StaticSize - 4 - 4))), bytes, offsetToBlock + offset);
            offset += ((StaticSize - 4 - 4));
            // Only the first four address bytes are copied, so Address must hold at least four,
            // and any further bytes are ignored.
            for (int i = 0; i < 4; i++)
            {
                bytes[offsetToBlock + offset + i] = Address[i];
            }
            offset += 4;
            offset += BigEndian.InsertBytes(Port, bytes, offsetToBlock + offset);
            return offset;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int 
                offset = 0;
            Name = System.Text.Encoding.ASCII.GetString(bytes, offsetToBlock + offset, ((StaticSize - 4 - 4))).Trim(Convert.ToChar(0));
            offset += ((StaticSize - 4 - 4));
            // A fresh four-byte array is built on each load instead of reusing the previous
            // Address.
            Address = new byte[4];
            for (int i = 0; i < 4; i++)
            {
                Address[i] = bytes[offsetToBlock + offset + i];
            }
            offset += 4;
            Port = BigEndian.ExtractUInt32(bytes, offsetToBlock + offset);
            offset += 4;
            return offset;
        }

        public override int GetByteLength()
        {
            return StaticSize;
        }
    }
}
