/*
 * Holds a zone's id, default state, name and description in a fixed 136-byte block. The fields
 * follow in that order: 1 id byte, a 4-byte big-endian state, a 31-byte name field and a 100-byte
 * description field. Strings are written and read through the BigEndian helpers with those fixed
 * widths, so the block length does not depend on the string contents. The write and load methods
 * must keep this order and these widths in step with StaticSize.
 */
using System;
using System.Text;
using Teltetia.BinaryUtils;

namespace Teltetia.Network.Config
{
    public class ConfigStructureLegacyZoneInfo : ConfigStructure
    {
        private const int StaticSize = 136;

        private byte id;

        private uint defaultState;

        private String name;

        private String description;

        public ConfigStructureLegacyZoneInfo()
        { }

        public ConfigStructureLegacyZoneInfo(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {
        }

        public Byte Id
        {
            get { return id; }
            set { id = value; }
        }

        public uint DefaultState
        {
            get { return defaultState; }
            set { defaultState = value; }
        }

        public String Name
        {
            get { return name; }
            set { name = value; }
        }

        public String Description
        {
            get { return description; }
            set { description = value; }
        }
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int bytesUsed = 0;

            // Each helper returns the bytes it used; the string calls receive their field width,
            // so the offset moves by 31 and then 100.
            bytesUsed += BigEndian.InsertBytes(id, bytes, offsetToBlock + bytesUsed);
            bytesUsed += BigEndian.InsertBytes(defaultState, bytes, offsetToBlock + bytesUsed);
            bytesUsed += BigEndian.InsertBytes(name, bytes, offsetToBlock + bytesUsed, 31);
            bytesUsed += BigEndian.InsertBytes(description, bytes, offsetToBlock + bytesUsed, 100);

            return bytesUsed;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int bytesUsed = 0;

            // The load advances by the fixed widths itself rather than by helper return values, so
            // each width here must match the one passed when writing.
            id = bytes[offsetToBlock + bytesUsed];
            bytesUsed++;

            defaultState = BigEndian.ExtractUInt32(bytes, offsetToBlock + bytesUsed);
            bytesUsed += 4;

            // Name and description are read from their full 31- and 100-byte fields.
            name = BigEndian.ExtractString(bytes, offsetToBlock + bytesUsed, 31, true);
            bytesUsed += 31;

            description = BigEndian.ExtractString(bytes, offsetToBlock + bytesUsed, 100, true);
            bytesUsed += 100;

            return bytesUsed;
        }

        public override int GetByteLength()
        {
            // 1 + 4 + 31 + 100 = 136.
            return StaticSize;
        }

        public override string ToString()
        {
            StringBuilder state = new StringBuilder("Config Structure Zone Info: \r\n");
            // The base structure's text comes before this structure's own fields.
            state.Append(base.ToString());
            state.Append("\t Id : " + id.ToString() + "\r\n");
            state.Append("\t Default State : " + defaultState.ToString() + "\r\n");
            state.Append("\t Name : " + name + "\r\n");
            state.Append("\t Description : " + description + "\r\n");
            return state.ToString();
        }
    }
}
