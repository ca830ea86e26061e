using System;
using System.Linq;

using System.Text;
using Teltetia.Devices;
using Teltetia.Network.Protocols.Sections;

namespace Teltetia.Network.Protocols.MeteringProtocol
{
    /// <summary>
    /// Asks a device for metering data, optionally limited by a bit mask carried in a flag section.
    /// </summary>
    public class MeteringRequestPacket : BaseKermitPacket, ISourceDeviceSection
    {
        private SourceDeviceSection sourceDeviceSection;
        private FlagSection flagSection;

        /// <summary>
        /// This creates an empty request packet to the specified destination.
        /// </summary>
        /// <param name="destinationDevice"></param>
        public MeteringRequestPacket(DeviceTypeId destinationDevice)
        {
            // Create the device section based on what called this constructor.
            sourceDeviceSection = new SourceDeviceSection(new DeviceTypeId(DeviceType.GUI, 1));

            DestinationDevice = destinationDevice;

            // Set the protocol type.
            KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.MeteringRequest);
        }


        /// <summary>
        /// Use this constructor to create a request packet where you tell the device WHAT type of meters you want to see.
        /// </summary>
        /// <param name="destinationDevice"></param>
        /// <param name="meteringMask">This value is a bit pattern - each bit tells the destination device to send certain
        /// types of metering requests.  If the bit is set, the destination device sends the data.</param>
        public MeteringRequestPacket(DeviceTypeId destinationDevice, uint meteringMask)
        {
            // Create the device section based on what called this constructor.
            sourceDeviceSection = new SourceDeviceSection(new DeviceTypeId(DeviceType.GUI, 1));

            // Create the metering mask in the flag section.
            flagSection = new FlagSection(meteringMask);

            DestinationDevice = destinationDevice;

            // Set the protocol type.
            KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.MeteringRequest);
        }


        /// <summary>
        /// This takes a raw packet (from a ethernet device) and creates a request packet with all its sections.
        /// </summary>
        /// <param name="packet"></param>
        public MeteringRequestPacket(byte[] packet)
            : base(packet)
        {
            _packet = packet;
            DecodePacket();

            foreach (BaseSection section in _sections)
            {
                if (section is SourceDeviceSection)
                {
                    sourceDeviceSection = section as SourceDeviceSection;
                }
                else if (section is FlagSection)
                {
                    // When several flag sections arrive, the last one is kept.
                    flagSection = section as FlagSection;
                }
            }
        }

        public SourceDeviceSection DeviceSection
        {
            get { return sourceDeviceSection; }
        }

        /// <summary>
        /// The metering mask from the flag section, or 0 when the packet has no flag section.
        /// </summary>
        public uint MeteringMask
        {
            get
            {
                if (flagSection != null)
                {
                    return flagSection.Flag;
                }
                return 0;
            }
        }


        /// <summary>
        /// This creates a request packet with a metering mask.
        /// </summary>
        /// <returns></returns>
        public static MeteringRequestPacket GenerateTestPacket()
        {
            MeteringRequestPacket mrPckt = new MeteringRequestPacket(new DeviceTypeId(DeviceType.VO4, 18), 0x12345678);
            mrPckt.GenerateTestMACHeader();
            return mrPckt;
        }

        /// <summary>
        /// This function converts the specific packet data into a raw packet and 
        /// returns it to the caller.
        /// </summary>
        /// <returns></returns>
        protected override byte[] GetBytes()
        {
            if (!_createdEmptyPacket)
            {
                return _packet;
            }

            // End mark section..
            EndMarkSection endSection = new EndMarkSection();

            int aLength = 0;
            if (flagSection != null)
            {
                aLength += flagSection.SectionLength;
            }
            // Section lengths are in words, so their sum is doubled and added to the 18-byte
            // header. The flag section only counts when present.
            int packetSize = HEADER_LENGTH + 2 * (sourceDeviceSection.SectionLength + aLength + endSection.SectionLength); // 18 is header length + 4 for the Kermit Protocol section.
            byte[] newPacket = AllocateByteArrayForPacket(packetSize);

            ConvertHeaderToBytes(newPacket);

            int index = HEADER_LENGTH; // 18 is the header length

            // Add device section
            sourceDeviceSection.ConvertSectionToBytes(newPacket, index);
            index += sourceDeviceSection.SectionLength * 2;

            // Optional; when missing the device section is the last one written.
            if (flagSection != null)
            {
                flagSection.ConvertSectionToBytes(newPacket, index);
                index += flagSection.SectionLength * 2;
            }

            return newPacket;
        }

        /// <summary>
        /// This function creates a text representation of the packet.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Metering Request Packet: \r\n");

            sb.Append(sourceDeviceSection.ToString() + "\r\n");

            if (flagSection != null)
            {
                sb.Append(flagSection.ToString() + "\r\n");
            }

            return sb.ToString();
        }

    }
}
