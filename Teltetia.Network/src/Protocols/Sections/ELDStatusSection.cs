/*
 * Reports a device's status on one channel: which device, the channel, and two flags, known and
 * fault. The section is built from values or decoded from a buffer. The decoder and
 * ConvertSectionToBytes agree on a one-byte-per-field layout after the two header bytes.
 */
using System.Linq;
using System.Text;
using Teltetia.BinaryUtils; using Teltetia.Devices;


namespace Teltetia.Network.Protocols.Sections
{
    public class ELDStatusSection : BaseSection
    {
        /// <summary>
        /// 2 header + type + id + channel + known + fault = 7 bytes, which fits in 8, giving 4.
        /// </summary>
        private const byte ELD_SECTION_LENGTH = 4;

        private DeviceTypeId device;
        private byte channel;
        private bool known;
        private bool fault;

        public ELDStatusSection(DeviceTypeId device, byte channel, bool known, bool fault)
            : base(40, ELD_SECTION_LENGTH)
        {
            this.device = device;
            this.channel = channel;
            this.known = known;
            this.fault = fault;
        }

        public ELDStatusSection(byte[] bytes, int offsetToSection)
            : base(bytes, offsetToSection)
        {
            // The device identity is spread over two raw bytes: the type at +2 and the id at +3.
            // They are recombined into a DeviceTypeId here, and the encoder splits them back out
            // the same way.
            device = new DeviceTypeId((DeviceType)bytes[offsetToSection+2], bytes[offsetToSection+3]);
            channel = bytes[offsetToSection + 4];
            known = BigEndian.ExtractBool(bytes, offsetToSection + 5);
            // The flags are stored one byte each: known at +5 and fault at +6.
            fault = BigEndian.ExtractBool(bytes, offsetToSection + 6);
        }

        public DeviceTypeId Device { get { return device; } }
        public byte Channel { get { return channel; } }
        public bool Known { get { return known; } }
        public bool Fault { get { return fault; } }

        public override void ConvertSectionToBytes(byte[] bytes, int offsetToSection)
        {
            base.ConvertSectionToBytes(bytes, offsetToSection);

            // Writing the type as a plain byte means the DeviceType value has to fit in 0 to 255,
            // the same range the decoder's byte cast reads back.
            bytes[offsetToSection + 2] = (byte)Device.DeviceType;
            bytes[offsetToSection + 3] = Device.DeviceId;
            bytes[offsetToSection + 4] = channel;
            BigEndian.InsertBytes(known, bytes, offsetToSection + 5);
            BigEndian.InsertBytes(fault, bytes, offsetToSection + 6);
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("ELD Section: \r\n");
            sb.Append("\t Device: " + Device.ToString() + "\r\n");
            sb.Append("\t Channel: " + Channel.ToString() + "\r\n");
            sb.Append("\t Known: " + Known.ToString() + "\r\n");
            sb.Append("\t Fault: " + Fault.ToString() + "\r\n");
            return sb.ToString();
        }
	}
}
