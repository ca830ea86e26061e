using System;
using System.Linq;
using System.Text;

using Teltetia.Devices;
using Teltetia.BinaryUtils;

namespace Teltetia.Network.Config
{
    /// <summary>
    /// ConfigBlockActiveAudioFiles
    /// </summary>
    public class ConfigBlockActiveAudioFiles : ConfigBlockBase
    {
        #region Private Variables

        /// <summary>
        /// These 2 bytes hold the file count. Each file ID then adds 4 bytes.
        /// </summary>
        private const int StaticSize = 2; // number of active files

        private UInt32[] audioFileIds;

        #endregion // Private Variables

        #region Construction

        /// <summary>
        /// Constructs an Active Audio Files config block from bytes
        /// </summary>
        /// <param name="bytes">Bytes to load from</param>
        /// <param name="offsetToBlock">Offset in bytes to begin loading from</param>
        public ConfigBlockActiveAudioFiles(byte[] bytes, int offsetToBlock) : base(bytes, offsetToBlock) { }

        /// <summary>
        /// Constructs an ActiveFiles config block
        /// </summary>
        /// <param name="deviceType"></param>
        /// <param name="deviceId"></param>
        /// <param name="audioFileIds"></param>
        /// <param name="generatedByReleaseBuild"></param>
        public ConfigBlockActiveAudioFiles(DeviceType deviceType, byte deviceId, UInt32[] audioFileIds, bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_ACTIVE_AUDIOFILES, CreateSpecificIdForDevice(deviceType, deviceId), generatedByReleaseBuild)
        {
            // The caller's array is stored by reference, so later writes into it change what is
            // serialised, but the CRC is not recomputed. This block has no line number, because
            // the ID is built from the device alone.
            this.audioFileIds = audioFileIds;

            ComputeCRC();
        }
        #endregion

        #region Public Properties

        public UInt32[] AudioFileIds
        {
            get { return audioFileIds; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Converts the Config Block data into bytes.  Assumes the correct amount of bytes are available at the offset
        /// </summary>
        /// <param name="bytes">Output Byte Array</param>
        /// <param name="offsetToBlock">The offset into the array to begin writing Config Block bytes</param>
        /// <returns>The number of bytes written</returns>
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int bytesInserted = 0;

            bytesInserted += base.ConvertBlockToBytes(bytes, offsetToBlock);

            // Convert.ToUInt16 throws above 65535 IDs. A null array throws here.
            bytesInserted += Teltetia.BinaryUtils.BigEndian.InsertBytes(Convert.ToUInt16(audioFileIds.Length), bytes, offsetToBlock + bytesInserted);
            foreach (UInt32 audioFileId in audioFileIds)
            {
                bytesInserted += Teltetia.BinaryUtils.BigEndian.InsertBytes(audioFileId, bytes, offsetToBlock + bytesInserted);
            }
            return bytesInserted;
        }

        /// <summary>
        /// Converts bytes into this blocks configuration.  Be sure to call if using one of the other constructors
        /// </summary>
        /// <param name="bytes">Bytes to convert</param>
        /// <param name="offsetToBlock">Offset to bytes to use</param>
        /// <returns>number of bytes read</returns>
        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int bytesLoaded = 0;
            UInt16 arraySize;

            bytesLoaded += base.LoadBytesToBlock(bytes, offsetToBlock);

            // Number of block entries
            arraySize = Teltetia.BinaryUtils.BigEndian.ExtractUInt16(bytes, offsetToBlock + bytesLoaded);
            bytesLoaded += 2;

            // A count of 0 gives an empty array rather than null, so Length stays usable
            // afterwards.
            audioFileIds = new UInt32[arraySize];
            for (int audioFileIndex = 0; audioFileIndex < arraySize; audioFileIndex++)
            {
                UInt32 audioFileId = Teltetia.BinaryUtils.BigEndian.ExtractUInt32(bytes, offsetToBlock + bytesLoaded);
                bytesLoaded += 4;
                audioFileIds[audioFileIndex] = audioFileId;
            }
            return bytesLoaded;
        }

        /// <summary>
        /// Gets the total length in bytes of this Config Block when represented in bytes
        /// </summary>
        /// <returns>Number of Bytes long</returns>
        public override int GetByteLength()
        {
            // Each ID takes 4 bytes. For example, 3 IDs give 2 + 12 = 14 bytes plus the base,
            // padded to even.
            int arraySize = audioFileIds.Length * 4;

            int length = StaticSize + arraySize + base.GetByteLength();

            return length + (length % 2); // padding for CRC routine
        }

        /// <summary>
        /// Provides a string representation of this object
        /// </summary>
        /// <returns>String representation of object</returns>
        public override string ToString()
        {
            StringBuilder result = new StringBuilder("Config Block Active Audio Files: \r\n");
            result.Append(base.ToString());
            result.Append("\t Number of Active Audio Files: " + audioFileIds.Length + "\r\n");

            return result.ToString();
        }
        #endregion
    }
}
