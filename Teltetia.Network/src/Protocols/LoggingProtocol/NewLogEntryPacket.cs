using System.Text;
using System;
using Teltetia.Devices;
using Teltetia.Network.Logging;
using Teltetia.Network.Protocols.Sections;

namespace Teltetia.Network.Protocols.LoggingProtocol
{
    /// <summary>
    /// Log entry broadcast from a device. It is always sent to the logging-and-alarms multicast
    /// address, not to a single device.
    /// </summary>
    public class NewLogEntryPacket : BaseKermitPacket, ISourceDeviceSection
    {
        SourceDeviceSection _deviceSection;
        LogEntrySection _logEventSection;

        /// <summary>
        /// Constructor for a new log entry.
        /// </summary>
        /// <param name="timeOffset"></param>
        /// <param name="severity"></param>
        /// <param name="category"></param>
        /// <param name="message"></param>
        public NewLogEntryPacket(DeviceTypeId device, DateTime time, ushort timeOffset, uint logSequenceNumber, LogEventSeverity severity, ushort category, string message)
        {
            // The given device is named as the source. No destination device is set because the
            // packet is multicast.
            _deviceSection = new SourceDeviceSection(device);
            _logEventSection = new LogEntrySection(time, timeOffset, logSequenceNumber, severity, category, message);

            Destination = KermitMACAddress.LoggingAndAlarmsMulticastMACAddress;
            KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.LogNewEntry);
        }

        /// <summary>
        /// Constructor for a log event packet, decoding from a raw UDP network Log Event Packet. 
        /// This is for newly received packets.
        /// </summary>
        /// <param name="packet"></param>
        public NewLogEntryPacket(byte[] packet) : base(packet)
        {
            // Kept so that GetBytes returns the received bytes unchanged.
            _packet = packet;
            DecodePacket();

            // Locate all useful inforation sections and set references where possible.
            foreach (BaseSection section in _sections)
            {
                // If a section type appears more than once, the last one wins. A missing section
                // leaves its field null, and ToLogFileEntry handles that case.
                if (section is SourceDeviceSection)
                {
                    _deviceSection = section as SourceDeviceSection;
                }
                else if (section is LogEntrySection)
                {
                    _logEventSection = section as LogEntrySection;
                }

            }
        }

        public SourceDeviceSection DeviceSection
        {
            get { return _deviceSection; }
        }

        public LogEntrySection LogEventSection
        {
            get { return _logEventSection; }
        }

        /// <summary>
        /// Builds an Info entry, category 59, sequence 0, from device 18 of type BGMSlave,
        /// timestamped now.
        /// </summary>
        public static NewLogEntryPacket GenerateTestPacket()
        {
            DeviceTypeId deviceTypeId = new DeviceTypeId(DeviceType.VI8, 18);
            NewLogEntryPacket packet = new NewLogEntryPacket(deviceTypeId, DateTime.Now, 0, 0, LogEventSeverity.Normal, 59, 
                "Test log message..");
            packet.GenerateTestMACHeader();
            return packet;
        }

        /// <summary>
        /// Order on the wire: header, device section, log entry section, end mark. For example,
        /// sections of 3, 10 and 1 words give HEADER_LENGTH + 28 bytes.
        /// </summary>
        protected override byte[] GetBytes()
        {
            // Do not re-translate packet if it's already been translated to bytes.
            if (_createdEmptyPacket == false)
                return _packet;

            if (_deviceSection == null || _logEventSection == null)
                throw new NullReferenceException("Badly constructed Logging protocol packet. One of the sections is null..");

            // Only its length is used. Its bytes are counted in the frame but never written.
            EndMarkSection emsection = new EndMarkSection();

            // Numbers of fields * SizeOfEachField (Length + Data) + SizeOfStaticSize
            int frameLength = HEADER_LENGTH + 2 * (_deviceSection.SectionLength + _logEventSection.SectionLength +
                emsection.SectionLength);

            byte[] txbuffer = AllocateByteArrayForPacket(frameLength);

            // Convert and copy header to the beginning of the TX packet/buffer.
            ConvertHeaderToBytes(txbuffer);

            int currentArrayIndex = HEADER_LENGTH;

            // Copy device section to byte array
            _deviceSection.ConvertSectionToBytes(txbuffer, currentArrayIndex);
            currentArrayIndex += _deviceSection.SectionLength * 2;

            // Copy log entry section to byte array
            _logEventSection.ConvertSectionToBytes(txbuffer, currentArrayIndex);
            currentArrayIndex += _logEventSection.SectionLength * 2;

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
            
            logString.Append("New Log Entry Packet: \r\n");            
            // Throws if a received packet lacked either section.
            logString.Append(_deviceSection.ToString() + "\r\n");
            logString.Append(_logEventSection.ToString() + "\r\n");
            return logString.ToString();
        }

        /// <summary>
        /// Returns a new, network parsed, log file entry for this packet.
        /// </summary>
        /// <returns>Log File entry from packet for the log file.</returns>
        public LogFileEntry ToLogFileEntry()
        {
            // An incomplete packet still yields an entry. It is an Error placeholder at the
            // KermitTime epoch with an empty device id, so callers never receive null.
            if (LogEventSection == null || DeviceSection == null)
                return new LogFileEntry(Network.Time.KermitTime.TheEpoch, DateTime.Now, new DeviceTypeId(), LogEventSeverity.Fault, 0, 0,
                    "Error decoding log protocol packet");

            return new LogFileEntry(LogEventSection.TimeOfEntryAsDateTime, DateTime.Now, DeviceSection.DeviceTypeId,
                LogEventSection.Severity, LogEventSection.SequenceNumber, LogEventSection.Category, LogEventSection.Message);
        }
    }
}
