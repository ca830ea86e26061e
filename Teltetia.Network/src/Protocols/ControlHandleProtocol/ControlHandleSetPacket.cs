/*
 * Builds, copies and parses the control handle set packet. It carries a source device, a sequence
 * number made of a time and an index, a control handle id with its state and sequence number, an
 * acknowledge flag and, for decoded packets, an optional device list. The value and copy
 * constructors address the packet to the control multicast MAC address, while the byte constructor
 * decodes the packet and sorts its sections into fields. GetBytes requires the four fixed
 * sections, counts the device list only when it is present, and writes the sections in a fixed
 * order.
 */
using System;
using System.Text;
using Teltetia.Network.Protocols.Sections;
using Teltetia.Devices;

namespace Teltetia.Network.Protocols.ControlHandleProtocol
{

    public class ControlHandleSetPacket : BaseKermitPacket, ISourceDeviceSection
    {

        SourceDeviceSection _deviceSection;
        SequenceNumberSection _sequenceSection;
        ControlHandleSection _controlHandleSection;
        AcknowledgeSection _acknowledgeSection;
        /// <summary>
        /// Only the byte constructor can set this field. The value and copy constructors leave it
        /// null, so packets they build carry no device list.
        /// </summary>
        DeviceListSection _deviceListSection;

        public ControlHandleSetPacket(DeviceTypeId sourceDevice, DateTime time, 
                                       ushort index, uint controlHandle, uint controlHandleState, uint sequenceNumber, bool invincible)
        {
            _deviceSection = new SourceDeviceSection(sourceDevice);
            _sequenceSection = new SequenceNumberSection(time, index);
            _controlHandleSection = new ControlHandleSection(controlHandle, controlHandleState, sequenceNumber);
            // The acknowledge flag is the inverse of invincible: invincible true stores false, and
            // invincible false stores true.
            _acknowledgeSection = new AcknowledgeSection(!invincible);

            Destination = KermitMACAddress.ControlMulticastMACAddress;
            KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.ControlHandleSet);
        }

