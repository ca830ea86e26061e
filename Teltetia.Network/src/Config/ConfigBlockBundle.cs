/*
 * Stores a bundle number and a bundle channel for one device channel as a config block, serialised
 * big-endian after the base header. The value constructor builds a four-byte specific id from the
 * channel, device type and id, sets both fields, then computes the CRC. ConvertBlockToBytes and
 * LoadBytesToBlock handle the two fields in the same order: two bytes of Bundle, then one byte of
 * BundleChannel. GetByteLength counts those three bytes plus the header, padded to even.
 */
using System;
using System.Text;
using Teltetia.Devices;
using Teltetia.BinaryUtils;

namespace Teltetia.Network.Config
{
	/// <summary>
	/// Summary description for ConfigBlockBundle.
	/// </summary>
	public class ConfigBlockBundle : ConfigBlockBase
    {
        /// <summary>
        /// Three payload bytes: two for Bundle and one for BundleChannel.
        /// </summary>
        private const Int32 StaticSize = sizeof(UInt16) + sizeof(Byte);

        private UInt16 _bundle;
        private Byte _bundleChannel;

        #region Constructors

        public ConfigBlockBundle(
            Byte[] bytes,
            Int32 offsetToBlock)
            :
            base(bytes, offsetToBlock)
        {
        }

        public ConfigBlockBundle(
            UInt16 bundle,
            Byte bundleChannel,
            DeviceType deviceType,
            Byte id,
            Byte channel,
            Boolean generatedByReleaseBuild)
            :
            base(ConfigBlockTypes.BLOCK_BUNDLE, CreateSpecificId(channel, deviceType, id), generatedByReleaseBuild)
        {
            Bundle = Convert.ToUInt16(bundle);
            BundleChannel = bundleChannel;
            // Runs after both fields are assigned, so the CRC is computed with the block's final
            // values.
            ComputeCRC();
        }

        #endregion

        #region Properties

        public Byte Channel
        {
            get { return ConfigBlockBase.GetDeviceChannelFromSpecificId(base.GUID.BlockId.SpecificBlockId); }
        } 

        public UInt16 Bundle
        {
            get { return _bundle; }
            private set { _bundle = value; }
        }

        public Byte BundleChannel
        {
            get { return _bundleChannel; }
            private set { _bundleChannel = value; }
        }

        #endregion

        #region Conversion Methods

        public override Int32 ConvertBlockToBytes(
            Byte[] bytes,
            Int32 offsetToBlock)
        {
            Int32 bytesWritten = 0;
            bytesWritten += base.ConvertBlockToBytes(bytes, offsetToBlock);
            bytesWritten += BigEndian.InsertBytes(Bundle, bytes, offsetToBlock + bytesWritten);
            bytesWritten += BigEndian.InsertBytes(BundleChannel, bytes, offsetToBlock + bytesWritten);

            return (bytesWritten);
        }

        internal override Int32 LoadBytesToBlock(
            Byte[] bytes,
            Int32 offsetToBlock)
        {
            Int32 readBytes = 0;
            readBytes += base.LoadBytesToBlock(bytes, offsetToBlock);
            // Bundle is read as a big-endian UInt16 straight after the header, and the one byte
            // after it is BundleChannel, matching the write order.
            Bundle = BigEndian.ExtractUInt16(bytes, offsetToBlock + readBytes);
            readBytes += sizeof(UInt16);
            BundleChannel = bytes[offsetToBlock + readBytes];
            readBytes += sizeof(Byte);

            return (readBytes);
        }

        public override Int32 GetByteLength()
        {
            Int32 byteLength = (StaticSize + base.GetByteLength());
            // With a header of, say, 20 bytes the total is 23, which is returned as 24.
            return (byteLength + (byteLength % 2));
        }

        /// <summary>
        /// Lays out the specific id as 0, bundleId, id, then the device type cast to a byte. The
        /// constructor passes its channel argument as bundleId, so channel 5 and id 2 with a device
        /// type value of 7 give {0, 5, 2, 7}.
        /// </summary>
        private static Byte[] CreateSpecificId(
            Byte bundleId,
            DeviceType deviceType,
            Byte id)
        {
            return (new Byte[]{0, bundleId, id, (Byte)deviceType});
        }

        public override String ToString()
        {
            StringBuilder retString =
                new StringBuilder("Config Block Bundle : \r\n");

            retString.Append(base.ToString());

            retString.Append("\t Bundle : " + Bundle.ToString() + "\r\n");
            retString.Append("\t Range  : " + BundleChannel.ToString() + "\r\n");
            return (retString.ToString());
        }

        #endregion
    }
}
