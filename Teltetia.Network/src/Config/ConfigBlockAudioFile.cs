/*
 * Describes an audio file entry as a configuration block whose id is built from an audio file type
 * and number, and adds the file's relative path. The id packs a zero byte, the type byte and a
 * 16-bit file number into four big-endian bytes, which the static helpers build and take apart and
 * which ConfigBlockRawAudio reuses. Serialization writes the base block followed by a
 * length-prefixed ASCII path, and GetByteLength reports that size rounded up to an even count.
 */
using System;
using System.Text;
using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    /// <summary>
    /// Summary description for ConfigBlockAudioFile.
    /// </summary>
    public class ConfigBlockAudioFile : ConfigBlockBase
    {
        #region Static Members

        /// <summary>
        /// Counts the two-byte length field that precedes the path in the serialized block; the
        /// path bytes themselves are added separately in GetByteLength.
        /// </summary>
        const int StaticSize = 2;

        #endregion

        #region Members

        private String _relativePath;
        #endregion

        #region Construction/Destruction

        public ConfigBlockAudioFile(AudioFileTypes audioFileType, UInt16 audioFileId, String relativePath, bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_AUDIOFILE, CreateSpecificIdForAudioFile(audioFileType, audioFileId), generatedByReleaseBuild)
        {
            FilenameAndRelativePath = relativePath;
            // Called after the path is assigned, so the checksum is computed with the block's
            // final contents.
            ComputeCRC();
        }

        public ConfigBlockAudioFile(byte[] bytes, int offsetToBlock)
            : base (bytes, offsetToBlock)
        {
            //needed case when rebooted (for restore)
        }
        #endregion

        #region Properties

        public AudioFileTypes AudioFileType
        {
            get
            {
                // Reads the type straight from its byte in the specific id rather than by shifting
                // the 32-bit id as ExtractAudioFileType does.
                return (AudioFileTypes)GUID.BlockId.SpecificBlockId[AudioFileIdIndex.ByteTypeOfAudioFileId];
            }
        }

        public UInt16 AudioFileNo
        {
            get
            {
                return ExtractAudioFileNo(GUID.BlockId.Id);
            }
        }

        public String FilenameAndRelativePath
        {
            get
            {
                return _relativePath;
            }
            private set
            {
                _relativePath = value;
            }
        }

        #endregion

        #region ConfigBlock Overrides

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int offsetFromBlock = 0;
            offsetFromBlock += base.ConvertBlockToBytes(bytes, offsetToBlock);

            offsetFromBlock += BigEndian.InsertBytesWithLength(FilenameAndRelativePath, bytes, offsetToBlock + offsetFromBlock, (UInt16)FilenameAndRelativePath.Length);

            return offsetFromBlock;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int offsetFromBlock = 0;
            UInt16 filenameLength = 0;

            offsetFromBlock += base.LoadBytesToBlock(bytes, offsetToBlock);
            filenameLength = BigEndian.ExtractUInt16(bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += sizeof(UInt16);

            // The ASCII text is cut to filenameLength bytes and stripped of NUL characters at both
            // ends, so a zero-padded name comes back without its padding.
            FilenameAndRelativePath = System.Text.Encoding.ASCII.GetString(bytes, offsetToBlock + offsetFromBlock, filenameLength).Trim(new char[]{Convert.ToChar(0)});
            offsetFromBlock += FilenameAndRelativePath.Length;

            return offsetFromBlock;
        }

        public override int GetByteLength()
        {
            int filenameLength = FilenameAndRelativePath.Length;

            int byteLength = StaticSize + filenameLength + base.GetByteLength();
            // Odd sizes are rounded up to even: a base length of 10, the 2-byte length field and a
            // 5-character path give 17, stored as 18.
            byteLength = byteLength + byteLength % 2;
            return byteLength;
        }

        #endregion

        #region Static Methods

        public static UInt32 CreateIdForAudioFile(AudioFileTypes audioFileType, UInt16 audioFileNo)
        {
            byte[] specificIds = CreateSpecificIdForAudioFile(audioFileType, audioFileNo);

            // Interprets the four specific-id bytes as one big-endian UInt32, the same value that
            // ExtractAudioFileNo and ExtractAudioFileType split apart.
            return BigEndian.ExtractUInt32(specificIds, 0);
        }

        internal static byte[] CreateSpecificIdForAudioFile(AudioFileTypes audioFileType, UInt16 audioFileId)
        {
            byte[] specificIds = new byte[4];

            specificIds[AudioFileIdIndex.ByteConstantZero] = 0;
            specificIds[AudioFileIdIndex.ByteTypeOfAudioFileId] = (byte)audioFileType;
            BigEndian.InsertBytes(audioFileId, specificIds, AudioFileIdIndex.IndexAudioFileId);

            return specificIds;
        }

        public static UInt16 ExtractAudioFileNo(UInt32 blockId)
        {
            // The file number is the low 16 bits of the id: 0x00030102 yields 0x0102.
            return Convert.ToUInt16(blockId & 0x0000FFFF);
        }

        public static AudioFileTypes ExtractAudioFileType(uint blockId)
        {
            // The type is bits 16 to 23 of the id: 0x00030102 yields 3.
            return (AudioFileTypes)((blockId >> 16) & 0x000000FF);
        }

        #endregion

        #region Overrides

        public override String ToString()
        {
            StringBuilder sb = new StringBuilder("Config Block AudioFile : \r\n");

            sb.Append(base.ToString());


            return sb.ToString();
        }

        #endregion
    }
}
