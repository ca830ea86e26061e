using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Teltetia.Devices;
using Teltetia.Network.Protocols.Sections;

namespace Teltetia.Network.Protocols.LiveControlProtocol
{
    /// <summary>
    /// Live Control Ack packet, used to respond to Live Control packets.
    /// </summary>
    public class LiveControlAckPacket : BaseKermitPacket, ISourceDeviceSection
    {
        /// <summary>
        /// Reply to live control packets. It holds a source device section, an optional acknowledge
        /// section, and any number of live control sections.
        /// </summary>
        private SourceDeviceSection _sourceDeviceSection;
        private AcknowledgeSection _ackSection;
        private List<LiveControlSection> _liveControlSections = new List<LiveControlSection>();

        /// <summary>
        /// Constructor for a new live control ack packet.
        /// </summary>
        public LiveControlAckPacket(DeviceTypeId device, Network.Config.ConfigBlockLiveControl liveControlBlock)
        {
            // The source is always the GUI device id. The device argument only sets the
            // destination.
            _sourceDeviceSection = new SourceDeviceSection(Services.NetworkService.GUIDeviceTypeId);
            _liveControlSections.Add(new LiveControlSection(liveControlBlock));
            DestinationDevice = device;
            KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.LiveControlAck);
        }

        /// <summary>
        /// Constructor for a new live control ack packet.
        /// </summary>
        public LiveControlAckPacket(DeviceTypeId device, List<Network.Config.ConfigBlockLiveControl> liveControlBlocks)
        {
            // Each block becomes one live control section, kept in list order. An empty list gives
            // a packet with no live control sections.
            _sourceDeviceSection = new SourceDeviceSection(Services.NetworkService.GUIDeviceTypeId);
            
            foreach (Network.Config.ConfigBlockLiveControl block in liveControlBlocks)
            {
                _liveControlSections.Add(new LiveControlSection(block));
            }

            DestinationDevice = device;
            KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.LiveControlAck);
        }

        /// <summary>
        /// Constructor for a live control ack packet, decoding from a raw UDP network Live Control packet. 
        /// This is for newly received packets.
        /// </summary>
        /// <param name="packet"></param>
        public LiveControlAckPacket(byte[] packet) : base(packet)
        {
            // Kept so that GetBytes returns the received bytes unchanged, including any
            // acknowledge section.
            _packet = packet;
            DecodePacket();

            // Loop through the packet sections, (usually there is just one section, but there may be more).
            foreach (BaseSection section in _sections)
            {
                // Single sections keep the last occurrence. Live control sections accumulate in
                // the order they were received.
                if (section is SourceDeviceSection)
                {
                    _sourceDeviceSection = section as SourceDeviceSection;
                }
                else if (section is AcknowledgeSection)
                {
                    // The acknowledge section is only ever filled by parsing. Built packets leave
                    // it null and do not serialize it.
                    _ackSection = section as AcknowledgeSection;
                }
                else // Refactored generically this way for easier updates in the future.
                    if (section is LiveControlSection)
                    {
                        _liveControlSections.Add(section as LiveControlSection);
                    }
            }
        }

        public List<LiveControlSection> LiveControlSections
        {
            get { return _liveControlSections; }
        }

        public SourceDeviceSection DeviceSection
        {
            get { return _sourceDeviceSection; }
        }

        public AcknowledgeSection AckSection
        {
            get { return _ackSection; }
        }

        /// <summary>
        /// Builds an ack for output-sensitivity Line on device 18 of type DSPCommunications,
        /// addressed to OutsideSpeakerAmplifier 1.
        /// </summary>
        public static LiveControlAckPacket GenerateTestPacket()
        {
            DeviceTypeId destinationDevice = new DeviceTypeId(DeviceType.VA4030, 1);
            LiveControlAckPacket packet = new LiveControlAckPacket(destinationDevice, 
                new Network.Config.ConfigBlockDSPOutputSensitivity(OutputSensitivityType.Unity, DeviceType.VI6, 18, 1, false));

            packet.GenerateTestMACHeader();
            return packet;
        }

        /// <summary>
        /// Layout for built packets: header, source device section, each live control section in
        /// list order, end mark.
        /// </summary>
        protected override byte[] GetBytes()
        {
            // Do not re-translate packet if it's already been translated to bytes.
            if (_createdEmptyPacket == false)
                return _packet;

            // Sections of parsed packet are empty.
            if (_liveControlSections.Count != 0 && _sourceDeviceSection == null) 
                throw new NullReferenceException("Badly constructed Live control ack packet. One of the sections is null..");

            // Numbers of fields * SizeOfEachField (Length + Data) + SizeOfStaticSize
            int sectionsLength = 0;
            // The live control sections are summed in words. The total is doubled together with
            // the other sections below.
            foreach (LiveControlSection section in LiveControlSections)
            {
                sectionsLength += section.SectionLength;
            }

            EndMarkSection emsection = new EndMarkSection();

            // Numbers of fields * SizeOfEachField (Length + Data) + SizeOfStaticSize
            int frameLength = HEADER_LENGTH + 2 * (sectionsLength + _sourceDeviceSection.SectionLength + emsection.SectionLength);

            // The end mark's bytes are counted but never written.
            byte[] txbuffer = AllocateByteArrayForPacket(frameLength);

            // Convert and copy header to the beginning of the TX packet/buffer.
            ConvertHeaderToBytes(txbuffer);

            int currentArrayIndex = HEADER_LENGTH;

            // Copy Source Device Section
            _sourceDeviceSection.ConvertSectionToBytes(txbuffer, currentArrayIndex);
            currentArrayIndex += _sourceDeviceSection.SectionLength * 2;

            // Copy Live Control Sections
            foreach (LiveControlSection section in LiveControlSections)
            {
                section.ConvertSectionToBytes(txbuffer, currentArrayIndex);
                // Each section starts directly after the previous one. Its byte size is
                // SectionLength * 2.
                currentArrayIndex += section.SectionLength * 2;
            }
            return txbuffer;
        }

        /// <summary>
        /// Converts the packet to a string. At this time, includs all sections.
        /// </summary>
        /// <returns>String describing the packet.</returns>
        public override String ToString()
        {
            StringBuilder liveControlAckString = new StringBuilder();
            liveControlAckString.Append("Live Control Ack Packet: \r\n");
            // Throws if a received ack had no source device section. The acknowledge section is
            // not included in this output.
            liveControlAckString.Append(_sourceDeviceSection.ToString() + "\r\n");
            foreach (LiveControlSection section in LiveControlSections)
            {
                liveControlAckString.Append(section.ToString() + "\r\n");
            }
            return liveControlAckString.ToString();
        }
    }
}
