/*
 * Builds and parses the control handle request packet, which carries a source device plus a
 * control handle id, state and sequence number. Two constructors build it from values, either as
 * separate numbers or from a ControlHandle object, and address it to the control multicast MAC
 * address. The third constructor decodes received bytes and picks out the two sections. GetBytes
 * writes the header, then the source device section, then the control handle section.
 */
using System;
using System.Text;
using Teltetia.Network.Protocols.Sections;
using Teltetia.Devices;

namespace Teltetia.Network.Protocols.ControlHandleProtocol
{

    public class ControlHandleRequestPacket : BaseKermitPacket
    {

        SourceDeviceSection _sourceDeviceSection;
        ControlHandleSection _controlHandleSection;

        /// <summary>
        /// The three numbers go into the control handle section in the order handle, state,
        /// sequence number.
        /// </summary>
        public ControlHandleRequestPacket(DeviceTypeId sourceDevice, uint controlHandle, uint controlHandleState, uint sequenceNumber)
        {
            _sourceDeviceSection = new SourceDeviceSection(sourceDevice);
            _controlHandleSection = new ControlHandleSection(controlHandle,controlHandleState, sequenceNumber);

            Destination = KermitMACAddress.ControlMulticastMACAddress;
            KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.ControlHandleRequest);
        }

        public ControlHandleRequestPacket(DeviceTypeId sourceDevice, Teltetia.Network.ControlHandles.ControlHandle controlHandle)
        {
            _sourceDeviceSection = new SourceDeviceSection(sourceDevice);
            // The id, state and sequence number are read once, when the packet is constructed, so
            // later changes to the ControlHandle object do not reach this packet.
            _controlHandleSection = new ControlHandleSection(controlHandle.ControlHandleId, controlHandle.ControlHandleState, controlHandle.SequenceNumber);

            Destination = KermitMACAddress.ControlMulticastMACAddress;
            KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.ControlHandleRequest);
        }

        public ControlHandleRequestPacket(byte[] packet): base(packet)
        {
            _packet = packet;
            DecodePacket();

            // Unrecognised sections are skipped, and a repeated section type replaces the earlier
            // one.
            foreach (BaseSection nextSection in _sections)
            {
                if (nextSection is ControlHandleSection)
                {
                    _controlHandleSection = nextSection as ControlHandleSection;
                }
                else if (nextSection is SourceDeviceSection)
                {
                    _sourceDeviceSection = nextSection as SourceDeviceSection;
                }
            }
        }


        public ControlHandleSection ControlHandleSection
        {
            get { return _controlHandleSection; }
        }

        public SourceDeviceSection SourceDeviceSection
        {
            get { return _sourceDeviceSection; }
        }

        public static ControlHandleRequestPacket GenerateTestPacket()
        {
            // The fixed values 25, 27 and 29 become the handle, the state and the sequence number.
            ControlHandleRequestPacket testPacket = new ControlHandleRequestPacket(                       
                                                new DeviceTypeId(DeviceType.VI6, 1), 25, 27, 29);
            testPacket.GenerateTestMACHeader();
            return testPacket;
        }

        protected override byte[] GetBytes()
        {
            if (!_createdEmptyPacket)
            {
                // Returns the stored bytes as they are, without re-encoding any section.
                return _packet;
            }

            // Only the control handle section is checked before the buffer is sized.
            if (_controlHandleSection == null)
            {
                throw new NullReferenceException("Badly constructed ControlHandleRequestPacket packet. One of the sections is null..");
            }

            EndMarkSection endMarkSection = new EndMarkSection();
            // The byte count is the header plus twice each section's SectionLength, with room for
            // an end mark after the sections.
            int totalPacketLength = HEADER_LENGTH + (_sourceDeviceSection.SectionLength + _controlHandleSection.SectionLength + endMarkSection.SectionLength) * 2;
            byte[] packetContents = AllocateByteArrayForPacket(totalPacketLength);
            ConvertHeaderToBytes(packetContents);

            int currentPacketContentIndex = HEADER_LENGTH;
            _sourceDeviceSection.ConvertSectionToBytes(packetContents, currentPacketContentIndex);
            currentPacketContentIndex += _sourceDeviceSection.SectionLength * 2;

            // The control handle section follows the source device section directly, at the offset
            // reached after the device section's bytes.
            _controlHandleSection.ConvertSectionToBytes(packetContents, currentPacketContentIndex);
            currentPacketContentIndex += _controlHandleSection.SectionLength *2;

            return packetContents;

        }

        public override String ToString()
        {
            StringBuilder packetString = new StringBuilder();
            packetString.Append("Control Handle Request Packet: \r\n");
            // Both sections are dereferenced, so both must be present.
            packetString.Append(_sourceDeviceSection.ToString() + "\r\n");
            packetString.Append(_controlHandleSection.ToString() + "\r\n");
            return packetString.ToString();
        }
    }
}
