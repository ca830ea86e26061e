using System;
using System.Collections.Generic;
using System.Text;
using Teltetia.Devices;
using Teltetia.Network.Protocols.Sections;

namespace Teltetia.Network.Protocols.LiveControlProtocol
{
    /// <summary>
    /// Defines and directs replies for a live control request.
    /// </summary>
    public class LiveControlRequestPacket : BaseKermitPacket
    {
        /// <summary>
        /// Request for live control values. It has no source device section, only one or more live
        /// control sections.
        /// </summary>
        private List<LiveControlSection> _liveControlSections = new List<LiveControlSection>();

        /// <summary>
        /// Constructor for a new live control request packet.
        /// </summary>
        public LiveControlRequestPacket(DeviceTypeId destinationDevice, Network.Config.ConfigBlockLiveControl liveControlBlock)
        {
            // A request built from one block holds exactly one section.
            _liveControlSections.Add(new LiveControlSection(liveControlBlock));
            DestinationDevice = destinationDevice;
            KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.LiveControlRequest);
        }

        /// <summary>
        /// Constructor for a new live control request packet.
        /// </summary>
        public LiveControlRequestPacket(DeviceTypeId destinationDevice, List<Network.Config.ConfigBlockLiveControl> liveControlBlocks)
        {
            // Sections follow the order of the block list. An empty list produces a header
            // followed only by the end mark.
            foreach (Network.Config.ConfigBlockLiveControl block in liveControlBlocks)
            {
                _liveControlSections.Add(new LiveControlSection(block));
            }
            
            DestinationDevice = destinationDevice;
            KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.LiveControlRequest);
        }

        /// <summary>
        /// Constructor for a live control request packet, decoding from a raw UDP network Live Control packet. 
        /// This is for newly received packets.
        /// </summary>
        /// <param name="packet"></param>
        public LiveControlRequestPacket(byte[] packet) : base(packet)
        {
            // Kept so that GetBytes returns the received bytes unchanged.
            _packet = packet;
            DecodePacket();

            // Loop through the packet sections, (usually there is just one section, but there may be more).
            foreach (BaseSection section in _sections)
            {
                // Refactored generically this way for easier updates in the future.
                    if (section is LiveControlSection)
                    {
                        // Every live control section is collected in wire order. All other section
                        // types are ignored.
                        _liveControlSections.Add(section as LiveControlSection);
                    }
            }
        }        

        /// <summary>
        /// Could be multiple live control requests in a single packet.
        /// </summary>
        public List<LiveControlSection> LiveControlReqSection
        {
            get { return _liveControlSections; }
        }

        /// <summary>
        /// Builds a level-trim request with value 0 for device 18 of type DSPCommunications.
        /// </summary>
        public static LiveControlRequestPacket GenerateTestPacket()
        {
            DeviceTypeId destinationDevice = new DeviceTypeId(DeviceType.VI6, 18);
            LiveControlRequestPacket packet = new LiveControlRequestPacket(destinationDevice, 
                new Network.Config.ConfigBlockDSPLevelTrim(0, DeviceType.VI6, 18, 1, false));
            packet.GenerateTestMACHeader();
            return packet;
        }

        /// <summary>
        /// Layout: header, live control sections, end mark. For example, two 5-word sections give
        /// HEADER_LENGTH + 2 * (10 + end mark words) bytes.
        /// </summary>
        protected override byte[] GetBytes()
        {
            // Do not re-translate packet if it's already been translated to bytes.
            if (_createdEmptyPacket == false)
                return _packet;

            EndMarkSection emsection = new EndMarkSection();

            // Numbers of fields * SizeOfEachField (Length + Data) + SizeOfStaticSize
            int sectionsLength = 0;
            foreach (LiveControlSection section in _liveControlSections)
            {
                sectionsLength += section.SectionLength;
            }

            // This size must match the offsets used below, or writes overrun or leave gaps.
            int frameLength = HEADER_LENGTH + 2 * (sectionsLength + emsection.SectionLength);

            byte[] txbuffer = AllocateByteArrayForPacket(frameLength);

            // Convert and copy header to the beginning of the TX packet/buffer.
            ConvertHeaderToBytes(txbuffer);

            int currentArrayIndex = HEADER_LENGTH;

            // Copy Live Control Sections
            foreach (LiveControlSection section in _liveControlSections)
            {
                section.ConvertSectionToBytes(txbuffer, currentArrayIndex);
                currentArrayIndex += section.SectionLength * 2;
            }

            // EndMark section is all zeroes, no need to insert here it.
            return txbuffer;


        }

        /// <summary>
        /// Converts the packet to a string. At this time, includs all sections.
        /// </summary>
        /// <returns>String describing the packet.</returns>
        public override String ToString()
        {
            StringBuilder liveControlString = new StringBuilder();
            liveControlString.Append("Live Control Request Packet: \r\n");
            foreach (LiveControlSection section in _liveControlSections)
            {
                liveControlString.Append(section.ToString() + "\r\n");
            }
            return liveControlString.ToString();
        }
    }
}
