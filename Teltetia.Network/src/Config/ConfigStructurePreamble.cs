/*
 * Holds a minimum and a maximum priority byte and an audio file id, and converts them to and from
 * a fixed 6-byte block. The two priority bytes come first and are followed by the 4-byte
 * big-endian file id. The write and load methods must keep this order in step with StaticSize.
 * Unlike the other byte-array constructors shown, this one does not pass the buffer to a base
 * constructor but calls LoadBytesToBlock itself.
 */
using System;
using System.Text;
using Teltetia.BinaryUtils;

namespace Teltetia.Network.Config
{
    public class ConfigStructurePreamble : ConfigStructure
    {
        private const int StaticSize = 6;

        private byte minimumPriority;

        private byte maximumPriority;

        private uint audioFileId;

        public ConfigStructurePreamble(byte minimumPriority, byte maximumPriority, uint audioFileId)
        {
            this.minimumPriority = minimumPriority;
            this.maximumPriority = maximumPriority;
            this.audioFileId = audioFileId;
        }

        /// <summary>
        /// The base parameterless constructor runs first, then LoadBytesToBlock fills all three
        /// fields from the buffer.
        /// </summary>
        public ConfigStructurePreamble(byte[] bytes, int offsetToBlock)
        {
            LoadBytesToBlock(bytes, offsetToBlock);
        }

        public Byte MinimumPriority
        {
            get { return minimumPriority; }
            set { minimumPriority = value; }
        }

        public Byte MaximumPriority
        {
            get { return maximumPriority; }
            set { maximumPriority = value; }
        }

        public uint AudioFileId
        {
            get { return audioFileId; }
            set { audioFileId = value; }
        }

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int bytesUsed = 0;
            // The fields are written from their backing fields in the order min, max, id. The
            // helper return values place the file id at offset 2.
            bytesUsed += BigEndian.InsertBytes(minimumPriority, bytes, offsetToBlock + bytesUsed);
            bytesUsed += BigEndian.InsertBytes(maximumPriority, bytes, offsetToBlock + bytesUsed);
            bytesUsed += BigEndian.InsertBytes(audioFileId, bytes, offsetToBlock + bytesUsed);
            return bytesUsed;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int bytesUsed = 0;
            // Example: bytes 05 0A 00 00 01 2C give min 5, max 10 and file id 300. Nothing checks
            // that the minimum is at most the maximum.
            minimumPriority = bytes[offsetToBlock + bytesUsed];
            bytesUsed++;
            maximumPriority = bytes[offsetToBlock + bytesUsed];
            bytesUsed++;
            audioFileId = BigEndian.ExtractUInt32(bytes, offsetToBlock + bytesUsed);
            bytesUsed += 4;
            return bytesUsed;
        }

        public override int GetByteLength()
        {
            // 1 + 1 + 4 = 6.
            return StaticSize;
        }

        public override string ToString()
        {
            // This text does not include base.ToString(), unlike the zone and id-name structures.
            StringBuilder state = new StringBuilder("Config Block Preamble : \r\n");
            state.Append("\t Min Priority   : " + minimumPriority + Environment.NewLine);
            state.Append("\t Max Priority   : " + maximumPriority + Environment.NewLine);
            state.Append("\t AudioFileId : " + audioFileId + Environment.NewLine);
            return state.ToString();
        }
    }
}
