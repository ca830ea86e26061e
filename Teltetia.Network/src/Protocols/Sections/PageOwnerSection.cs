/*
 * Identifies who owns a page: a world byte, a device type and id, a component byte and a 32-bit
 * serial. The section is built from values or decoded from a buffer. The decoder and
 * ConvertSectionToBytes share one fixed layout after the two header bytes.
 */
using System;
using System.Linq;
using System.Text;
using Teltetia.BinaryUtils; using Teltetia.Devices;


namespace Teltetia.Network.Protocols.Sections
{
    public class PageOwnerSection : BaseSection
    {
        /// <summary>
        /// 2 header + world + type + id + component + 4 serial = 10 bytes, halved gives 5.
        /// </summary>
        private const byte PAGE_OWNER_SECTION_LENGTH = 5;

        private byte world;
        private DeviceTypeId device;
        private byte component;
        private uint serial;

        public PageOwnerSection(byte world, DeviceTypeId device, byte component, uint serial)
            : base(22, PAGE_OWNER_SECTION_LENGTH)
        {
            this.world = world;
            this.device = device;
            this.component = component;
            this.serial = serial;
        }

        public PageOwnerSection(byte[] bytes, int offsetToSection)
            : base(bytes, offsetToSection)
        {
            world = BigEndian.ExtractByte(bytes, offsetToSection + 2);
            // The device is stored as two separate bytes, the type at +3 and the id at +4, and is
            // recombined here.
            device = new DeviceTypeId((DeviceType)bytes[offsetToSection + 3], bytes[offsetToSection + 4]);
            component = BigEndian.ExtractByte(bytes, offsetToSection + 5);
            // The serial starts at +6, right after the four single-byte fields.
            serial = BigEndian.ExtractUInt32(bytes, offsetToSection + 6);
        }

        public byte World { get { return world; } }
        public DeviceTypeId Device { get { return device; } }
        public byte Component { get { return component; } }
        public uint Serial { get { return serial; } }

        public override void ConvertSectionToBytes(byte[] bytes, int offsetToSection)
        {
            base.ConvertSectionToBytes(bytes, offsetToSection);

            bytes[offsetToSection + 2] = World;
            // Convert.ToByte turns the enum into its byte value; a value above 255 would throw
            // OverflowException.
            bytes[offsetToSection + 3] = Convert.ToByte(Device.DeviceType);
            bytes[offsetToSection + 4] = Device.DeviceId;
            bytes[offsetToSection + 5] = Component;
            BigEndian.InsertBytes(Serial, bytes, offsetToSection + 6);
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("Page Owner Section: \r\n");
            sb.Append("\t World: " + World.ToString() + "\r\n");
            sb.Append("\t Device: " + Device.ToString() + "\r\n");
            sb.Append("\t Component: " + Component.ToString() + "\r\n");
            sb.Append("\t Serial: " + Serial.ToString() + "\r\n");
            return sb.ToString();
        }
    }
}
