using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Teltetia.RIFF.Wave
{
    /// <summary>
    /// Represents the data corresponding to the RIFF chunk in a Wave file.
    /// </summary>
    public class WaveFileRIFFChunk : RIFFChunk
    {
        /// <summary>
        /// The format of the RIFF chunk, which is the WAVE format, i.e., "WAVE".
        /// </summary>
        public const string FormatString = "WAVE";

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="subchunks">
        /// The subchunks of the .WAVE data.
        /// </param>
        public WaveFileRIFFChunk(List<Subchunk> subchunks) : base(FormatString)
        {
            // Store the subchunks.
            this.Subchunks.AddRange(subchunks);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="reader">
        /// Stream from which to read-in the chunk content. It is assumed that this reader
        /// is set to the beginning of where the Fmt subchunk is to start.
        /// </param>
        /// <param name="chunkSize">
        /// Number of bytes in the chunk data.
        /// </param>
        /// <param name="loadDataChunk">
        /// Set to 'true' if the data chunk is to be loaded.
        /// </param>
        public WaveFileRIFFChunk(BinaryReader reader, uint chunkSize, bool loadDataChunk) : 
                                                                                        base(FormatString)
        {
            // Populate the chunk size.
            ChunkSize = chunkSize;

            // Reads until the end of the chunk declared by chunkSize (which counts the format string
            // already read), or the end of the underlying stream if that comes first. Each pass must
            // advance the stream, or the loop never ends.
            long chunkEnd = reader.BaseStream.Position + (long)chunkSize - FormatString.Length;
            while (reader.BaseStream.Position < reader.BaseStream.Length &&
                   reader.BaseStream.Position < chunkEnd)
            {
                // Extract the next subchunk.
                Subchunk subchunk = WaveSubchunkFactory.ExtractSubchunk(reader, loadDataChunk);

                // Check if the subchunk is supported.
                if (subchunk != null)
                {
                    // Add this subchunk to the list.
                    Subchunks.Add(subchunk);
                }
            }
        }
    }
}
