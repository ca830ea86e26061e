/*
 * Names the device a packet comes from, as a type byte at offset 2 and an ID byte at offset 3 in a
 * two-word section. The DeviceType and DeviceID properties read from the stored DeviceTypeId.
 * ConvertSectionToBytes writes them back at the same offsets the byte constructor reads.
 */
namespace Teltetia.Network.Protocols.Sections
{
    using System;
    using System.Text;
    using Teltetia.Devices;


    public class SourceDeviceSection : BaseSection
    {
        /// <summary>
        /// Public, unlike the constants of the other sections: one header word plus a word holding
        /// the type and ID bytes.
        /// </summary>
        public const byte DEVICE_SECTION_LENGTH = 2;

        DeviceTypeId _deviceTypeId;

        public SourceDeviceSection(DeviceTypeId deviceTypeId)
            : base(Convert.ToByte(KermitSectionTags.SourceDeviceSection), DEVICE_SECTION_LENGTH)
        {
            _deviceTypeId = deviceTypeId;
        }

        public SourceDeviceSection(byte[] bytes, int offsetToSection)
            : base(bytes, offsetToSection)
        {
            // The type byte is cast without checking, so a value not defined in DeviceType is kept
            // as its number.
            _deviceTypeId.DeviceType = (DeviceType)bytes[offsetToSection + 2];
            _deviceTypeId.DeviceId = bytes[offsetToSection + 3];
        }

        public byte DeviceID
        {
            get
            {
                return _deviceTypeId.DeviceId;
            }
        }

        public DeviceType DeviceType
        {
            get
            {
                return _deviceTypeId.DeviceType;
            }
        }

        public DeviceTypeId DeviceTypeId
        {
            get
            {
                return _deviceTypeId;
            }
        }

        public override void ConvertSectionToBytes(byte[] bytes, int offsetToSection)
        {
            base.ConvertSectionToBytes(bytes, offsetToSection);
            // Convert.ToByte throws OverflowException if the DeviceType value falls outside 0 to
            // 255.
            bytes[offsetToSection + 2] = Convert.ToByte(DeviceType);
            bytes[offsetToSection + 3] = DeviceID;
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder("Source Device Section: \r\n");
            builder.Append("\t ID: " + DeviceID.ToString() + "\r\n\t Type: " + DeviceType.ToString() + "\r\n");
            return builder.ToString();
        }



    }

}
