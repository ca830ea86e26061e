using Teltetia.BinaryUtils;

namespace Teltetia.RIFF.Wave
{
    /// <summary>
    /// The "fmt " sub-chunk of a Wave file, describing the format of the samples in the data
    /// sub-chunk.
    /// </summary>
    public class FormatSubchunk : Subchunk
    {
        /// <summary>
        /// The sub-chunk ID for the Format subchunk.
        /// </summary>
        public const string SubchunkIdString = "fmt ";

        /// <summary>
        /// The length of the (PCM) format data in bytes.
        /// </summary>
        private const uint SubchunkLengthInBytes = 16;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="audioFormat">The format tag, 1 for PCM.</param>
        /// <param name="numChannels">The number of channels.</param>
        /// <param name="sampleRate">The number of sample frames per second.</param>
        /// <param name="bitsPerSample">The number of bits in one sample of one channel.</param>
        public FormatSubchunk(ushort audioFormat, ushort numChannels, uint sampleRate, ushort bitsPerSample)
            : base(SubchunkIdString, SubchunkLengthInBytes, 0)
        {
            AudioFormat = audioFormat;
            NumChannels = numChannels;
            SampleRate = sampleRate;
            BitsPerSample = bitsPerSample;
            BlockAlign = (ushort)(numChannels * ((bitsPerSample + 7) / 8));
            ByteRate = sampleRate * BlockAlign;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="bytes">The bytes which will form this subchunk, header first.</param>
        /// <param name="offset">The offset to the location of the subchunk in the array of bytes.</param>
        public FormatSubchunk(byte[] bytes, int offset)
            : base(bytes, offset)
        {
            offset += HeaderLengthInBytes;
            AudioFormat = LittleEndian.ExtractUInt16(bytes, offset);
            NumChannels = LittleEndian.ExtractUInt16(bytes, offset + 2);
            SampleRate = LittleEndian.ExtractUInt32(bytes, offset + 4);
            ByteRate = LittleEndian.ExtractUInt32(bytes, offset + 8);
            BlockAlign = LittleEndian.ExtractUInt16(bytes, offset + 12);
            BitsPerSample = LittleEndian.ExtractUInt16(bytes, offset + 14);

            // Any extension after the PCM fields is not kept, so the sub-chunk is written back
            // with the PCM fields only.
            SubchunkSize = SubchunkLengthInBytes;
        }

        public ushort AudioFormat { get; set; }

        public ushort NumChannels { get; set; }

        public uint SampleRate { get; set; }

        public uint ByteRate { get; set; }

        public ushort BlockAlign { get; set; }

        public ushort BitsPerSample { get; set; }

        public override int ConvertToBytes(byte[] bytes, int offset)
        {
            int numBytesAdded = base.ConvertToBytes(bytes, offset);
            numBytesAdded += LittleEndian.InsertBytes(AudioFormat, bytes, offset + numBytesAdded);
            numBytesAdded += LittleEndian.InsertBytes(NumChannels, bytes, offset + numBytesAdded);
            numBytesAdded += LittleEndian.InsertBytes(SampleRate, bytes, offset + numBytesAdded);
            numBytesAdded += LittleEndian.InsertBytes(ByteRate, bytes, offset + numBytesAdded);
            numBytesAdded += LittleEndian.InsertBytes(BlockAlign, bytes, offset + numBytesAdded);
            numBytesAdded += LittleEndian.InsertBytes(BitsPerSample, bytes, offset + numBytesAdded);
            return numBytesAdded;
        }
    }
}
