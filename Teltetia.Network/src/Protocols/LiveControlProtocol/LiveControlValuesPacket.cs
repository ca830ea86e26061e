using System;
using System.Collections.Generic;
using System.Text;
using Teltetia.Devices;
using Teltetia.Network.Protocols.Sections;

namespace Teltetia.Network.Protocols.LiveControlProtocol
{
    /// <summary>
    /// Defines and streams live update to a live control value feature.
    /// </summary>
    public class LiveControlValuesPacket : BaseKermitPacket, ISourceDeviceSection
    {
        /// <summary>
        /// Byte limit for live control section data in one values packet. It is not checked
        /// anywhere in this class.
        /// </summary>
        public const int MaximumLiveControlSectionLengthInBytes = 1490;

        /// <summary>
        /// Streams live control values. Here the live control sections come before the source
        /// device section on the wire.
        /// </summary>
        private SourceDeviceSection _sourceDeviceSection;
        private List<LiveControlSection> _liveControlValueSections = new List<LiveControlSection>();

        /// <summary>
        /// Constructor for a new live control values packet.
        /// </summary>
        public LiveControlValuesPacket(DeviceTypeId destinationDevice, Network.Config.ConfigBlockLiveControl liveControlBlock)
        {
            _liveControlValueSections.Add(new LiveControlSection(liveControlBlock));
            // The source is always the GUI device id.
            _sourceDeviceSection = new SourceDeviceSection(Services.NetworkService.GUIDeviceTypeId);
            DestinationDevice = destinationDevice;
            KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.LiveControlValues);
        }

        /// <summary>
        /// Constructor for a new live control values packet.
        /// </summary>
        public LiveControlValuesPacket(DeviceTypeId destinationDevice, List<Network.Config.ConfigBlockLiveControl> liveControlBlocks)
        {
            // Sections follow the order of the block list.
            foreach (Network.Config.ConfigBlockLiveControl block in liveControlBlocks)
            {
                _liveControlValueSections.Add(new LiveControlSection(block));
            }
            _sourceDeviceSection = new SourceDeviceSection(Services.NetworkService.GUIDeviceTypeId);
            DestinationDevice = destinationDevice;
            KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.LiveControlValues);
        }

        /// <summary>
        /// Constructor for a live control values packet, decoding from a raw UDP network Live Control packet. 
        /// This is for newly received packets.
        /// </summary>
        /// <param name="packet"></param>
        public LiveControlValuesPacket(byte[] packet) : base(packet)
        {
            // Kept so that GetBytes returns the received bytes unchanged.
            _packet = packet;
            DecodePacket();

            // Locate all useful inforation sections and set references where possible.
            foreach (BaseSection section in _sections)
            {
                // Live control sections accumulate in wire order. The source device keeps the last
                // occurrence.
                if (section is LiveControlSection)
                {
                    _liveControlValueSections.Add(section as LiveControlSection);
                }
                else if (section is SourceDeviceSection)
                {
                    _sourceDeviceSection = section as SourceDeviceSection;
                }
            }
        }

        public List<LiveControlSection> LiveControlSections
        {
            get 
            {
                return _liveControlValueSections; 
            }
        }

        public SourceDeviceSection DeviceSection
        {
            get { return _sourceDeviceSection; }
        }

        public static LiveControlValuesPacket GenerateTestPacket()
        {
            DeviceTypeId destinationDevice = new DeviceTypeId(DeviceType.VI6, 18);
            LiveControlValuesPacket packet = new LiveControlValuesPacket(destinationDevice, 
                new Network.Config.ConfigBlockDSPLevelTrim(0, DeviceType.VI6, 18, 1, false));
            packet.GenerateTestMACHeader();
            return packet;
        }

        /// <summary>
        /// Layout: header, live control sections, source device section, end mark. This order
        /// differs from the ack packet, which puts the source device first.
        /// </summary>
        protected override byte[] GetBytes()
        {
            // Do not re-translate packet if it's already been translated to bytes.
            if (_createdEmptyPacket == false)
                return _packet;
                        
            EndMarkSection emsection = new EndMarkSection();

            // Numbers of fields * SizeOfEachField (Length + Data) + SizeOfStaticSize
            int sectionsLength = 0;
            foreach (LiveControlSection section in _liveControlValueSections)
            {
                sectionsLength += section.SectionLength;
            }

            // Section lengths are in words, so the total is doubled to get bytes.
            int frameLength = HEADER_LENGTH + 2 * (sectionsLength + _sourceDeviceSection.SectionLength + emsection.SectionLength);

            byte[] txbuffer = AllocateByteArrayForPacket(frameLength);

            // Convert and copy header to the beginning of the TX packet/buffer.
            ConvertHeaderToBytes(txbuffer);

            int currentArrayIndex = HEADER_LENGTH;

            // Copy Live Control Sections
            foreach (LiveControlSection section in LiveControlSections)
            {
                section.ConvertSectionToBytes(txbuffer, currentArrayIndex);
                currentArrayIndex += section.SectionLength * 2;
            }

            // Copy source device section to byte array
            _sourceDeviceSection.ConvertSectionToBytes(txbuffer, currentArrayIndex);
            // The end mark bytes after this offset are counted in frameLength but never written.
            currentArrayIndex += _sourceDeviceSection.SectionLength * 2;
            
            // EndMark section is all zeroes, no need to insert here it.
            return txbuffer;


        }

        /// <summary>
        /// Converts the packet to a string. At this time, includs all sections.
        /// </summary>
        /// <returns>String describing the packet.</returns>
        public override String ToString()
        {
            // Only the live control sections are listed. The source device section is left out.
            StringBuilder liveControlValuesString = new StringBuilder();
            liveControlValuesString.Append("Live Control Values Packet: \r\n");
            foreach (LiveControlSection section in LiveControlSections)
            {
                liveControlValuesString.Append(section.ToString() + "\r\n");
            }
            return liveControlValuesString.ToString();
        }
    }
}
