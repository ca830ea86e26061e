using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Teltetia.Network.Protocols.Sections;
using Teltetia.Devices;

namespace Teltetia.Network.Protocols.PagingProtocol
{
    /// <summary>
    /// Represents a Live Page End packet.
    /// </summary>
    public class PagingEndPacket : BaseKermitPacket
    {
        /// <summary>
        /// Any of these stays null when a decoded packet lacks that section.
        /// </summary>
        private EventHandleSection eventHandleSection;
        private PageCodeSection pageCodeSection;
        private SourceDeviceSection sourceDeviceSection;
        private ZoneListSection zoneListSection;
        private PageOwnerSection pageOwnerSection;

        /// <summary>
        /// Initializes a new instance of the <see cref="PagingEndPacket"/> class from a raw packet buffer.
        /// </summary>
        /// <param name="packet">The packet.</param>
        public PagingEndPacket(byte[] packet) : base(packet)
        {
            // Keep the raw buffer so GetBytes can return it unchanged.
            _packet = packet;
            DecodePacket();

            // Each section type is held once; if it repeats, the last occurrence wins.
            foreach (BaseSection section in _sections)
            {
                if (section is EventHandleSection)
                {
                    eventHandleSection = (EventHandleSection)section;
                }
                else if (section is PageCodeSection)
                {
                    pageCodeSection = (PageCodeSection)section;
                }
                else if (section is SourceDeviceSection)
                {
                    sourceDeviceSection = (SourceDeviceSection)section;
                }
                else if (section is ZoneListSection)
                {
                    zoneListSection = (ZoneListSection)section;
                }
                else if (section is PageOwnerSection)
                {
                    pageOwnerSection = (PageOwnerSection)section;
                }
            }
        }
       
        /// <summary>
        /// Initializes a new instance of the <see cref="PagingEndPacket"/> class from its component sections. Used to generate a new Live Page End packet.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="pageCode">The page code.</param>
        /// <param name="eventHandle">The event handle.</param>
        /// <param name="priority">The priority.</param>
        /// <param name="zones">The zones.</param>
        /// <param name="worldOfPageOwner">The world of page owner.</param>
        /// <param name="pageOwner">The page owner.</param>
        /// <param name="pageOwnerComponent">The page owner component.</param>
        /// <param name="pageOwnerSerial">The page owner serial.</param>
        public PagingEndPacket(DeviceTypeId source, ushort pageCode, short eventHandle, byte priority,  
              List<byte> zones, byte worldOfPageOwner, DeviceTypeId pageOwner, byte pageOwnerComponent, UInt32 pageOwnerSerial)
        {
            // A built end packet names a single page, unlike the activity packet's event list.
            this.eventHandleSection = new EventHandleSection(eventHandle, priority);
            this.pageCodeSection = new PageCodeSection(pageCode);
            this.sourceDeviceSection = new SourceDeviceSection(source);
            this.zoneListSection = new ZoneListSection(zones);
            this.pageOwnerSection = new PageOwnerSection(worldOfPageOwner,pageOwner,pageOwnerComponent,pageOwnerSerial);

            // Page-end notices go to the control multicast address with the LivePageEnd subtype.
            this.Destination = KermitMACAddress.ControlMulticastMACAddress;
            this.KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.LivePageEnd);
        }

        /// <summary>
        /// Gets the Event Handle section -- the event handle and priority of a Live Page.
        /// </summary>
        /// <value>The event handle section.</value>
        public EventHandleSection EventHandleSection
        {
            get
            {
                return this.eventHandleSection;
            }
        }

        /// <summary>
        /// Gets the Page Code section -- the majority of the rest of the packet describing the page.
        /// </summary>
        /// <value>The page code section.</value>
        public PageCodeSection PageCodeSection
        {
            get
            {
                return this.pageCodeSection;
            }
        }

