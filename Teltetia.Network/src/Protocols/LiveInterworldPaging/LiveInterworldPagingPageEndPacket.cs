using System;
using System.Linq;
using System.Text;
using Teltetia.Network.Protocols.Sections;
using Teltetia.Devices;

namespace Teltetia.Network.Protocols.LiveInterworldPaging
{
    /// <summary>
    /// Represents a Live Interworld Paging Page End packet.
    /// </summary>
    public class LiveInterworldPagingPageEndPacket : BaseKermitPacket, ISourceDeviceSection
    {
        /// <summary>
        /// Fields stay null when a decoded packet lacks the matching section.
        /// </summary>
        private SourceDeviceSection deviceSection;
        private BundleIdSection bundleSection;
        private PageCodeSection pageCodeSection;
        private PageOwnerSection pageOwnerSection;
        private FlagSection flagSection;

        /// <summary>
        /// Initializes a new instance of the <see cref="LiveInterworldPagingPageEndPacket"/> class from arriving packet data.
        /// </summary>
        /// <param name="packet">The packet.</param>
        public LiveInterworldPagingPageEndPacket(byte[] packet) : base(packet)
        {
            // Keep the raw buffer so GetBytes can return it unchanged.
            this._packet = packet;
            DecodePacket();

            // The `as` casts always succeed after the `is` checks; a repeated section type keeps
            // the last occurrence.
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
                else if (section is FlagSection)
                {
                    this.flagSection = section as FlagSection;
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LiveInterworldPagingPageEndPacket"/> class.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="bundle">The bundle.</param>
        /// <param name="bundleChannel">The bundle channel.</param>
        /// <param name="pageCode">The page code.</param>
        /// <param name="pageCodeOwnerWorld">The page code owner world.</param>
        /// <param name="pageCodeOwnerDevice">The page code owner device.</param>
        /// <param name="component">The component.</param>
        /// <param name="serial">The serial.</param>
        /// <param name="sequenceNumber">The sequence number.</param>
        public LiveInterworldPagingPageEndPacket(DeviceTypeId device, ushort bundle,
            byte bundleChannel, ushort pageCode, byte pageCodeOwnerWorld, DeviceTypeId pageCodeOwnerDevice,
            byte component, uint serial, uint sequenceNumber)
        {
            // All five sections are always set on a built packet, so GetBytes' null check passes.
            this.deviceSection = new SourceDeviceSection(device);
            this.bundleSection = new BundleIdSection(bundle,bundleChannel);
            this.pageCodeSection = new PageCodeSection(pageCode);
            this.pageOwnerSection = new PageOwnerSection(pageCodeOwnerWorld,pageCodeOwnerDevice,component,serial);
            // The flag section carries the sequence number given here.
            this.flagSection = new FlagSection(sequenceNumber);

            // Sent to the control multicast address with the interworld page-end subtype.
            this.Destination = KermitMACAddress.ControlMulticastMACAddress;
            this.KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.LiveInterworldPageEnd);
        }

        /// <summary>
        /// Gets the source device section -- this packet type and serial number.
        /// </summary>
        /// <value>The device section.</value>
        public SourceDeviceSection DeviceSection
        {
            get { return this.deviceSection; }
        }

        /// <summary>
        /// Gets the Bundle section -- the bundle which the A/V from this Live Page is caried on.
        /// </summary>
        /// <value>The bundle section.</value>
        public BundleIdSection BundleSection
        {
            get { return this.bundleSection; }
        }

        /// <summary>
        /// Gets the page code section -- this is the SIP page code being used.
        /// </summary>
        /// <value>The page code section.</value>
        public PageCodeSection PageCodeSection
        {
            get { return this.pageCodeSection; }
        }

        /// <summary>
        /// Gets the page owner section -- the software serial number, world, device type and serial number of the sotware associated with the page code.
        /// </summary>
        /// <value>The page owner section.</value>
        public PageOwnerSection PageOwnerSection
        {
            get { return this.pageOwnerSection; }
        }

        /// <summary>
        /// Gets the flag section -- the packet sequence number.
        /// </summary>
        /// <value>The flag section.</value>
        public FlagSection FlagSection
        {
            get { return this.flagSection; }
        }

        /// <summary>
        /// Generates the test packet. 
        /// </summary>
        /// <returns>A Page End packet which only contains the required sections for proper communication. None of the data contained in the sections are real, just default values.</returns>
        public static LiveInterworldPagingPageEndPacket GenerateTestPacket()
        {
            // Fixed arbitrary values; the same device stands as both sender and page owner.
            LiveInterworldPagingPageEndPacket p = new LiveInterworldPagingPageEndPacket(
            new DeviceTypeId(DeviceType.MS1,18),10, 1, 1, 1,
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
            if (deviceSection == null || bundleSection == null || pageOwnerSection == null || pageCodeSection == null)
            {
                throw new NullReferenceException("Badly constructed Live Interworld Page End packet. One of the sections is null..");
            }

            //Calculate the total packet length.. it is basically the device type section, the 
            //bundle section, the page owner section, the page code section, the flag section and the end marker section.
            EndMarkSection endMark = new EndMarkSection();
            // 18 header bytes plus 2 bytes per section unit, for five sections and the end mark.
            int packetLength = HEADER_LENGTH +
                        (2 * (this.deviceSection.SectionLength + 
                            this.bundleSection.SectionLength + 
                            this.pageOwnerSection.SectionLength + 
                            this.pageCodeSection.SectionLength + 
                            this.flagSection.SectionLength +
                            endMark.SectionLength));

            // The buffer size must equal the sum of the offsets advanced below.
            byte[] packet = AllocateByteArrayForPacket(packetLength);

            //Empty packets don't have the proper header data, so calculate it.
            this.ConvertHeaderToBytes(packet);

            //Add all of the sections to the byte[].
            int currentOffset = HEADER_LENGTH;
            // Write order is device, bundle, owner, code, flag; this order differs from the
            // request packet only by the trailing flag.
            this.deviceSection.ConvertSectionToBytes(packet, currentOffset);
            currentOffset += this.deviceSection.SectionLength * 2;

            this.bundleSection.ConvertSectionToBytes(packet, currentOffset);
            currentOffset += this.bundleSection.SectionLength * 2;

            this.pageOwnerSection.ConvertSectionToBytes(packet, currentOffset);
            currentOffset += this.pageOwnerSection.SectionLength * 2;

            this.pageCodeSection.ConvertSectionToBytes(packet, currentOffset);
            currentOffset += this.pageCodeSection.SectionLength * 2;

            this.flagSection.ConvertSectionToBytes(packet, currentOffset);
            currentOffset += this.flagSection.SectionLength * 2;

            return packet;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Live Interworld Paging Page End Packet: \r\n");
            // Throws on a decoded packet missing any section.
            sb.Append(deviceSection.ToString() + "\r\n");
            sb.Append(bundleSection.ToString() + "\r\n");
            sb.Append(pageCodeSection.ToString() + "\r\n");
            sb.Append(pageOwnerSection.ToString() + "\r\n");
            sb.Append(flagSection.ToString() + "\r\n");
            return sb.ToString();
        }
    }
}
