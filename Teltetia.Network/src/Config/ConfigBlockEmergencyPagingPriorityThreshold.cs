/*
 * Wraps one threshold byte as a config block whose specific id is 0, so it is not tied to a
 * device. One constructor parses it from a byte array through the base; the other stores the
 * threshold and then computes the CRC. Conversion writes and reads the base header first, then the
 * threshold byte.
 */
using System;
using System.Text;
using Teltetia.Devices;
using Teltetia.BinaryUtils;

namespace Teltetia.Network.Config
{
    /// <summary>
	/// Summary description for ConfigBlockEmergencyPagingPriorityThreshold.
	/// </summary>
	public class ConfigBlockEmergencyPagingPriorityThreshold : ConfigBlockBase
    {
        /// <summary>
        /// The body is a single threshold byte.
        /// </summary>
        private const Int32 StaticSize = sizeof(Byte);
        /// <summary>
        /// Changed only by the constructor or LoadBytesToBlock, since no setter is exposed.
        /// </summary>
        private Byte threshold;

        #region Constructors

        public ConfigBlockEmergencyPagingPriorityThreshold(
            Byte[] bytes,
            Int32 offsetToBlock)
            :
            base(bytes, offsetToBlock)
        {

        }

        public ConfigBlockEmergencyPagingPriorityThreshold(
            Byte threshold,
            Boolean generatedByReleaseBuild)
            :
            base(ConfigBlockTypes.BLOCK_EMERGENCY_PRIORITY_THRESHOLD, 0, generatedByReleaseBuild)
        {
            this.threshold = threshold;
            // The threshold is stored first so the checksum can cover it.
            ComputeCRC();
        }

        #endregion

        #region Properties

        public Byte Threshold { get { return threshold; } }

        #endregion

        #region Conversion Methods

        public override Int32 ConvertBlockToBytes(
            Byte[] bytes,
            Int32 offsetToBlock)
        {
            Int32 bytesWritten = 0;
            bytesWritten += base.ConvertBlockToBytes(bytes, offsetToBlock);
            // The byte goes right after the header, matching the read in LoadBytesToBlock.
            bytesWritten += BigEndian.InsertBytes(threshold, bytes, offsetToBlock + bytesWritten);
            // This count has no padding byte, so it can be one less than GetByteLength.
            return (bytesWritten);
        }

        internal override Int32 LoadBytesToBlock(
            Byte[] bytes,
            Int32 offsetToBlock)
        {
            Int32 readBytes = 0;
            readBytes += base.LoadBytesToBlock(bytes, offsetToBlock);
            threshold = BigEndian.ExtractByte(bytes, offsetToBlock + readBytes);
            readBytes += sizeof(Byte);

            return (readBytes);
        }

        public override Int32 GetByteLength()
        {
            Int32 byteLength = StaticSize + base.GetByteLength();
            // Pads to an even size; for example, a base length of 14 plus 1 gives 15, which
            // becomes 16.
            return (byteLength + (byteLength % 2));
        }

        public override String ToString()
        {
            StringBuilder retString = new StringBuilder("Config Block Emergency Paging Priority Threshold : \r\n");
            // Unlike the other blocks, the base header is not included in this text.
            retString.Append(threshold);

            return (retString.ToString());
        }

        #endregion
    }
}
