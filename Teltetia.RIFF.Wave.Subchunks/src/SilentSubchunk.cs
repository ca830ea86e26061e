using System;
using System.Linq;
using System.Text;

using Teltetia.BinaryUtils;

namespace Teltetia.RIFF.Wave.Subchunks
{
    /// <summary>
    /// A silent sub-chunk, representing a fixed number of silent samples in time (i.e., not a
    /// variable duration of time).
    /// </summary>
    public class SilentSubchunk : Subchunk
    {
        #region Public data.

        /// <summary>
        /// The sub-chunk ID for the Silent subchunk.
        /// </summary>
        public const string SubchunkIdString = "slnt";

        #endregion

        #region Private data.

        /// <summary>
        /// The length of the subchunk data in bytes.
        /// </summary>
        private const uint SubchunkLengthInBytes = 4;

        /// <summary>
        /// The number of silent samples represented by this chunk.
        /// </summary>
        private uint _numberOfSilentSamples;

        #endregion

        #region Constructors.

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="numberOfSilentSamples">
        /// The number of silent samples represented by this chunk.
        /// </param>
        public SilentSubchunk(uint numberOfSilentSamples)
            : base(SubchunkIdString, SubchunkLengthInBytes, 0)
        {
            // The declared length of 4 must stay equal to the four bytes that ConvertToBytes
            // writes after the header.
            NumberOfSilentSamples = numberOfSilentSamples;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="bytes">
        /// The bytes which will form this subchunk.
        /// </param>
        /// <param name="offset">
        /// The offset to the location of the subchunk in the array of bytes.
        /// </param>
        public SilentSubchunk(byte[] bytes, int offset)
            : base(bytes, offset)
        {
            // Increment past the subchunk ID and length data.
            offset += 8;

            // Extract the number of silent samples.
            NumberOfSilentSamples = LittleEndian.ExtractUInt32(bytes, offset);
            // The advanced offset is local and is not returned, so callers must work out the next
            // subchunk's position themselves.
            offset += 4;
        }

        #endregion

        #region Properties.

        /// <summary>
        /// The number of silent samples represented by this chunk.
        /// </summary>
        public uint NumberOfSilentSamples
        {
            // Any uint value is accepted, including zero, and the declared subchunk length does
            // not change.
            set
            {
                _numberOfSilentSamples = value;
            }
            get
            {
                return _numberOfSilentSamples;
            }
        }

        #endregion

        #region Public methods.

        /// <summary>
        /// Converts the subchunk into an array of bytes.
        /// </summary>
        /// <param name="bytes">
        /// The byte-array to build.
        /// </param>
        /// <param name="offset">
        /// The position in the byte array at which to start insertion of the sub-chunk bytes.
        /// </param>
        /// <returns>
        /// The number of bytes that were added to the array.
        /// </returns>
        public override int ConvertToBytes(byte[] bytes, int offset)
        {
            // Number of bytes added to the array.
            int numBytesAdded = 0;

            // Convert and add the subchunk header.
            numBytesAdded += base.ConvertToBytes(bytes, numBytesAdded + offset);

            // Add the number of silent samples.
            LittleEndian.InsertBytes(NumberOfSilentSamples, bytes, offset + numBytesAdded);
            // The 8-byte header plus this 4-byte count gives 12 bytes in total. For example, with
            // offset 100 the count goes to bytes 108 to 111, so the array must hold at least
            // offset + 12 bytes.
            numBytesAdded += 4 /*bytes*/;

            // This counts only the bytes written here and adds no padding byte, which works
            // because 4 data bytes is already an even length.
            return numBytesAdded;
        }

        /// <summary>
        /// Returns the sub-chunk as a string.
        /// </summary>
        /// <returns>
        /// The sub-chunk as a string.
        /// </returns>
        public override string ToString()
        {
            // Create a string builder.
            StringBuilder sb = new StringBuilder("slnt subchunk: ");

            // Append the number of silent samples in the chunk.
            sb.Append("Number of silent samples: " + NumberOfSilentSamples.ToString());

            // Return the string.
            return sb.ToString();
        }

        #endregion
    }
}
