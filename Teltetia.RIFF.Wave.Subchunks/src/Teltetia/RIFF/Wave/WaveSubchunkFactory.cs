using System.IO;

using Teltetia.BinaryUtils;
using Teltetia.RIFF.Wave.Subchunks;

namespace Teltetia.RIFF.Wave
{
    /// <summary>
    /// Reads the sub-chunks of a Wave file, one at a time, into their classes.
    /// </summary>
    public static class WaveSubchunkFactory
    {
        /// <summary>
        /// Reads the sub-chunk at the reader's position and leaves the reader after it (and its
        /// pad byte).
        /// </summary>
        /// <param name="reader">Reader set to the start of a sub-chunk.</param>
        /// <param name="loadDataChunk">Set to 'true' if the samples of the data chunk are to be loaded.</param>
        /// <returns>The sub-chunk, or null when its ID is not supported.</returns>
        public static Subchunk ExtractSubchunk(BinaryReader reader, bool loadDataChunk)
        {
            byte[] header = reader.ReadBytes(Subchunk.HeaderLengthInBytes);
            if (header.Length < Subchunk.HeaderLengthInBytes)
            {
                // A partial header at the end of the file: the stream is now at its end.
                return null;
            }

            string subchunkId = LittleEndian.ExtractString(header, 0, 4, false);
            uint subchunkSize = LittleEndian.ExtractUInt32(header, 4);
            long dataOffset = reader.BaseStream.Position;

            Subchunk subchunk = null;
            if (subchunkId == DataSubchunk.SubchunkIdString && !loadDataChunk)
            {
                subchunk = new DataSubchunk(subchunkSize, dataOffset);
                reader.BaseStream.Seek(subchunkSize, SeekOrigin.Current);
            }
            else
            {
                byte[] body = reader.ReadBytes((int)subchunkSize);
                byte[] bytes = new byte[Subchunk.HeaderLengthInBytes + body.Length];
                header.CopyTo(bytes, 0);
                body.CopyTo(bytes, Subchunk.HeaderLengthInBytes);

                if (body.Length == subchunkSize)
                {
                    switch (subchunkId)
                    {
                        case FormatSubchunk.SubchunkIdString:
                            subchunk = new FormatSubchunk(bytes, 0);
                            break;
                        case DataSubchunk.SubchunkIdString:
                            subchunk = new DataSubchunk(body);
                            break;
                        case SilentSubchunk.SubchunkIdString:
                            subchunk = new SilentSubchunk(bytes, 0);
                            break;
                        case SGPSSubchunk.SubchunkIdString:
                            subchunk = new SGPSSubchunk(bytes, 0);
                            break;
                        case TextAssociationSubchunk.SubchunkIdString:
                            subchunk = new TextAssociationSubchunk(bytes, 0);
                            break;
                    }
                }
            }

            if (subchunk != null)
            {
                subchunk.Offset = dataOffset;
            }

            // Skip the pad byte after odd-length data.
            if (subchunkSize % 2 == 1 && reader.BaseStream.Position < reader.BaseStream.Length)
            {
                reader.BaseStream.Seek(1, SeekOrigin.Current);
            }

            return subchunk;
        }
    }
}
