using System;
using System.Text;
using Teltetia.Devices;
using Teltetia.Network.Protocols.Sections;

namespace Teltetia.Network.Protocols.LiveInterworldPaging
{
    /// <summary>
    /// This packet is sent from a station to all other stations to indicate what page code the station will use for its page paths.
    /// </summary>
    public class LiveInterworldPagingSetupStatusPacket : BaseKermitPacket, ISourceDeviceSection
    {
        #region Private Members

        /// <summary>
        /// Each section field stays null until the constructor fills it; GetBytes refuses to encode
        /// while any of them is null.
        /// </summary>
        private SourceDeviceSection deviceSection;
        private PageCodeSection pageCodeSection;
        private PageOwnerSection pageOwnerSection;
        private FlagSection flagSection;

        #endregion

        #region Constructors and Factories

        /// <summary>
        /// This packet is sent from a station to all other stations to indicate what page code the station will use for its page paths.
        /// </summary>
        /// <param name="device">The device sending this command</param>
        /// <param name="pageCode">The interworld page code</param>
        /// <param name="pageCodeOwnerWorld">The world number of the owner of the page code</param>
        /// <param name="pageCodeOwnerDevice">The device type of the owner of the page code</param>
        /// <param name="component">The component number of the owner of the page code used for controlling the page path</param>
        /// <param name="serial">The serial number of the owner of the page code</param>
        /// <param name="flags">The flags source device and owner device during the request.  This is used to determine what the behaviour to set the device.</param>
        public LiveInterworldPagingSetupStatusPacket(DeviceTypeId device, ushort pageCode, byte pageCodeOwnerWorld, DeviceTypeId pageCodeOwnerDevice, byte component, uint serial, UInt32 flags)
        {
            deviceSection = new SourceDeviceSection(device);
            pageCodeSection = new PageCodeSection(pageCode);
            pageOwnerSection = new PageOwnerSection(pageCodeOwnerWorld, pageCodeOwnerDevice, component, serial);
            flagSection = new FlagSection(flags);
            // Sent to the control multicast address so that every station receives this page code
            // announcement.
            Destination = KermitMACAddress.ControlMulticastMACAddress;
            KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.LiveInterworldPageStatus);
        }

        /// <summary>
        /// This packet is sent from a station to all other stations to indicate what page code the station will use for its page paths.
        /// </summary>
        /// <param name="packet">A packet byte array containing a pre-defined packet.</param>
        public LiveInterworldPagingSetupStatusPacket(byte[] packet)
            : base(packet)
        {
            // The received bytes are kept so that GetBytes can return them unchanged instead of
            // encoding the packet again.
            _packet = packet;
            DecodePacket();
            // Now map the sections of the packet
            foreach (BaseSection section in _sections)
            {
                // Map sections to the correct type

                // Device Tag
                if (section is SourceDeviceSection)
                {
                    deviceSection = section as SourceDeviceSection;
                }

                // Flag tag
                else if (section is FlagSection)
                {
                    flagSection = section as FlagSection;
                }

                // Page Code Tag
                else if (section is PageCodeSection)
                {
                    pageCodeSection = section as PageCodeSection;
                }

                // Page Code Owner Tag
                else if (section is PageOwnerSection)
                {
                    pageOwnerSection = section as PageOwnerSection;
                }
            }
        }
        #endregion


        #region Public Variables

        /// <summary>
        /// The device section
        /// </summary>
        public SourceDeviceSection DeviceSection
        {
            get { return deviceSection; }
        }

        /// <summary>
        /// the message flag section
        /// </summary>
        public FlagSection FlagSection
        {
            get { return flagSection; }
        }

        /// <summary>
        /// The page code section
        /// </summary>
        public PageCodeSection PageCodeSection
        {
            get { return pageCodeSection; }
        }

        /// <summary>
        /// The Page owner section
        /// </summary>
        public PageOwnerSection PageOwnerSection
        {
            get { return pageOwnerSection; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Use this for testing the conversion routines
        /// </summary>
        /// <returns></returns>
        public new static LiveInterworldPagingSetupStatusPacket GenerateTestPacket()
        {
            // Fixed arguments give a known packet for checking that encoding and decoding agree.
            var testPacket = new LiveInterworldPagingSetupStatusPacket(new DeviceTypeId(DeviceType.MS1, 18), 1, 2, new DeviceTypeId(DeviceType.MS1, 18), 3, 4, 5);
            testPacket.GenerateTestMACHeader();
            return testPacket;
        }

        #endregion


        #region Protected Methods

        /// <summary>
        /// Only a packet built with the first constructor is encoded here. A received packet
        /// returns its original bytes.
        /// </summary>
        protected override byte[] GetBytes()
        {
            // If the packet was received, then we don't have to re-create the bytes, just return what was received,
            if (!_createdEmptyPacket)
            {
                // The packet received and interpreted should be the same as the one created outside
                return _packet;
            }

            // Check for null links in the packet
            if (deviceSection == null || flagSection == null || pageOwnerSection == null || pageCodeSection == null)
            {
                throw new System.NullReferenceException("Badly constructed Live Interworld Page Setup Status packet. One of the sections is null..");
            }

            // Decode each section to create a packet

            var endMark = new EndMarkSection();
            // Section lengths count 16-bit words, so each one is doubled to get bytes. The 18
            // bytes are the header. For example, sections of 2, 3, 2, 2 and 1 words give 18 + 2 *
            // 10 = 38 bytes.
            int packetLength = HEADER_LENGTH + 2 * (deviceSection.SectionLength + flagSection.SectionLength + pageOwnerSection.SectionLength + pageCodeSection.SectionLength + endMark.SectionLength); // Total Length + Sectionss + Endmark
            var fullPacket = AllocateByteArrayForPacket(packetLength);

            ConvertHeaderToBytes(fullPacket);                   // Copy the required header into our packet array
            // Sections start right after the 18-byte header.
            int offset = HEADER_LENGTH;

            // The write order here is device, owner, page code, flag. Each offset moves on by
            // twice the length of the section just written.
            deviceSection.ConvertSectionToBytes(fullPacket, offset); // Copy the required section information into our packet array
            offset += deviceSection.SectionLength * 2;

            pageOwnerSection.ConvertSectionToBytes(fullPacket, offset);     // Copy the required section information into our packet array
            offset += pageOwnerSection.SectionLength * 2;

            pageCodeSection.ConvertSectionToBytes(fullPacket, offset);    // Copy the required section information into our packet array
            offset += pageCodeSection.SectionLength * 2;

            flagSection.ConvertSectionToBytes(fullPacket, offset);   // Copy the required section information into our packet array
            offset += flagSection.SectionLength * 2;

            return fullPacket;
        }

        #endregion

        #region Object methods
        /// <summary>
        /// Fails with a null reference if a received packet lacked any of the four sections.
        /// </summary>
        public override string ToString()
        {
            var retString = new StringBuilder();
            retString.Append("Live Interworld Paging Setup Status Packet: \r\n");
            retString.Append(deviceSection.ToString() + "\r\n");
            retString.Append(pageCodeSection.ToString() + "\r\n");
            retString.Append(pageOwnerSection.ToString() + "\r\n");
            retString.Append(flagSection.ToString() + "\r\n");
            return retString.ToString();
        }
        #endregion

    }
}
