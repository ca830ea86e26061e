using System;
using System.IO;

using Teltetia.BinaryUtils;

namespace Teltetia.RIFF.Wave
{
    /// <summary>
    /// A Wave file on disk: its RIFF chunk with the sub-chunks read from it, and the format and
    /// data sub-chunks among them.
    /// </summary>
    public class WaveFileContainer
    {
        private WaveFileRIFFChunk _riffChunk;

        /// <summary>
        /// Loads the Wave file.
        /// </summary>
        /// <param name="fileName">The file to read.</param>
        /// <param name="loadDataChunk">Set to 'true' if the samples are to be held in memory.</param>
        public WaveFileContainer(string fileName, bool loadDataChunk)
        {
            FileName = fileName;

            using (FileStream stream = File.OpenRead(fileName))
            {
                using (BinaryReader reader = new BinaryReader(stream))
                {
                    byte[] header = reader.ReadBytes(12);
                    if (header.Length < 12 ||
                        LittleEndian.ExtractString(header, 0, 4, false) != Teltetia.RIFF.RIFFChunk.ChunkIdString ||
                        LittleEndian.ExtractString(header, 8, 4, false) != WaveFileRIFFChunk.FormatString)
                    {
                        // An ArgumentException, which the callers catch as a bad audio file.
                        throw new ArgumentException(fileName + " is not a RIFF WAVE file");
                    }

                    RIFFChunk = new WaveFileRIFFChunk(reader, LittleEndian.ExtractUInt32(header, 4), loadDataChunk);
                }
            }
        }

        /// <summary>
        /// Takes a RIFF chunk already read from the file.
        /// </summary>
        public WaveFileContainer(string fileName, WaveFileRIFFChunk riffChunk)
        {
            FileName = fileName;
            RIFFChunk = riffChunk;
        }

        /// <summary>
        /// The file the samples are read from when they are not held in memory.
        /// </summary>
        public string FileName { get; set; }

        public WaveFileRIFFChunk RIFFChunk
        {
            get { return _riffChunk; }
            private set
            {
                _riffChunk = value;
                FormatSubchunk = null;
                DataSubchunk = null;
                foreach (Subchunk subchunk in _riffChunk.Subchunks)
                {
                    if (subchunk is FormatSubchunk && FormatSubchunk == null)
                    {
                        FormatSubchunk = (FormatSubchunk)subchunk;
                    }
                    else if (subchunk is DataSubchunk && DataSubchunk == null)
                    {
                        DataSubchunk = (DataSubchunk)subchunk;
                    }
                }
            }
        }

        /// <summary>
        /// The format sub-chunk, or null when the file has none.
        /// </summary>
        public FormatSubchunk FormatSubchunk { get; private set; }

        /// <summary>
        /// The data sub-chunk, or null when the file has none.
        /// </summary>
        public DataSubchunk DataSubchunk { get; private set; }

        /// <summary>
        /// Returns a copy of the samples, or null when there is no data sub-chunk or the file
        /// holds fewer bytes than it declares.
        /// </summary>
        /// <param name="swapBytes">Set to 'true' to swap the bytes of each 16-bit sample (to big-endian).</param>
        public byte[] GetAudioData(bool swapBytes)
        {
            if (DataSubchunk == null)
            {
                return null;
            }

            byte[] data;
            if (DataSubchunk.Loaded)
            {
                data = (byte[])DataSubchunk.Data.Clone();
            }
            else
            {
                using (FileStream stream = File.OpenRead(FileName))
                {
                    stream.Seek(DataSubchunk.Offset, SeekOrigin.Begin);
                    data = new BinaryReader(stream).ReadBytes((int)DataSubchunk.SubchunkSize);
                }
                if (data.Length != DataSubchunk.SubchunkSize)
                {
                    return null;
                }
            }

            if (swapBytes)
            {
                for (int i = 0; i + 1 < data.Length; i += 2)
                {
                    byte temp = data[i];
                    data[i] = data[i + 1];
                    data[i + 1] = temp;
                }
            }

            return data;
        }
    }
}
