/*
 * Holds a zone's id, default state, name, description, a local input flag with its name, and a
 * priority threshold, in a fixed 179-byte block. The layout is 1 id byte, a 4-byte big-endian
 * state, a 31-byte name, a 100-byte description, 1 flag byte, a 41-byte input name and 1 threshold
 * byte. Its first 136 bytes have the same layout as the legacy zone structure, and the last three
 * fields are added after them. Strings go through the BigEndian helpers with those widths, so the
 * length does not depend on their contents. The write and load methods and StaticSize must change
 * together.
 */
using System;
using System.Text;
using Teltetia.BinaryUtils;

namespace Teltetia.Network.Config
{
    public class ConfigStructureZoneInfo : ConfigStructure
    {
        private const int StaticSize = 179;

        private byte id;

        private uint defaultState;

        private String name;

        private String description;

        private bool localInput;

        /// <summary>
        /// Starts as an empty string rather than null, so a new object has a value to write even if
        /// this property is never set.
        /// </summary>
        private String localInputName = String.Empty;

        private byte pageInhibitPriorityThreshold;

        public ConfigStructureZoneInfo()
        { }

        public ConfigStructureZoneInfo(byte[] bytes, int offsetToBlock)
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

        public bool LocalInput
        {
            get { return localInput; }
            set { localInput = value; }
        }

        public string LocalInputName
        {
            get { return localInputName; }
            set { localInputName = value; }
        }

        /// <summary>
        /// A single byte, written and read last in the block at offset 178.
        /// </summary>
        public byte PageInhibitPriorityThreshold
        {
            get { return pageInhibitPriorityThreshold; }
            set { pageInhibitPriorityThreshold = value; }
        }
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int bytesUsed = 0;

            // Each helper returns the bytes it used, and the string calls are given their field
            // widths of 31, 100 and 41. The offsets used are 0, 1, 5, 36, 136, 137 and 178.
            bytesUsed += BigEndian.InsertBytes(id, bytes, offsetToBlock + bytesUsed);
            bytesUsed += BigEndian.InsertBytes(defaultState, bytes, offsetToBlock + bytesUsed);
            bytesUsed += BigEndian.InsertBytes(name, bytes, offsetToBlock + bytesUsed, 31);
            bytesUsed += BigEndian.InsertBytes(description, bytes, offsetToBlock + bytesUsed, 100);
            bytesUsed += BigEndian.InsertBytes(localInput, bytes, offsetToBlock + bytesUsed);
            bytesUsed += BigEndian.InsertBytes(localInputName, bytes, offsetToBlock + bytesUsed, 41);
            bytesUsed += BigEndian.InsertBytes(pageInhibitPriorityThreshold, bytes, offsetToBlock + bytesUsed);

            return bytesUsed;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int bytesUsed = 0;

            // The load advances by fixed widths rather than helper return values, so every number
            // here must match the width used when writing.
            id = bytes[offsetToBlock + bytesUsed];
            bytesUsed++;

            defaultState = BigEndian.ExtractUInt32(bytes, offsetToBlock + bytesUsed);
            bytesUsed += 4;

            name = BigEndian.ExtractString(bytes, offsetToBlock + bytesUsed, 31, true);
            bytesUsed += 31;

            description = BigEndian.ExtractString(bytes, offsetToBlock + bytesUsed, 100, true);
            bytesUsed += 100;

            // One byte holds the local input flag, at offset 136.
            localInput = BigEndian.ExtractBool(bytes, offsetToBlock + bytesUsed);
            bytesUsed += 1;

            // The input name fills 41 bytes, so the threshold byte that follows lands at offset
            // 178.
            localInputName = BigEndian.ExtractString(bytes, offsetToBlock + bytesUsed, 41, true);
            bytesUsed += 41;

            pageInhibitPriorityThreshold = BigEndian.ExtractByte(bytes, offsetToBlock + bytesUsed);
            bytesUsed += 1;

            return bytesUsed;
        }

        public override int GetByteLength()
        {
            // 1 + 4 + 31 + 100 + 1 + 41 + 1 = 179.
            return StaticSize;
        }

        public override string ToString()
        {
            StringBuilder state = new StringBuilder("Config Structure Zone Info: \r\n");
            // The base structure's text comes first, followed by one line per field.
            state.Append(base.ToString());
            state.Append("\t Id : " + id.ToString() + "" + Environment.NewLine);
            state.Append("\t Default State : " + defaultState.ToString() + "" + Environment.NewLine);
            state.Append("\t Name : " + name + "" + Environment.NewLine);
            state.Append("\t Description : " + description + "" + Environment.NewLine);
            state.Append("\t Local Audio Enabled : " + localInput + "" + Environment.NewLine);
            state.Append("\t Local Audio Name : " + localInputName + "" + Environment.NewLine);
            state.Append("\t Page Inhibit Priority Threshold : " + pageInhibitPriorityThreshold + "" + Environment.NewLine);
            return state.ToString();
        }

        
    }
}
