using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using Teltetia.BinaryUtils;

namespace Teltetia.Network.Config
{
    /// <summary>
    /// A class to represent when a block that identifies a single emergency message 
    /// </summary>
    public class ConfigBlockEmergencyMessage : ConfigBlockBase
    {
        /// <summary>
        /// The number of bytes that will be written to the output buffer to store the emergency message
        /// This doesn't include the array of wav file ids.  So if this block identifies an emergency
        /// message played up to three audio files in its sequence, you'll need an extra 3 * 4 bytes
        /// added to this value.
        /// </summary>
        private const int StaticSize = 
            sizeof(byte) + // the number of audio files played in this emergency (so we can parse the UInt32[])
            42;            // the name of the message

        #region Read Only Fields
        /// <summary>
        /// Label is written into a fixed 41-byte field, and the reader always advances exactly 41
        /// bytes.
        /// </summary>
        private string _label;
        /// <summary>
        /// The count is written as a single byte, so the list must hold 255 ids or fewer or
        /// Convert.ToByte throws while writing.
        /// </summary>
        private List<UInt32> _waveFiles;
        #endregion

        #region Attributes

        /// <summary>
        /// The array of audio file IDs to play in this emergency.
        /// </summary>
        public List<UInt32> AudioFiles
        {
            get
            {
                // Callers get the live list, so changes made after construction are not covered by
                // the CRC computed in the constructor.
                return _waveFiles;
            }
            private set
            {
                _waveFiles = value;
            }
        }

        /// <summary>
        /// The string label for identifying this message in the interface.
        /// </summary>
        public string Label
        {
            get
            {
                return _label;
            }
        }

        /// <summary>
        /// My identifier within the blobk collection.
        /// </summary>
        public ushort MessageId
        {
            get
            {
                // The block id is narrowed to 16 bits here, matching the UInt16 id passed to the
                // constructor.
                return (ushort)GUID.BlockId.Id;
            }
        }
        #endregion

        #region Constructors and Serialization

        /// <summary>
        /// Constructs a block from the values in this object
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offsetToBlock"></param>
        public ConfigBlockEmergencyMessage(UInt16 messageId,
                                           string label, 
                                           List<UInt32> audioFiles,
                                           bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_EMERG_MESSAGE, messageId, generatedByReleaseBuild)
        {
            // Label and audio files must be set before ComputeCRC runs, or the CRC covers empty
            // fields.
            _label = label;

            // copy the array values into the _audioFileIds array
            this.AudioFiles = audioFiles;
            
            // compute the CRC

            ComputeCRC();
        }

        /// <summary>
        /// Legacy properties
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offsetToBlock"></param>
        public ConfigBlockEmergencyMessage(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {
        }

        /// <summary>
        /// Writes this message's data to the output byte array starting at the specified offset.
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

            // write the label
            parsingIndex += BigEndian.InsertBytes(_label, bytes, offsetToBlock + parsingIndex, 41);

            // write the count
            parsingIndex += BigEndian.InsertBytes(Convert.ToByte(AudioFiles.Count), bytes, offsetToBlock + parsingIndex);

            // write the UInt32 array
            for (int i = 0; i < AudioFiles.Count; i++)
            {
                // Each id takes 4 big-endian bytes; three files add 12 bytes after the count byte.
                parsingIndex += BigEndian.InsertBytes(AudioFiles[i], bytes, offsetToBlock + parsingIndex);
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
        [ExcludeFromCodeCoverage]
        internal override int LoadBytesToBlock(Byte[] bytes, int offsetToBlock)
        {
            // keep track of where we are in the buffer
            int parsingIndex = 0;
            // A wider type than the one-byte count it receives, so it can never exceed 255.
            UInt16 numberOfWaveFilesInCollection = 0;

            // read the common header data from the buffer
            parsingIndex += base.LoadBytesToBlock(bytes, offsetToBlock);

            // A fresh list is made because the byte-array constructor never assigns one, and
            // AudioFiles below reads this field.
            _waveFiles = new List<UInt32>();

            // The 41 bytes are always consumed even when the stored text is shorter.
            _label = BigEndian.ExtractString(bytes, offsetToBlock + parsingIndex, 41, true);
            parsingIndex += 41;

            // get the length of the array
            numberOfWaveFilesInCollection = BigEndian.ExtractByte(bytes, offsetToBlock + parsingIndex);
            parsingIndex++;
            
            // parse out the array
            for (int i = 0; i < numberOfWaveFilesInCollection; i++)
            {
                UInt32 waveFileId = BigEndian.ExtractUInt32(bytes, offsetToBlock + parsingIndex);
                // Adding through AudioFiles relies on the list created just above.
                AudioFiles.Add(waveFileId);
                parsingIndex += 4;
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
            // Four bytes per id; two files give 8.
            int arrayLength = AudioFiles.Count * sizeof(UInt32);
    
            // StaticSize counts 42 bytes for the label and count together, which is 41 + 1 as
            // written.
            int length = StaticSize + arrayLength + base.GetByteLength();
            // Blocks are padded to an even length; for example, an odd total of 51 becomes 52. The
            // pad byte is not written by ConvertBlockToBytes.
            int pad = length % 2;

            // The padded length can be one more than the value ConvertBlockToBytes returns.
            return length + pad;
        }
        #endregion
    }
}
