using System.Text;
using System;
using Teltetia.Devices;
using Teltetia.Network.Protocols.Sections;

namespace Teltetia.Network.Protocols.LoggingProtocol
{
    /// <summary>
    /// Log retrieve request sent to one device. It carries a source device section and a log entry
    /// section, and is parsed back from raw bytes when received.
    /// </summary>
    public class LogRetrievePacket : BaseKermitPacket, ISourceDeviceSection
    {
        SourceDeviceSection _deviceSection;
        LogEntrySection _logEntrySection;

        /// <summary>
        /// Constructor for a new log retrieve packet.
        /// </summary>
        public LogRetrievePacket(DeviceTypeId device, DateTime time, uint sequenceNo)
        {
            // The given device is used both as the source section and as the destination.
            _deviceSection = new SourceDeviceSection(device);
            // Only the time and sequence number matter in a retrieve. Offset and category are 0,
            // severity is Info and the message is empty.
            _logEntrySection = new LogEntrySection(time, 0, sequenceNo, Network.Logging.LogEventSeverity.Normal, 0, "");

            DestinationDevice = device;
            KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.LogRetrieve);
        }

        /// <summary>
        /// Constructor for a log retrieve packet, decoding from a raw UDP network Log Retrieve packet. 
        /// This is for newly received packets.
        /// </summary>
        /// <param name="packet"></param>
        public LogRetrievePacket(byte[] packet) : base(packet)
        {
            // Kept so that GetBytes returns the received bytes unchanged instead of rebuilding
            // them.
            _packet = packet;
            DecodePacket();

            // Locate all useful inforation sections and set references where possible.
            foreach (BaseSection section in _sections)
            {
                // If a section type appears more than once, the last one wins. A missing section
                // leaves its field null.
                if (section is SourceDeviceSection)
                {
                    _deviceSection = section as SourceDeviceSection;                    
                }
                else if (section is LogEntrySection)
                {
                    _logEntrySection = section as LogEntrySection;
                }
            }

        }

        public SourceDeviceSection DeviceSection
        {
            get { return _deviceSection; }
        }

        public LogEntrySection LogEntrySection
        {
            get { return _logEntrySection; }
        }

        /// <summary>
        /// Builds a retrieve for device 18 of type DSPCommunications, for today at midnight,
        /// sequence 0, with a test MAC header.
        /// </summary>
        public static LogRetrievePacket GenerateTestPacket()
        {
            DeviceTypeId destinationDevice = new DeviceTypeId(DeviceType.VI6, 18);
            LogRetrievePacket packet = new LogRetrievePacket(destinationDevice, DateTime.Today, 0);
            packet.GenerateTestMACHeader();
            return packet;
        }

        /// <summary>
        /// New packets are laid out as: header, device section, log entry section, end mark.
        /// Section lengths count 16-bit words, so each is doubled to get bytes.
        /// </summary>
        protected override byte[] GetBytes()
        {
            // Do not re-translate packet if it's already been translated to bytes.
            if (_createdEmptyPacket == false)
                return _packet;

            // Both sections are needed before any length can be computed.
            if (_deviceSection == null || _logEntrySection == null) 
                throw new NullReferenceException("Badly constructed Alarm protocol packet. One of the sections is null..");

            EndMarkSection emsection = new EndMarkSection();

            // Numbers of fields * SizeOfEachField (Length + Data) + SizeOfStaticSize
            int frameLength = HEADER_LENGTH + 2 * (_deviceSection.SectionLength + _logEntrySection.SectionLength + 
                emsection.SectionLength);

            // The end mark's bytes are counted in frameLength but never written. They keep
            // whatever AllocateByteArrayForPacket left there.
            byte[] txbuffer = AllocateByteArrayForPacket(frameLength);

            // Convert and copy header to the beginning of the TX packet/buffer.
            ConvertHeaderToBytes(txbuffer);

            int currentArrayIndex = HEADER_LENGTH;

            // Copy device section to byte array
            _deviceSection.ConvertSectionToBytes(txbuffer, currentArrayIndex);
            // Moves the offset by the section's size in bytes (words * 2), so the next section
            // starts right after it.
            currentArrayIndex += _deviceSection.SectionLength * 2;

            // Copy log entry section to byte array
            _logEntrySection.ConvertSectionToBytes(txbuffer, currentArrayIndex);
            currentArrayIndex += _logEntrySection.SectionLength * 2;

            // EndMark section is all zeroes, no need to insert here it.
            return txbuffer;


        }

        /// <summary>
        /// Converts the packet to a string. At this time, includs all sections.
        /// </summary>
        /// <returns>String describing the packet.</returns>
        public override String ToString()
        {
            StringBuilder logString = new StringBuilder();

            logString.Append("Log Retrieve Packet: \r\n");
            // Throws if a received packet had no source device section.
            logString.Append(_deviceSection.ToString() + "\r\n");
            logString.Append(_logEntrySection.ToString() + "\r\n");
            return logString.ToString();
        }
    }
}
