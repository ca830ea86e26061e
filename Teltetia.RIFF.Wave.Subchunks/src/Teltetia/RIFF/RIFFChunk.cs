using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Teltetia.RIFF
{
    /// <summary>
    /// The RIFF chunk that heads a RIFF file: the ID "RIFF", the chunk size, the format, and the
    /// subchunks that follow.
    /// </summary>
    public abstract class RIFFChunk
    {
        /// <summary>
        /// The chunk ID of every RIFF file.
        /// </summary>
        public const string ChunkIdString = "RIFF";

        private readonly List<Subchunk> _subchunks = new List<Subchunk>();

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="format">The four character format of the file, e.g. "WAVE".</param>
        protected RIFFChunk(string format)
        {
            Format = format;
        }

        /// <summary>
        /// The four character format of the file.
        /// </summary>
        public string Format { get; private set; }

        /// <summary>
        /// The number of bytes after the chunk size field: the format and all subchunks.
        /// </summary>
        public uint ChunkSize { get; set; }

        /// <summary>
        /// The subchunks of the chunk, in file order.
        /// </summary>
        public List<Subchunk> Subchunks
        {
            get { return _subchunks; }
        }

        /// <summary>
        /// Writes the 12-byte chunk header, its size worked out from the subchunks; the subchunks
        /// themselves are written by the caller after it.
        /// </summary>
        public void WriteBytes(BinaryWriter writer)
        {
            uint chunkSize = 4;
            foreach (Subchunk subchunk in Subchunks)
            {
                chunkSize += subchunk.TotalSize;
            }
            ChunkSize = chunkSize;

            writer.Write(Encoding.ASCII.GetBytes(ChunkIdString));
            writer.Write(ChunkSize);
            writer.Write(Encoding.ASCII.GetBytes(Format));
        }
    }
}
