/*
 * Represents an ANC level-set message, which is either built from a source device, one zone and a
 * level, or decoded from received bytes. When decoding, the base class splits the bytes into
 * sections, and this class then picks out each known section by its type. GetBytes returns the
 * stored bytes when _createdEmptyPacket is false. Otherwise it encodes the header followed by the
 * device, zone list and level sections in that order. The properties and ToString read the same
 * section fields that both constructors fill.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Teltetia.Network.Protocols.Sections;
using Teltetia.Devices;

namespace Teltetia.Network.Protocols.ANCProtocol
{
    public class ANCLevelSetPacket : BaseKermitPacket, ISourceDeviceSection
    {

        private SourceDeviceSection _deviceSection;
        private ZoneListSection _zoneListSection;
        private LevelSection _levelSection;
        /// <summary>
        /// Only the decoding constructor assigns this field; nothing here reads it or encodes it.
        /// </summary>
        private ArrayIndexSection _arrayIndexSection;

        /// <summary>
        /// Wraps the single zone in a one-element list, because ZoneListSection takes a list of
        /// zones.
        /// </summary>
        public ANCLevelSetPacket(DeviceTypeId sourceDevice, byte zone, ushort level)
            : base()
        {
            DeviceSection = new SourceDeviceSection(sourceDevice);
            List<byte> zones = new List<byte>();
            zones.Add(zone);
            ZoneListSection = new ZoneListSection(zones);
            LevelSection = new LevelSection(level);
        }

        /// <summary>
        /// DecodePacket must run before the loop, because it is what fills _sections from the
        /// stored bytes.
        /// </summary>
        public ANCLevelSetPacket(byte[] packet)
            : base(packet)
        {
            _packet = packet;
            DecodePacket();
            foreach (BaseSection section in _sections)
            {
                // If a section type appears more than once, the last one wins. Unmatched section
                // types are skipped, and any of the three main sections that is absent stays null,
                // which makes ToString throw.
                if (section is SourceDeviceSection)
                    _deviceSection = section as SourceDeviceSection; 
                else if (section is ZoneListSection)
                    _zoneListSection = section as ZoneListSection;
                else if (section is LevelSection)
                    _levelSection = section as LevelSection;
                else if (section is ArrayIndexSection)
                    _arrayIndexSection = section as ArrayIndexSection;
            }
        }

        public LevelSection LevelSection
        {
            get { return _levelSection; }
            private set { _levelSection = value; }
        }

        public ZoneListSection ZoneListSection
        {
            get { return _zoneListSection; }
            private set { _zoneListSection = value; }
        }

        public SourceDeviceSection DeviceSection
        {
            get { return _deviceSection; }
            private set { _deviceSection = value; }
        }

        #region BaseKermitPacket

        /// <summary>
        /// This method encodes the contents of the class into a byte array which is the exact
        /// representation of what is sent onto the network....
        /// </summary>
        protected override byte[] GetBytes()
        {
            //Check to see if there is already a packet to return...
            if (!_createdEmptyPacket)
                return _packet;
            //check the sections are all coded...

            if (_deviceSection == null || _zoneListSection == null || _levelSection == null)
                throw new NullReferenceException("Badly constructed ANC Level Set packet. One of the sections is null..");

            EndMarkSection endMarkSection = new EndMarkSection();
            
           

            // Section lengths are doubled to get bytes. For example, if the device, zone list,
            // level and end mark sections have lengths 3, 2, 2 and 1, the total is HEADER_LENGTH +
            // 16 bytes. The end mark's length is counted here even though its bytes are never
            // written.
            int packetSize = HEADER_LENGTH + 2 * (_deviceSection.SectionLength +  _zoneListSection.SectionLength + 
                _levelSection.SectionLength + endMarkSection.SectionLength);

            byte[] packet = AllocateByteArrayForPacket(packetSize);

            ConvertHeaderToBytes(packet);

            int pointer = HEADER_LENGTH;

            // After each section is written, the pointer advances by twice that section's length
            // so the next section starts directly after it; swapping these steps would change the
            // wire order.
            _deviceSection.ConvertSectionToBytes(packet, pointer);
            pointer += _deviceSection.SectionLength * 2;

            _zoneListSection.ConvertSectionToBytes(packet, pointer);
            pointer += _zoneListSection.SectionLength * 2;

            _levelSection.ConvertSectionToBytes(packet, pointer);
            pointer += _levelSection.SectionLength * 2;

            
            //end marksection is not copied over as we don't need it...

            return packet;
        }
        #endregion


        #region ToString
        /// <summary>
        /// This overridden method allow the ANC level set packet to be displayed on a textbox or 
        /// output stream (such as the console)....
        /// </summary>
        public override string ToString()
        {
            // Each section's text goes on its own CRLF-terminated line. All three sections must be
            // non-null.
            StringBuilder builder = new StringBuilder();

            builder.Append("ANC Level Set Packet: \r\n");

            builder.Append(_deviceSection.ToString() + "\r\n");
            builder.Append(_zoneListSection.ToString() + "\r\n");
            builder.Append(_levelSection.ToString() + "\r\n");

            return builder.ToString();
        }
        #endregion


        /// <summary>
        /// Builds a packet from an MS1 device with id 18, for zone 1 at level 20, then fills in a
        /// test MAC header.
        /// </summary>
        public static ANCLevelSetPacket GenerateTestPacket()
        {
            ANCLevelSetPacket p = new ANCLevelSetPacket(new DeviceTypeId(DeviceType.MS1, 18), 1, (ushort)20);
            p.GenerateTestMACHeader();
            return p;
        }

    }
}
