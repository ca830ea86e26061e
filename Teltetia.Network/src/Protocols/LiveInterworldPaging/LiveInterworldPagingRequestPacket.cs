using System;
using System.Linq;
using System.Text;
using Teltetia.Network.Protocols.Sections;
using Teltetia.Devices;

namespace Teltetia.Network.Protocols.LiveInterworldPaging
{
    /// <summary>
    /// Represents a Live Interworld paging request packet.
    /// </summary>
    public class LiveInterworldPagingRequestPacket : BaseKermitPacket, ISourceDeviceSection
    {
        /// <summary>
        /// Fields stay null when a decoded packet lacks the matching section.
        /// </summary>
        private SourceDeviceSection deviceSection;
        private BundleIdSection bundleSection;
        private PageCodeSection pageCodeSection;
        private PageOwnerSection pageOwnerSection;

        /// <summary>
        /// Initializes a new instance of the <see cref="LiveInterworldPagingRequestPacket"/> class from arriving packet data.
        /// </summary>
        /// <param name="packet">The packet.</param>
        public LiveInterworldPagingRequestPacket(byte[] packet) : base(packet)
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
                else if (section is BundleIdSection)
                {
                    this.bundleSection = section as BundleIdSection;
                }
                else if (section is PageCodeSection)
                {
                    this.pageCodeSection = section as PageCodeSection;
                }
                else if (section is PageOwnerSection)
                {
                    this.pageOwnerSection = section as PageOwnerSection;
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LiveInterworldPagingRequestPacket"/> class from its component sections to generate a new request packet.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="bundle">The bundle.</param>
        /// <param name="bundleChannel">The bundle channel.</param>
        /// <param name="pageCode">The page code.</param>
        /// <param name="pageCodeOwnerWorld">The page code owner world.</param>
        /// <param name="pageCodeOwnerDevice">The page code owner device.</param>
        /// <param name="component">The component.</param>
        /// <param name="serial">The serial.</param>
        public LiveInterworldPagingRequestPacket(DeviceTypeId device, ushort bundle,
            byte bundleChannel, ushort pageCode, byte pageCodeOwnerWorld, DeviceTypeId pageCodeOwnerDevice,
            byte component, uint serial)
        {
            // All four sections are always set on a built packet, so GetBytes' null check passes.
            this.deviceSection = new SourceDeviceSection(device);
            this.bundleSection = new BundleIdSection(bundle,bundleChannel);
            this.pageCodeSection = new PageCodeSection(pageCode);
            this.pageOwnerSection = new PageOwnerSection(pageCodeOwnerWorld,pageCodeOwnerDevice,component,serial);

            // Sent to the control multicast address with the request subtype.
            this.Destination = KermitMACAddress.ControlMulticastMACAddress;
            this.KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.LiveInterworldPageRequest);
        }

        /// <summary>
        /// Gets the source device section -- describes the device type and serial number of the packet generator.
        /// </summary>
        /// <value>The device section.</value>
        public SourceDeviceSection DeviceSection
        {
            get { return this.deviceSection; }
        }

        /// <summary>
        /// Gets the special bundle section which carries the audio for the Live Interworld Page.
        /// </summary>
        /// <value>The bundle section.</value>
        public BundleIdSection BundleSection
        {
            get { return this.bundleSection; }
        }

        /// <summary>
        /// Gets the Page Code section which describes the actual intricacies of the Live Interworld Page's SIP page code.
        /// </summary>
        /// <value>The page code section.</value>
        public PageCodeSection PageCodeSection
        {
            get { return this.pageCodeSection; }
        }

        /// <summary>
        /// Gets the Page Owner section which describes the software device which assigned the SIP page code and the device's serial number.
        /// </summary>
        /// <value>The page owner section.</value>
        public PageOwnerSection PageOwnerSection
        {
            get { return this.pageOwnerSection; }
        }

        /// <summary>
        /// Generates a test Live Interworld Paging Request packet.
        /// </summary>
        /// <returns>A test packet with no real data in it.</returns>
        public static LiveInterworldPagingRequestPacket GenerateTestPacket()
        {
            // Fixed arbitrary values; the same device stands as both sender and page owner.
            LiveInterworldPagingRequestPacket p = new LiveInterworldPagingRequestPacket(
            new DeviceTypeId(DeviceType.MS1,18), 10, 1, 1, 1,
            new DeviceTypeId(DeviceType.MS1, 18), 1, 1);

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
            if (deviceSection == null || bundleSection == null || pageOwnerSection == null || pageCodeSection == null)
            {
                throw new NullReferenceException("Badly constructed Live Interworld Page Request packet. One of the sections is null..");
            }

            //Calculate the total packet length.. it is basically the device type section, the 
            //bundle section, the page owner section, the page code section and the end marker section.
            EndMarkSection endMark = new EndMarkSection();
            // 18 header bytes plus 2 bytes per section unit, including the end mark.
            int packetLength = HEADER_LENGTH +
                        (2 * (this.deviceSection.SectionLength + 
                            this.bundleSection.SectionLength + 
                            this.pageOwnerSection.SectionLength + 
                            this.pageCodeSection.SectionLength +
                            endMark.SectionLength));

            // The buffer size must equal the sum of the offsets advanced below.
            byte[] packet = AllocateByteArrayForPacket(packetLength);

            //Empty packets don't have the proper header data, so calculate it.
            this.ConvertHeaderToBytes(packet);

            //Add all of the sections to the byte[].
            int currentOffset = HEADER_LENGTH;
            // Write order is device, bundle, owner, code, matching the page-end packet without its
            // flag.
            this.deviceSection.ConvertSectionToBytes(packet, currentOffset);
            currentOffset += this.deviceSection.SectionLength * 2;

            this.bundleSection.ConvertSectionToBytes(packet, currentOffset);
            currentOffset += this.bundleSection.SectionLength * 2;

            this.pageOwnerSection.ConvertSectionToBytes(packet, currentOffset);
            currentOffset += this.pageOwnerSection.SectionLength * 2;

            this.pageCodeSection.ConvertSectionToBytes(packet, currentOffset);
            currentOffset += this.pageCodeSection.SectionLength * 2;

            return packet;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Live Interworld Paging Request Packet: \r\n");
            // Throws on a decoded packet missing any section.
            sb.Append(deviceSection.ToString() + "\r\n");
            sb.Append(bundleSection.ToString() + "\r\n");
            sb.Append(pageCodeSection.ToString() + "\r\n");
            sb.Append(pageOwnerSection.ToString() + "\r\n");
            return sb.ToString();
        }
    }
}
