/*
 * Holds one voice prompt entry (an audio file id, a name and a number) and copies it to and from a
 * fixed 37-byte big-endian block in a shared buffer. The write and read methods use the same order
 * and widths. GetByteLength returns the constant so callers can place the next block.
 */
using System;
using System.Text;
using BigEndian = Teltetia.BinaryUtils.BigEndian;

namespace Teltetia.Network.Config
{
    public class ConfigStructureVoicePrompt : ConfigStructure
    {
        /// <summary>
        /// 4 (audio file id) + 31 (name field) + 2 (prompt number) = 37.
        /// </summary>
        private const int StaticSize = 37;

        private uint audioFileId;
        private string promptName;
        private ushort promptNumber;

        public ConfigStructureVoicePrompt() : base()
        {
        }

        public ConfigStructureVoicePrompt(byte[] bytes, int offsetToBlock) : base (bytes, offsetToBlock)
        {
        }

        public uint AudioFileId
        {
            get { return audioFileId; }
            set { audioFileId = value; }
        }

        public string PromptName
        {
            get { return promptName; }
            set { promptName = value; }
        }

        public ushort PromptNumber
        {
            get { return promptNumber; }
            set { promptNumber = value; }
        }

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int numBytes = 0;

            numBytes += BigEndian.InsertBytes(audioFileId, bytes, offsetToBlock + numBytes);
            // The name is given a width of 31, the same width LoadBytesToBlock skips, so the
            // prompt number lands at block offset 4 + 31 = 35.
            numBytes += BigEndian.InsertBytes(promptName, bytes, offsetToBlock + numBytes, 31);
            numBytes += BigEndian.InsertBytes(promptNumber, bytes, offsetToBlock + numBytes);

            return numBytes;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int byteLength = 0;

            this.audioFileId = BigEndian.ExtractUInt32(bytes, offsetToBlock + byteLength);
            byteLength += 4;

            // Advances by the full 31 bytes whatever the text length, which keeps the following
            // 2-byte number at a fixed place.
            this.promptName = BigEndian.ExtractString(bytes, offsetToBlock + byteLength, 31, true);
            byteLength += 31;

            this.promptNumber = BigEndian.ExtractUInt16(bytes, offsetToBlock + byteLength);
            byteLength += 2;

            return byteLength;
        }

        public override int GetByteLength()
        {
            return StaticSize;
        }

        /// <summary>
        /// Prints the three fields in wire order after the base structure's text.
        /// </summary>
        public override string ToString()
        {
            StringBuilder bldr = new StringBuilder("Config Structure Voice Prompt Info: " + Environment.NewLine);
            bldr.Append(base.ToString() + Environment.NewLine);
            bldr.Append("\t Audio File Id: " + audioFileId + Environment.NewLine);
            bldr.Append("\t Prompt Name: " + promptName + Environment.NewLine);
            bldr.Append("\t Prompt Number: " + promptNumber + Environment.NewLine);

            return bldr.ToString();
        }
    }
}
