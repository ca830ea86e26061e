using System;
using System.Linq;
using System.Text;

using Teltetia.Devices;

using Teltetia.BinaryUtils;

namespace Teltetia.Network.Config
{
    /// <summary>
    /// Stores the description of this device
    /// </summary>
    public class ConfigBlockDescription : ConfigBlockBase
    {
        /// <summary>
        /// The fixed size of this type of block
        /// </summary>
        private const int StaticSize = 
            sizeof(UInt16);     //Length of description

        #region Private Attributes

        /// <summary>
        /// This stays null when the value constructor is given null.
        /// </summary>
        private String _description;
        #endregion

        /// <summary>
        /// Constructs a block from the byte array
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offsetToBlock"></param>
        public ConfigBlockDescription(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {
        }

        /// <summary>
        /// Constructs a block from the values in this object
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offsetToBlock"></param>
        public ConfigBlockDescription(String description, DeviceType deviceType, byte id, bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_DESCRIPTION, CreateSpecificIdForDevice(deviceType, id), generatedByReleaseBuild)
        {
            // The description must be set before ComputeCRC runs.
            _description = description;

            // compute the CRC
            ComputeCRC();
        }

        #region Overridden Methods

        /// <summary>
        /// The description of this device.
        /// </summary>
        public String Description
        {
            get
            {
                return this._description;
            }
            private set
            {
                this._description = value;
            }
        }

        /// <summary>
        /// Writes this block's data to the output byte array starting at the specified offset.
        /// </summary>
        /// <returns>The number of bytes written to the output array.</returns>
        /// <param name="bytes">The output array to write to.</param>
        /// <param name="offsetToBlock">The offset to the start of the block in the output array.</param>
        public override int ConvertBlockToBytes(Byte[] bytes, int offsetToBlock)
        {
            // keep track of where we are in the buffer
            int parsingIndex = 0;

            // write the common header data to the buffer
            parsingIndex += base.ConvertBlockToBytes(bytes, offsetToBlock);

            // A null or empty description is written as a zero length, so readers get an empty
            // string back.
            if (!String.IsNullOrEmpty(this.Description))
            {
                // The length is the character count; Convert.ToUInt16 throws past 65535
                // characters.
                parsingIndex += BigEndian.InsertBytesWithLength(this.Description, bytes, offsetToBlock + parsingIndex, Convert.ToUInt16(this.Description.Length));
            }
            else
            {
                // If we don't have a description then still serialize an empty one
                bytes[offsetToBlock + parsingIndex] = 0;
                // The two zero bytes form a big-endian length of 0.
                bytes[offsetToBlock + parsingIndex + 1] = 0;
                // The empty case still consumes the 2-byte length.
                parsingIndex += 2;
            }

            // return the index of the buffer that's immediately following this block
            return parsingIndex;
        }

        /// <summary>
        /// Reads data from an array of bytes into the attributes of this class instance.
        /// </summary>
        /// <param name="bytes">An array containing the bytes to read</param>
        /// <param name="offsetToBlock">The offset that this block begins in the array</param>
        /// <returns>The index into the array immediately following the end of the data block.</returns>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        internal override int LoadBytesToBlock(Byte[] bytes, int offsetToBlock)
        {
            // keep track of where we are in the buffer
            int parsingIndex = 0;

            // read the common header data from the buffer
            parsingIndex += base.LoadBytesToBlock(bytes, offsetToBlock);

            // This is the stored byte count of the text that follows.
            UInt16 length = BigEndian.ExtractUInt16(bytes, offsetToBlock + parsingIndex);
            // Two bytes are consumed for the length.
            parsingIndex += 2;

            // Trailing and leading NUL bytes are removed, so the decoded text can be shorter than
            // the stored length.
            this.Description = Encoding.ASCII.GetString(bytes, offsetToBlock + parsingIndex, length).Trim('\0');
            // The offset advances by the trimmed length, so NUL bytes inside the stored span leave
            // the offset short.
            parsingIndex += this.Description.Length;

            // return the index of the buffer that's immediately following this block
            return parsingIndex;
        }

        /// <summary>
        /// Returns the number of bytes required to write this block to a byte array
        /// </summary>
        /// <returns>The byte count</returns>
        public override int GetByteLength()
        {
            // A null description throws here, even though ConvertBlockToBytes accepts null.
            int fileNameLength = this.Description.Length;

            // For example, a 5-character description gives 2 + 5 plus the header.
            int length = StaticSize + fileNameLength + base.GetByteLength();
            // An odd total gets one pad byte to keep the block length even.
            int pad = length % 2;

            // This is the reserved length, including the pad.
            return length + pad;
        }

        /// <summary>
        /// Generates a string describing the block attributes.
        /// </summary>
        /// <returns>The string representation of the block.</returns>
        public override String ToString()
        {
            // The text opens with a header line, followed by the base block details.
            System.Text.StringBuilder textBuilder = new System.Text.StringBuilder("Config Block Description : \r\n");
            textBuilder.Append(base.ToString());

            textBuilder.Append("\t Description: " + Description + "\r\n");

            return textBuilder.ToString();
        }

        #endregion // Overridden Methods
    }
}
