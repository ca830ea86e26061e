/*
 * Pairs a one-byte id with a name in a fixed 32-byte block: the id byte, then a 31-byte ASCII name
 * field. Both properties can be set publicly before ConvertBlockToBytes is called;
 * LoadBytesToBlock fills them back from the same layout.
 */
using System;
using System.Text;
using Teltetia.BinaryUtils;

namespace Teltetia.Network.Config
{
    public class ConfigStructureIdName : ConfigStructure
    {
        private const int StaticSize = 32;

        private byte _id;

        private string _name;

        public ConfigStructureIdName() { }

        public ConfigStructureIdName(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {

        }

        public byte Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int bytesUsed = 0;
            bytesUsed += BigEndian.InsertBytes(Id, bytes, offsetToBlock + bytesUsed);
            // Writes at most 31 characters and leaves any unused part of the field as the buffer
            // already held it. A null Name throws here, and non-ASCII characters are written as
            // '?'.
            Encoding.ASCII.GetBytes(Name, 0, Math.Min(Name.Length, 31), bytes, offsetToBlock + bytesUsed);
            bytesUsed += 31;
            return bytesUsed;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int bytesUsed = 0;
            this.Id = bytes[offsetToBlock + bytesUsed];
            bytesUsed += 1;
            // Always reads all 31 bytes, then trims NUL characters from both ends, so padding from
            // a zeroed buffer disappears.
            this.Name = Encoding.ASCII.GetString(bytes, offsetToBlock + bytesUsed, 31).Trim(Convert.ToChar(0x00));
            bytesUsed += 31;
            return bytesUsed;
        }

        public override int GetByteLength()
        {
            return StaticSize;
        }

        public override string ToString()
        {
            StringBuilder state = new StringBuilder("Config Structure Id Name : \r\n");
            // The base structure's text comes before this structure's own fields.
            state.Append(base.ToString());
            state.Append("\t Id : " + Id.ToString() + "\r\n");
            state.Append("\t Name : " + Name + "\r\n");
            return state.ToString();
        }
    }
}
