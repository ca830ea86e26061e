/*
 * Describes one device input channel, with a name and a free-text description, as a config block.
 * The value constructor tags it BLOCK_INCHAN_BASIC with an id built from the device type, device
 * id and channel, then computes the CRC. On the wire the header is followed by the name in a fixed
 * 31-byte field. The description follows as a two-byte big-endian length and then its text.
 * Loading reads the same layout and uses the stored length to know where the description ends.
 */
using System;
using System.Text;
using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
	/// <summary>
	/// Summary description for ConfigBlockInputChannel.
	/// </summary>
	public class ConfigBlockInputChannel : ConfigBlockBase
    {
        /// <summary>
        /// The description text is not part of this constant; GetByteLength adds it for each
        /// instance.
        /// </summary>
        private const Int32 StaticSize = 33; // 31 max name + 2 for desc length
        private String _name;
        private String _description;

        #region Constructors

        public ConfigBlockInputChannel(
            Byte[] bytes,
            Int32 offsetToBlock)
            :
            base(bytes, offsetToBlock)
        {
        }

        public ConfigBlockInputChannel(
            String name,
            String description,
            DeviceType deviceType,
            Byte deviceId,
            Byte channel,
            Boolean generatedByReleaseBuild)
            :
            base(ConfigBlockTypes.BLOCK_INCHAN_BASIC, ConfigBlockBase.CreateSpecificIdForDeviceChannel(deviceType, deviceId, channel), generatedByReleaseBuild)
        {
            Name = name;
            Description = description;
            ComputeCRC();
        }

        #endregion

        #region Properties

        public String Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public String Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public Byte Channel
        {
            get { return ConfigBlockBase.GetDeviceChannelFromSpecificId(base.GUID.BlockId.SpecificBlockId); }
        }
        #endregion
        
        #region Conversion Methods

        public override Int32 ConvertBlockToBytes(
            Byte[] bytes,
            Int32 offsetToBlock)
        {
            Int32 bytesWritten = 0;
            bytesWritten += base.ConvertBlockToBytes(bytes, offsetToBlock);
            // The name gets a 31-byte field, the same width the loader advances over.
            bytesWritten += BigEndian.InsertBytes(Name, bytes, offsetToBlock + bytesWritten, 31);
            // The character count of Description is passed as the length; the reader takes that
            // stored value as the number of bytes to extract.
            bytesWritten += BigEndian.InsertBytesWithLength(
                Description,
                bytes,
                offsetToBlock + bytesWritten,
                (UInt16)Description.Length);

            return (bytesWritten);
        }

        internal override Int32 LoadBytesToBlock(
            Byte[] bytes,
            Int32 offsetToBlock)
        {
            Int32 descriptionLength;

            Int32 readBytes = 0;
            readBytes += base.LoadBytesToBlock(bytes, offsetToBlock);
            Name = BigEndian.ExtractString(bytes, offsetToBlock + readBytes, 31, true);
            readBytes += 31;
            // This length prefix alone decides how far the description runs, so a prefix that
            // disagrees with the text shifts where the block appears to end.
            descriptionLength = BigEndian.ExtractUInt16(bytes, offsetToBlock + readBytes);
            readBytes += sizeof(UInt16);
            Description = BigEndian.ExtractString(bytes, offsetToBlock + readBytes, descriptionLength, false);
            readBytes += descriptionLength;

            return (readBytes);
        }

        public override Int32 GetByteLength()
        {
            // Convert.ToUInt16 throws OverflowException for descriptions over 65535 characters,
            // and a null Description throws NullReferenceException here.
            UInt16 descriptionLength = Convert.ToUInt16(Description.Length);
            Int32 byteLength = (StaticSize + descriptionLength + base.GetByteLength());
            
            // For example, a 20-byte header plus 33 plus a 10-character description gives 63,
            // which is padded to 64.
            return (byteLength + (byteLength % 2));
        }

        public override String ToString()
        {
            StringBuilder retString =
                new StringBuilder("Config Block Input Channel : \r\n");

            retString.Append(base.ToString());

            retString.Append("\t Name : " + Name + "\r\n");
            retString.Append("\t Description : " + Description + "\r\n");

            return (retString.ToString());
        }

        #endregion
    }
}