        /// <summary>
        /// Copies section values into new section objects rather than sharing them with
        /// packetToCopy. The stored acknowledge flag is copied as it is, without being inverted
        /// again. The destination is reset to control multicast instead of being copied, and the
        /// device list is not copied. packetToCopy must have all four of its sections set, or a
        /// NullReferenceException follows.
        /// </summary>
        public ControlHandleSetPacket(ControlHandleSetPacket packetToCopy)
        {
            _deviceSection = new SourceDeviceSection(packetToCopy.DeviceSection.DeviceTypeId);
            _sequenceSection = new SequenceNumberSection(packetToCopy.SequenceNumberSection.Time, packetToCopy.SequenceNumberSection.Index);
            _controlHandleSection = new ControlHandleSection(packetToCopy.ControlHandleSection.ControlHandle, packetToCopy.ControlHandleSection.ControlHandleState, packetToCopy.ControlHandleSection.SequenceNumber);
            _acknowledgeSection = new AcknowledgeSection(packetToCopy.AcknowledgeSection.IsAck);
            Destination = KermitMACAddress.ControlMulticastMACAddress;
            KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.ControlHandleSet);
        }

        public ControlHandleSetPacket(byte[] packet): base(packet)
        {
            _packet = packet;
            DecodePacket();

            // Sections of other types are ignored, a repeated type replaces the earlier one, and
            // any section that is absent leaves its field null.
            foreach (BaseSection nextSection in _sections)
            {
                if (nextSection is SourceDeviceSection)
                {
                    _deviceSection = nextSection as SourceDeviceSection;
                }
                else if (nextSection is SequenceNumberSection)
                {
                    _sequenceSection = nextSection as SequenceNumberSection;
                }
                else if (nextSection is ControlHandleSection)
                {
                    _controlHandleSection = nextSection as ControlHandleSection;
                }
                else if (nextSection is AcknowledgeSection)
                {
                    _acknowledgeSection = nextSection as AcknowledgeSection;
                }
                else if (nextSection is DeviceListSection)
                {
                    _deviceListSection = nextSection as DeviceListSection;
                }
            }
        }

        public SourceDeviceSection DeviceSection
        {
            get { return _deviceSection; }
        }

        public SequenceNumberSection SequenceNumberSection
        {
            get { return _sequenceSection; }
        }

        public ControlHandleSection ControlHandleSection
        {
            get { return _controlHandleSection; }
        }

        public AcknowledgeSection AcknowledgeSection
        {
            get { return _acknowledgeSection; }
        }

        public static ControlHandleSetPacket GenerateTestPacket()
        {
            ControlHandleSetPacket testPacket = new ControlHandleSetPacket(                       
                                                new DeviceTypeId(DeviceType.DS4, 5), DateTime.Now, 23, 25, 27, 29, true);
            testPacket.GenerateTestMACHeader();
            return testPacket;
        }

        protected override byte[] GetBytes()
        {
            if (!_createdEmptyPacket)
            {
                return _packet;
            }

            // The four fixed sections must exist; the device list is optional.
            if (_deviceSection == null || _sequenceSection == null || _controlHandleSection == null || _acknowledgeSection == null)
            {
                throw new NullReferenceException("Badly constructed ControlHandleSetPacket packet. One of the sections is null..");
            }

            EndMarkSection endMarkSection = new EndMarkSection();
            int totalPacketLength = HEADER_LENGTH + (_deviceSection.SectionLength + _sequenceSection.SectionLength + _controlHandleSection.SectionLength + _acknowledgeSection.SectionLength + endMarkSection.SectionLength) * 2;
            // The optional section adds twice its SectionLength in bytes, and only when present,
            // matching the conditional write further down.
            if (_deviceListSection != null)
            {
                totalPacketLength += _deviceListSection.SectionLength * 2;
            }

            byte[] packetContents = AllocateByteArrayForPacket(totalPacketLength);
            ConvertHeaderToBytes(packetContents);

            // Sections are written in this order: source device, sequence number, control handle,
            // acknowledge, then the device list if there is one. Each step moves the index on by
            // twice the section's SectionLength.
            int currentPacketContentIndex = HEADER_LENGTH;
            _deviceSection.ConvertSectionToBytes(packetContents, currentPacketContentIndex);
            currentPacketContentIndex += _deviceSection.SectionLength * 2;
            _sequenceSection.ConvertSectionToBytes(packetContents, currentPacketContentIndex);
            currentPacketContentIndex += _sequenceSection.SectionLength * 2;

            _controlHandleSection.ConvertSectionToBytes(packetContents, currentPacketContentIndex);
            currentPacketContentIndex += _controlHandleSection.SectionLength * 2;
            _acknowledgeSection.ConvertSectionToBytes(packetContents, currentPacketContentIndex);
            currentPacketContentIndex += _acknowledgeSection.SectionLength * 2;

            // This test must match the one used for sizing, or the write would run past the buffer
            // or leave its space unused.
            if (_deviceListSection != null)
            {
                _deviceListSection.ConvertSectionToBytes(packetContents, currentPacketContentIndex);
                currentPacketContentIndex += _deviceListSection.SectionLength * 2;
            }

            return packetContents;
        }

        public override String ToString()
        {
            StringBuilder packetString = new StringBuilder();
            packetString.Append("Control Handle Set Packet: \r\n");
            // The four fixed sections are dereferenced without checks, so a decoded packet missing
            // any of them throws here.
            packetString.Append(_deviceSection.ToString() + "\r\n");
            packetString.Append(_sequenceSection.ToString() + "\r\n");
            packetString.Append(_controlHandleSection.ToString() + "\r\n");
            packetString.Append(_acknowledgeSection.ToString() + "\r\n");
            // The device list line is printed only when the section is present.
            if (_deviceListSection != null)
            {
                packetString.Append(_deviceListSection.ToString() + "\r\n");
            }
            return packetString.ToString();
        }

    }
}
