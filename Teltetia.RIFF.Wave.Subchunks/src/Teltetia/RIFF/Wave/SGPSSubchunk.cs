using Teltetia.BinaryUtils;

namespace Teltetia.RIFF.Wave
{
    /// <summary>
    /// The "sgps" sub-chunk, tagging a Wave file with its audio file type.
    /// </summary>
    public class SGPSSubchunk : Subchunk
    {
        /// <summary>
        /// The sub-chunk ID for the SGPS subchunk.
        /// </summary>
        public const string SubchunkIdString = "sgps";

        private const uint SubchunkLengthInBytes = 4;

        public SGPSSubchunk(uint audioFileType)
            : base(SubchunkIdString, SubchunkLengthInBytes, 0)
        {
            AudioFileType = audioFileType;
        }

        public SGPSSubchunk(byte[] bytes, int offset)
            : base(bytes, offset)
        {
            AudioFileType = LittleEndian.ExtractUInt32(bytes, offset + HeaderLengthInBytes);
        }

        /// <summary>
        /// The audio file type the file is tagged with.
        /// </summary>
        public uint AudioFileType { get; set; }

        public override int ConvertToBytes(byte[] bytes, int offset)
        {
            int numBytesAdded = base.ConvertToBytes(bytes, offset);
            numBytesAdded += LittleEndian.InsertBytes(AudioFileType, bytes, offset + numBytesAdded);
            return numBytesAdded;
        }
    }
}
