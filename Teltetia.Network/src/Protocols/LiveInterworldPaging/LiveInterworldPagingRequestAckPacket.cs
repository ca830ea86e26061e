using System;
using System.Linq;
using System.Text;
using Teltetia.Network.Protocols.Sections;
using Teltetia.Devices;

namespace Teltetia.Network.Protocols.LiveInterworldPaging
{
    /// <summary>
    /// Represents a Live Interworld paging request ack packet.
    /// </summary>
    public class LiveInterworldPagingRequestAckPacket : BaseKermitPacket, ISourceDeviceSection
    {
        /// <summary>
        /// Fields stay null when a decoded packet lacks the matching section.
        /// </summary>
        private SourceDeviceSection deviceSection;
        private PageOwnerSection pageOwnerSection;
        private FlagSection flagSection;

        /// <summary>
        /// Initializes a new instance of the <see cref="LiveInterworldPagingRequestAckPacket"/> class from arriving packet data.
        /// </summary>
        /// <param name="packet">The packet.</param>
        public LiveInterworldPagingRequestAckPacket(byte[] packet) : base(packet)
        {
            // Keep the raw buffer so GetBytes can return it unchanged.
            this._packet = packet;
            DecodePacket();

            // Repeated section types keep the last occurrence.
            foreach (BaseSection section in _sections)
            {
                if (section is SourceDeviceSection)
                {
                    this.deviceSection = section as SourceDeviceSection;
                }
                else if (section is FlagSection)
                {
                    this.flagSection = section as FlagSection;
                }
                else if (section is PageOwnerSection)
                {
                    this.pageOwnerSection = section as PageOwnerSection;
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LiveInterworldPagingRequestAckPacket"/> class from its component sections to generate a new request packet.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="pageCodeOwnerWorld">The page code owner world.</param>
        /// <param name="pageCodeOwnerDevice">The page code owner device.</param>
        /// <param name="component">The component.</param>
        /// <param name="serial">The serial.</param>
        /// <param name="flags">The flags.</param>
        public LiveInterworldPagingRequestAckPacket(DeviceTypeId device,
            byte pageCodeOwnerWorld, DeviceTypeId pageCodeOwnerDevice,
            byte component, uint serial, uint flags)
        {
            // The ack has no bundle or page code, only sender, owner and flags.
            this.deviceSection = new SourceDeviceSection(device);
            this.pageOwnerSection = new PageOwnerSection(pageCodeOwnerWorld, pageCodeOwnerDevice, 
                                                            component, serial);
            // The flags value is passed through to the flag section as given.
            this.flagSection = new FlagSection(flags);

            // Sent to the control multicast address with the request-ack subtype.
            this.Destination = KermitMACAddress.ControlMulticastMACAddress;
            this.KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.LiveInterworldPageRequestAck);
        }

        /// <summary>
        /// Gets the source device section describing the device type and serial number of the packet's creator.
        /// </summary>
        /// <value>The device section.</value>
        public SourceDeviceSection DeviceSection
        {
            get { return this.deviceSection; }
        }

        /// <summary>
        /// Gets the Flag section.
        /// </summary>
        /// <value>The flag section.</value>
        /// <remarks>Used for retransmit.</remarks>
        public FlagSection FlagSection
        {
            get { return this.flagSection; }
        }

        /// <summary>
        /// Gets the page owner section describing the software device and SIP page code.
        /// </summary>
        /// <value>The page owner section.</value>
        public PageOwnerSection PageOwnerSection
        {
            get { return this.pageOwnerSection; }
        }

        /// <summary>
        /// Generates a test Live Interworld Paging Request Ack packet.
        /// </summary>
        /// <returns>A test packet with no real data in it.</returns>
        public static LiveInterworldPagingRequestAckPacket GenerateTestPacket()
        {
            // Fixed arbitrary values; the same device stands as both sender and page owner.
            LiveInterworldPagingRequestAckPacket p = new LiveInterworldPagingRequestAckPacket(
                    new DeviceTypeId(DeviceType.MS1,18), 1,
                    new DeviceTypeId(DeviceType.MS1, 18), 1, 1, 1);

            p.GenerateTestMACHeader();

            return p;
        }

        /// <summary>
        /// Gets the byte[] representation of the packet.
        /// </summary>
        protected override byte[] GetBytes()
        {
            // Decoded packets return the original bytes as received.
            if (!_createdEmptyPacket)
            {
                //If this is a decoded packet, just return the original packet buffer.
                return this._packet;
            }

            //Make sure we have all of the relevant sections.
            if (deviceSection == null || flagSection == null || pageOwnerSection == null )
            {
                throw new NullReferenceException("Badly constructed Live Interworld Page Request Ack packet. One of the sections is null..");
            }

            //Calculate the total packet length.. it is basically the device type section, the 
            //flag section, the page owner section and the end marker section.
            EndMarkSection endMark = new EndMarkSection();
            // 18 header bytes plus 2 bytes per section unit, including the end mark.
            int packetLength = HEADER_LENGTH +
                        (2 * (this.deviceSection.SectionLength + 
                            this.flagSection.SectionLength + 
                            this.pageOwnerSection.SectionLength +
                            endMark.SectionLength));

            // The buffer size must equal the sum of the offsets advanced below.
            byte[] packet = AllocateByteArrayForPacket(packetLength);

            //Empty packets don't have the proper header data, so calculate it.
            this.ConvertHeaderToBytes(packet);

            //Add all of the sections to the byte[].
            int currentOffset = HEADER_LENGTH;
            // Written as device, owner, flag, which is not the order used in the length sum; only
            // the total matters there.
            this.deviceSection.ConvertSectionToBytes(packet, currentOffset);
            currentOffset += this.deviceSection.SectionLength * 2;

            this.pageOwnerSection.ConvertSectionToBytes(packet, currentOffset);
            currentOffset += this.pageOwnerSection.SectionLength * 2;

            this.flagSection.ConvertSectionToBytes(packet, currentOffset);
            currentOffset += this.flagSection.SectionLength * 2;

            return packet;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Live Interworld Paging Request Ack Packet: \r\n");
            // Throws on a decoded packet missing any section.
            sb.Append(deviceSection.ToString() + "\r\n");
            sb.Append(pageOwnerSection.ToString() + "\r\n");
            sb.Append(flagSection.ToString() + "\r\n");
            return sb.ToString();
        }
    }
}