        /// <summary>
        /// Gets the source device section.
        /// </summary>
        /// <value>The source device section.</value>
        public SourceDeviceSection SourceDeviceSection
        {
            get { return this.sourceDeviceSection; }
        }

        /// <summary>
        /// Gets the zone list section.
        /// </summary>
        /// <value>The zone list section.</value>
        public ZoneListSection ZoneListSection
        {
            get { return this.zoneListSection; }
        }

        /// <summary>
        /// Gets the page owner section.
        /// </summary>
        /// <value>The page owner section.</value>
        public PageOwnerSection PageOwnerSection
        {
            get { return this.pageOwnerSection; }
        }

        /// <summary>
        /// Generates the test packet.
        /// </summary>
        /// <returns>A sample page end packet for testing purposes.</returns>
        public static PagingEndPacket GenerateTestPacket()
        {
            // Fixed arbitrary values that mirror the activity test packet's event fields.
            PagingEndPacket p = new PagingEndPacket(
            new DeviceTypeId(DeviceType.GUI,1), 1, 2, 2, 
            new List<byte>(new byte[] { 1, 2 }), 1, new DeviceTypeId(DeviceType.VA8600, 2), 3, 88);

            p.GenerateTestMACHeader();

            return p;
        }

        /// <summary>
        /// Gets the byte[] representation of the packet.
        /// </summary>
        protected override byte[] GetBytes()
        {
            // A decoded packet returns its original bytes, and later section changes are not
            // reflected.
            if (!_createdEmptyPacket)
            {
                //If this is a decoded packet, just return the original packet buffer.
                return this._packet;
            }

            //The packet length is the header + the device type section + the event handle section + the page code
            //section + the zone list section + the page owner section
            EndMarkSection endMark = new EndMarkSection();
            // 18 header bytes, plus each section's length in 2-byte units times 2, including the
            // end mark.
            int packetLength = HEADER_LENGTH + 
                                (2 * (this.sourceDeviceSection.SectionLength + 
                                 this.eventHandleSection.SectionLength + 
                                 this.pageCodeSection.SectionLength + 
                                 this.zoneListSection.SectionLength +
                                 this.pageOwnerSection.SectionLength +
                                 endMark.SectionLength));

            // The buffer size must equal the total of the offsets advanced below.
            byte[] packet = AllocateByteArrayForPacket(packetLength);

            //Empty packets don't have the proper header data, so calculate it.
            this.ConvertHeaderToBytes(packet);

            //Convert the sections to bytes and bung them on the end of the byte[].
            int currentOffset = HEADER_LENGTH;

            // The write order is source, handle, code, zones, owner; the offset after each write
            // is the start of the next section.
            this.sourceDeviceSection.ConvertSectionToBytes(packet, currentOffset);
            currentOffset += this.sourceDeviceSection.SectionLength * 2;

            this.eventHandleSection.ConvertSectionToBytes(packet, currentOffset);
            currentOffset += this.eventHandleSection.SectionLength*2;

            this.pageCodeSection.ConvertSectionToBytes(packet, currentOffset);
            currentOffset += this.pageCodeSection.SectionLength*2;

            this.zoneListSection.ConvertSectionToBytes(packet, currentOffset);
            currentOffset += this.zoneListSection.SectionLength * 2;

            this.pageOwnerSection.ConvertSectionToBytes(packet, currentOffset);
            currentOffset += this.pageOwnerSection.SectionLength * 2;

            return packet;
        }

        public override string ToString()
        {
            StringBuilder sb= new StringBuilder();
            sb.Append("Paging End Packet: \r\n");
            // Throws on a decoded packet missing any of these sections.
            sb.Append(this.sourceDeviceSection.ToString());
            sb.Append(this.pageCodeSection.ToString());
            sb.Append(this.eventHandleSection.ToString());
            sb.Append(this.zoneListSection.ToString());
            sb.Append(this.pageOwnerSection.ToString());
            return sb.ToString();
        }
    }
}
