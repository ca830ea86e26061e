using System;

namespace Teltetia.RIFF.Wave
{
    /// <summary>
    /// The "data" sub-chunk of a Wave file, holding the samples. When a file is read without its
    /// data, only the size and the position of the samples in the file are kept.
    /// </summary>
    public class DataSubchunk : Subchunk
    {
        /// <summary>
        /// The sub-chunk ID for the Data subchunk.
        /// </summary>
        public const string SubchunkIdString = "data";

        /// <summary>
        /// Constructor for samples held in memory.
        /// </summary>
        /// <param name="data">The sample bytes.</param>
        public DataSubchunk(byte[] data)
            : base(SubchunkIdString, (uint)data.Length, 0)
        {
            Data = data;
        }

        /// <summary>
        /// Constructor for samples left in the file.
        /// </summary>
        /// <param name="subchunkSize">The number of sample bytes.</param>
        /// <param name="offset">The position of the samples in the file.</param>
        public DataSubchunk(uint subchunkSize, long offset)
            : base(SubchunkIdString, subchunkSize, offset)
        {
        }

        /// <summary>
        /// The sample bytes, or null when they were not loaded.
        /// </summary>
        public byte[] Data { get; private set; }

        /// <summary>
        /// True when the sample bytes are held in memory.
        /// </summary>
        public bool Loaded
        {
            get { return Data != null; }
        }

        /// <summary>
        /// Adds the header and, when loaded, the samples and a pad byte for an odd length.
        /// Without the samples only the header is added.
        /// </summary>
        public override int ConvertToBytes(byte[] bytes, int offset)
        {
            int numBytesAdded = base.ConvertToBytes(bytes, offset);
            if (Loaded)
            {
                Array.Copy(Data, 0, bytes, offset + numBytesAdded, Data.Length);
                numBytesAdded += Data.Length + (Data.Length % 2);
            }
            return numBytesAdded;
        }
    }
}
