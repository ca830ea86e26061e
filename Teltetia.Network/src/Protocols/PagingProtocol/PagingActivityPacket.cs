using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Teltetia.Network.Protocols.Sections;
using Teltetia.Devices;

namespace Teltetia.Network.Protocols.PagingProtocol
{
    /// <summary>
    /// Represents a Paging Activity packet -- this packet is a composite packet describing zero or more pages.
    /// </summary>
    public class PagingActivityPacket : BaseKermitPacket
    {
        private SourceDeviceSection sourceDeviceSection;
        private List<PageEventDetails> pageEvents;

        /// <summary>
        /// Initializes a new instance of the <see cref="PagingActivityPacket"/> class from raw packet data.
        /// </summary>
        /// <param name="packet">The packet.</param>
        /// <remarks>Used when a new Paging Activity packet arrives from the network.</remarks>
        public PagingActivityPacket(byte[] packet) : base(packet)
        {
            // Keep the raw buffer so GetBytes can hand it back unchanged for a decoded packet.
            _packet = packet;
            // DecodePacket fills _sections, which the loop below sorts by section type.
            DecodePacket();

            // One list per per-event section type; the i-th entry of each list belongs to the i-th
            // page event.
            List<PageCodeSection> pageCodes = new List<PageCodeSection>();
            List<EventHandleSection> eventHandles = new List<EventHandleSection>();
            List<BundleIdSection> bundleIds = new List<BundleIdSection>();
            List<MutemodeSection> mutemodes = new List<MutemodeSection>();
            List<TimeStampSection> timestamps = new List<TimeStampSection>();
            List<ZoneListSection> zoneLists = new List<ZoneListSection>();
            List<PageOwnerSection> pageOwners = new List<PageOwnerSection>();
            // With no Count section in the packet, the default of 1 means at most one event is
            // built.
            CountSection eventCount = new CountSection(1);

            //Pull out each of the sections. 
            foreach (BaseSection b in _sections)
            {
                // Per-event sections are appended in arrival order, so their position in each list
                // is what pairs them up.
                if (b is EventHandleSection)
                {
                    eventHandles.Add((EventHandleSection)b);
                }
                else if (b is PageCodeSection)
                {
                    pageCodes.Add((PageCodeSection)b);
                }
                else if (b is SourceDeviceSection)
                {
                    // There is one source device per packet; if several arrive, the last one wins.
                    this.sourceDeviceSection = (SourceDeviceSection)b;
                }
                else if (b is BundleIdSection)
                {
                    bundleIds.Add((BundleIdSection)b);
                }
                else if (b is MutemodeSection)
                {
                    mutemodes.Add((MutemodeSection)b);
                }
                else if (b is TimeStampSection)
                {
                    timestamps.Add((TimeStampSection)b);
                }
                else if (b is ZoneListSection)
                {
                    zoneLists.Add((ZoneListSection)b);
                }
                else if (b is PageOwnerSection)
                {
                    pageOwners.Add((PageOwnerSection)b);
                }
                else if (b is CountSection)
                {
                    // A later Count section replaces the default; only the last one seen is used.
                    eventCount = (CountSection)b;
                }
            }

            // Left empty rather than null when no complete event exists, so PageEvents is never
            // null on a decoded packet.
            this.pageEvents = new List<PageEventDetails>();

            //Only events for which every section is present can be put together.
            int completeEvents = new int[] { pageCodes.Count, eventHandles.Count, bundleIds.Count, mutemodes.Count,
                                    timestamps.Count, zoneLists.Count, pageOwners.Count }.Min();

            //Accumulate each of the page event details into a composite event object.
            for (int i = 0; i < eventCount.Count && i < completeEvents; i++)
            {
                // Events are capped by both the declared count and the shortest section list. For
                // example, Count = 3 with only 2 zone lists yields 2 events, and extra sections
                // beyond the count are ignored.
                pageEvents.Add(new PageEventDetails(pageCodes[i], eventHandles[i], bundleIds[i], mutemodes[i],
                                    timestamps[i], zoneLists[i], pageOwners[i]));
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PagingActivityPacket"/> class.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="pageCode">The page code.</param>
        /// <param name="eventHandle">The event handle.</param>
        /// <param name="priority">The priority.</param>
        /// <param name="bundle">The bundle.</param>
        /// <param name="channel">The channel.</param>
        /// <param name="muteMode">The mute mode.</param>
        /// <param name="time">The time.</param>
        /// <param name="beatCount">The beat count.</param>
        /// <param name="zones">The zones.</param>
        /// <param name="worldOfPageOwner">The world of page owner.</param>
        /// <param name="pageOwner">The page owner.</param>
        /// <param name="pageOwnerComponent">The page owner component.</param>
        /// <param name="pageOwnerSerial">The page owner serial.</param>
        /// <remarks>Used when generating a new live Paging Activity packet that we want to put on the network during a live SIP page</remarks>
        public PagingActivityPacket(DeviceTypeId source, ushort pageCode, short eventHandle, byte priority, 
            ushort bundle, byte channel, BackgroundMuteModeDuringPaging muteMode, DateTime time, UInt16 beatCount, List<byte> zones,
            byte worldOfPageOwner, DeviceTypeId pageOwner, byte pageOwnerComponent, UInt32 pageOwnerSerial)
        {

            // A built packet always carries exactly one page event.
            sourceDeviceSection = new SourceDeviceSection(source);
            pageEvents = new List<PageEventDetails>();
             
            pageEvents.Add(new PageEventDetails(
                        new PageCodeSection(pageCode),
                        new EventHandleSection(eventHandle, priority),
                        new BundleIdSection(bundle, channel),
                        new MutemodeSection(muteMode),
                        new TimeStampSection(time, beatCount),
                        new ZoneListSection(zones),
                        new PageOwnerSection(worldOfPageOwner, pageOwner, pageOwnerComponent, pageOwnerSerial)
                        ));

            // Live page activity is always addressed to the control multicast address.
            this.Destination = KermitMACAddress.ControlMulticastMACAddress;
            // The subtype marks this packet as live page activity for receivers that dispatch on
            // it.
            this.KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.LivePageActivity);
        }

        /// <summary>
        /// Gets the source device section -- describes the DeviceType and serial number of the source device.
        /// </summary>
        /// <value>The source device section.</value>
        public SourceDeviceSection SourceDeviceSection
        {
            get { return this.sourceDeviceSection; }
        }
        
        /// <summary>
        /// Gets the Page events -- a composite object describing the page code, zone list, bundle, timestamp, mutemode, etc.
        /// </summary>
        /// <value>The page events.</value>
        public List<PageEventDetails> PageEvents
        {
            get
            {
                return this.pageEvents;
            }
        }

        /// <summary>
        /// Generates the test packet.
        /// </summary>
        /// <returns>A paging activity packet for testing purposes.</returns>
        /// <remarks>Used for testing the packet. No real significance whatsoever.</remarks>
        public static PagingActivityPacket GenerateTestPacket()
        {
            // Fixed arbitrary values; the timestamp comes from DateTime.Now, so output differs
            // between calls.
            PagingActivityPacket p = new PagingActivityPacket(
                new DeviceTypeId(DeviceType.GUI,1), 1, 2, 2, 1, 2, 
                BackgroundMuteModeDuringPaging.Mute, 
                DateTime.Now, 50, new List<byte>(new byte[] { 1, 2 }), 1, 
                new DeviceTypeId(DeviceType.VA8600, 2), 3, 88);

            // A test packet needs a MAC header, since it is not built from received bytes.
            p.GenerateTestMACHeader();

            return p;
        }

        /// <summary>
        /// Gets the byte[] representation of the packet.
        /// </summary>
        protected override byte[] GetBytes()
        {
            // A decoded packet returns its original bytes, so edits made to its sections after
            // decoding are not reflected here.
            if (!_createdEmptyPacket)
            {
                //If this is a decoded packet, just return the original packet buffer.
                return this._packet;
            }

            //Calculate the total packet length.. it is basically the device type section, each individual event's 
            //event handle, page code, bundle id, mutemode, timestamp, zone list, and page owner.
            EndMarkSection endMark = new EndMarkSection();
            // The header is 18 bytes, and each SectionLength counts 2-byte units. For example, a
            // 3-unit source section and a 1-unit end mark give 18 + 2*(3+1) = 26 bytes before any
            // event.
            int packetLength = HEADER_LENGTH +
                        (2 * (this.sourceDeviceSection.SectionLength + endMark.SectionLength));

            // Each event adds its seven sections, all doubled from units to bytes.
            foreach (PageEventDetails i in pageEvents)
            {
                packetLength += 2 * i.EventHandleSection.SectionLength;
                packetLength += 2 * i.PageCodeSection.SectionLength;
                packetLength += 2 * i.BundleIdSection.SectionLength;
                packetLength += 2 * i.MutemodeSection.SectionLength;
                packetLength += 2 * i.TimeStampSection.SectionLength;
                packetLength += 2 * i.ZoneListSection.SectionLength;
                packetLength += 2 * i.PageOwnerSection.SectionLength;
            }

            // The size must match the sum above, or the section writes below run past the buffer
            // or leave a gap.
            byte[] packet = AllocateByteArrayForPacket(packetLength);

            //Empty packets don't have the proper header data, so calculate it.
            this.ConvertHeaderToBytes(packet);

            //Add all of the sections to the byte[].
            int currentOffset = HEADER_LENGTH;
            // Sections start right after the 18-byte header, and each one advances the offset by
            // its own byte length.
            this.sourceDeviceSection.ConvertSectionToBytes(packet, currentOffset);
            currentOffset += this.sourceDeviceSection.SectionLength * 2;

            // Within an event, sections are written as handle, code, bundle, mute mode, timestamp,
            // zones, owner; the decoder pairs sections by list position, so every event must be
            // written whole.
            foreach (PageEventDetails i in this.PageEvents)
            {
                i.EventHandleSection.ConvertSectionToBytes(packet, currentOffset);
                currentOffset += i.EventHandleSection.SectionLength * 2;

                i.PageCodeSection.ConvertSectionToBytes(packet, currentOffset);
                currentOffset += i.PageCodeSection.SectionLength * 2;

                i.BundleIdSection.ConvertSectionToBytes(packet, currentOffset);
                currentOffset += i.BundleIdSection.SectionLength * 2;

                i.MutemodeSection.ConvertSectionToBytes(packet, currentOffset);
                currentOffset += i.MutemodeSection.SectionLength * 2;

                i.TimeStampSection.ConvertSectionToBytes(packet, currentOffset);
                currentOffset += i.TimeStampSection.SectionLength * 2;

                i.ZoneListSection.ConvertSectionToBytes(packet, currentOffset);
                currentOffset += i.ZoneListSection.SectionLength * 2;

                i.PageOwnerSection.ConvertSectionToBytes(packet, currentOffset);
                currentOffset += i.PageOwnerSection.SectionLength * 2;
            }

            return packet;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Paging Activity Packet: \r\n");
            // Throws if a decoded packet had no source device section.
            sb.Append(this.sourceDeviceSection.ToString());

            foreach (PageEventDetails i in this.PageEvents)
            {
                sb.Append(i.EventHandleSection.ToString());
                sb.Append(i.PageCodeSection.ToString());
                sb.Append(i.BundleIdSection.ToString());
                sb.Append(i.MutemodeSection.ToString());
                sb.Append(i.TimeStampSection.ToString());
                sb.Append(i.ZoneListSection.ToString());
                sb.Append(i.PageOwnerSection.ToString());
            }
            return sb.ToString();
        }
    }
}
