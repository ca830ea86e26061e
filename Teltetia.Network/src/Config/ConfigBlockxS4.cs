using System;
using System.Linq;
using System.Text;

using Teltetia.BinaryUtils;

using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    /// <summary>
    /// Stores the page codes of a four button paging station
    /// </summary>
    public class ConfigBlockxS4 : ConfigBlockBase
    {
        /// <summary>
        /// The fixed size of this type of block
        /// </summary>
        private const int StaticSize = 
            sizeof(UInt16) *
            4;     //Four page codes
    
        #region Private Attributes

        /// <summary>
        /// The page code for each of the supported buttons
        /// </summary>
        private UInt16[] _pageCodes;

        #endregion

        /// <summary>
        /// Constructs a block from the byte array
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offsetToBlock"></param>
        public ConfigBlockxS4(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {
        }

        /// <summary>
        /// Constructs a block from the values in this object
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offsetToBlock"></param>
        public ConfigBlockxS4(ushort[] pageCodes,
                              DeviceType deviceType,
                              byte id,
                              bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_PX6, CreateSpecificIdForDevice(deviceType, id), generatedByReleaseBuild)
        {
            // The caller's array is stored by reference, so later changes to it are not covered by
            // the CRC.
            this.PageCodes = pageCodes;
            
            // compute the CRC

            ComputeCRC();
        }

        #region Overridden Methods

        /// <summary>
        /// Gets and sets the page codes for this device.
        /// </summary>
        public UInt16[] PageCodes
        {
            get
            {
                // Callers get the live array.
                return this._pageCodes;
            }
            private set
            {
                // The length is not checked here, but LoadBytesToBlock and GetByteLength assume
                // four codes.
                this._pageCodes = value;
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

            // The write loop follows the array's actual length, while StaticSize always reserves
            // room for four codes.
            for (int i = 0; i < this._pageCodes.Length; i++)
            {
                // Each code takes 2 big-endian bytes.
                parsingIndex += BigEndian.InsertBytes(this._pageCodes[i], bytes, offsetToBlock + parsingIndex);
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

            // Reading always produces exactly four codes, whatever length was used when the block
            // was built.
            _pageCodes = new UInt16[4];
            for (int i = 0; i < this._pageCodes.Length; i++)
            {
                // Codes are read in button order, 2 bytes each.
                this._pageCodes[i] = BigEndian.ExtractUInt16(bytes, offsetToBlock + parsingIndex);
                // The offset advances 2 bytes per code, 8 bytes in total.
                parsingIndex += sizeof(UInt16);
            }

            // return the index of the buffer that's immediately following this block
            return parsingIndex;
        }

        /// <summary>
        /// Returns the number of bytes required to write this block to a byte array
        /// </summary>
        /// <returns>The byte count</returns>
        public override int GetByteLength()
        {
            // The fixed 8 bytes are added to the header length.
            int length = StaticSize + base.GetByteLength();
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
            // This header text differs from the class name.
            System.Text.StringBuilder textBuilder = new System.Text.StringBuilder("Config Block Px6 : \r\n");
            textBuilder.Append(base.ToString());

            // A null array throws here.
            for (int i = 0; i < this._pageCodes.Length; i++)
            {
                // Pages are numbered from 0.
                textBuilder.Append("\t Page " + i.ToString() + ": " + this._pageCodes[i].ToString() + "\r\n");
            }

            return textBuilder.ToString();
        }

        #endregion // Overridden Methods
    }
}
