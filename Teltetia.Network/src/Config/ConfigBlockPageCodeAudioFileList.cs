/*
 * Stores the list of 32-bit audio file ids for one page code, serialized as a 16-bit count
 * followed by each id. The page code id becomes the block id, and PageNo reads it back from the
 * low 16 bits. GetByteLength is computed from the current list, so it agrees with
 * ConvertBlockToBytes as long as the list is not changed between the two calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Teltetia.BinaryUtils;

namespace Teltetia.Network.Config
{
    public class ConfigBlockPageCodeAudioFileList : ConfigBlockBase
    {
        private const int StaticSize = 2; // ushort audiofilecount
        /// <summary>
        /// The create constructor stores the caller's list itself, not a copy.
        /// </summary>
        private List<UInt32> _audioFiles;
        public ConfigBlockPageCodeAudioFileList(UInt16 pageCodeId, List<UInt32> audioFiles, bool generatedByReleaseBuild) : base(ConfigBlockTypes.BLOCK_PAGECODE_AUDIOFILE_LIST, (UInt32)pageCodeId, generatedByReleaseBuild)
        {
            this.AudioFiles = audioFiles;
            this.ComputeCRC();
        }
        //Load from in-memory byte array
        public ConfigBlockPageCodeAudioFileList(byte[] bytes, int offsetToBlock) : base (bytes, offsetToBlock)
        {
        }
        public UInt16 PageNo
        {
            // Only the low 16 bits of the block id are kept, which is where the page code id was
            // placed.
            get { return Convert.ToUInt16(this.GUID.BlockId.Id & 0x0000FFFF); }
        }
        public List<UInt32> AudioFiles
        {
            get { return _audioFiles; }
            private set { _audioFiles = value; }
        }
        #region Base Methods
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int offset = 0;
            offset += base.ConvertBlockToBytes(bytes, offsetToBlock);
            // Convert.ToUInt16 throws OverflowException for more than 65535 files, so that is the
            // upper limit.
            offset += BigEndian.InsertBytes(Convert.ToUInt16(this.AudioFiles.Count), bytes, offsetToBlock + offset);
            foreach (UInt32 audioFile in this.AudioFiles)
            {
                offset += BigEndian.InsertBytes(audioFile, bytes, offsetToBlock + offset);
            }
            return offset;
        }
        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int offset = 0;
            UInt16 audioFileCount = 0;
            offset += base.LoadBytesToBlock(bytes, offsetToBlock);
            audioFileCount = BigEndian.ExtractUInt16(bytes, offsetToBlock + offset);
            offset += 2;
            // A new list replaces any previous contents before the ids are read.
            _audioFiles = new List<uint>();
            for (int i = 0; i < audioFileCount; i++)
            {
                // Each id is 4 bytes, matching the per-file size used by GetByteLength.
                uint audioFile = BigEndian.ExtractUInt32(bytes, offsetToBlock + offset);
                offset += 4;
                this.AudioFiles.Add(audioFile);
            }
            return offset;
        }
        public override int GetByteLength()
        {
            // For example, three files take 12 bytes; with a 10-byte base the total is 2+12+10 =
            // 24, which is already even.
            int audioFilesSize = this.AudioFiles.Count * 4;
            int tempSize = ConfigBlockPageCodeAudioFileList.StaticSize + audioFilesSize +
                base.GetByteLength();
            // Make sure it's padded thus divisible by 2!
            return tempSize + (tempSize % 2);
        }
        public override string ToString()
        {
            // Outputs only a heading and the base description, without the file ids.
            System.Text.StringBuilder description = new System.Text.StringBuilder("Config Block Page Code AudioFileList : " + "\r\n");
            description.Append(base.ToString());
            return description.ToString();
        }
        #endregion
    }
}
