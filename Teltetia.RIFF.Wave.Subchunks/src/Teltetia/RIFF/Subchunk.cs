using System.IO;
using System.Text;

using Teltetia.BinaryUtils;

namespace Teltetia.RIFF
{
    /// <summary>
    /// A sub-chunk of a RIFF chunk: a four character ID, the length of its data in bytes, and the
    /// data itself (followed by one pad byte when the length is odd).
    /// </summary>
    public abstract class Subchunk
    {
        /// <summary>
        /// The length of the subchunk ID and length fields.
        /// </summary>
        public const int HeaderLengthInBytes = 8;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="subchunkId">The four character sub-chunk ID.</param>
        /// <param name="subchunkSize">The number of bytes in the sub-chunk data.</param>
        /// <param name="offset">The position of the sub-chunk data in its file.</param>
        protected Subchunk(string subchunkId, uint subchunkSize, long offset)
        {
            SubchunkId = subchunkId;
            SubchunkSize = subchunkSize;
            Offset = offset;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="bytes">The bytes which will form this subchunk, header first.</param>
        /// <param name="offset">The offset to the location of the subchunk in the array of bytes.</param>
        protected Subchunk(byte[] bytes, int offset)
        {
            SubchunkId = LittleEndian.ExtractString(bytes, offset, 4, false);
            SubchunkSize = LittleEndian.ExtractUInt32(bytes, offset + 4);
        }

        /// <summary>
        /// The four character sub-chunk ID.
        /// </summary>
        public string SubchunkId { get; private set; }

        /// <summary>
        /// The number of bytes in the sub-chunk data, not counting the header or a pad byte.
        /// </summary>
        public uint SubchunkSize { get; protected set; }

        /// <summary>
        /// The position of the sub-chunk data in the file it was read from.
        /// </summary>
        public long Offset { get; set; }

        /// <summary>
        /// The number of bytes the whole sub-chunk takes in a file: header, data and pad byte.
        /// </summary>
        public uint TotalSize
        {
            get { return HeaderLengthInBytes + SubchunkSize + (SubchunkSize % 2); }
        }

        /// <summary>
        /// Converts the subchunk header into bytes; derived classes add their data after it.
        /// </summary>
        /// <returns>The number of bytes that were added to the array.</returns>
        public virtual int ConvertToBytes(byte[] bytes, int offset)
        {
            Encoding.ASCII.GetBytes(SubchunkId, 0, 4, bytes, offset);
            LittleEndian.InsertBytes(SubchunkSize, bytes, offset + 4);
            return HeaderLengthInBytes;
        }

        /// <summary>
        /// Writes the subchunk, as ConvertToBytes builds it, to the writer.
        /// </summary>
        public void WriteBytes(BinaryWriter writer)
        {
            byte[] bytes = new byte[TotalSize];
            int count = ConvertToBytes(bytes, 0);
            writer.Write(bytes, 0, count);
        }
    }
}
