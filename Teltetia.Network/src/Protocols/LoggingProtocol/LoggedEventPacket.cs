/*
 * Represents a logging packet that carries one or more log entries together with a source device
 * section and a sequence section, sent to the logging and alarms multicast address. The building
 * constructor wraps a single entry. The byte-array constructor decodes a received packet and sorts
 * its sections into the device field, the entry list and the sequence field. GetBytes either
 * returns the received bytes or writes the header, the device section, the sequence section and
 * then every entry in list order. ToLogFileEntry turns one entry into a LogFileEntry stamped with
 * the local receive time.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.NetworkInformation;
using Teltetia.Network.Logging;
using Teltetia.Devices;
using Teltetia.Network.Protocols.Sections;

namespace Teltetia.Network.Protocols.LoggingProtocol
{
    public class LoggedEventPacket : BaseKermitPacket, ISourceDeviceSection
    {
        private SourceDeviceSection _deviceSection;
        private SequenceNumberSection _sequenceNumberSection;
        private List<LogEntrySection> _logEventSectionList;

        public LoggedEventPacket(DeviceTypeId device, DateTime time, ushort timeOffset, uint logSequenceNumber, LogEventSeverity severity, byte category, string message)
        {
            _deviceSection      = new SourceDeviceSection(device);
            // The same sequence number goes both into this section and into the entry built below.
            _sequenceNumberSection  = new SequenceNumberSection(logSequenceNumber);

            LogEntrySection logEntrySection = new LogEntrySection(time, timeOffset, logSequenceNumber, severity, category, message);
            _logEventSectionList = new List<LogEntrySection>();
            _logEventSectionList.Add(logEntrySection);

            Destination = KermitMACAddress.LoggingAndAlarmsMulticastMACAddress;

            // Set the protocol type.
            KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.LoggedEvent);
        }

        public LoggedEventPacket(byte[] packet)
            : base(packet)
        {
            _packet = packet;
            DecodePacket();

            // Each section lands in at most one place. Entries accumulate in arrival order, while
            // a repeated device or sequence section replaces the earlier one.
            foreach (BaseSection section in _sections)
            {
                if (section is SourceDeviceSection)
                {
                    _deviceSection = section as SourceDeviceSection;
                }
                else if( section is LogEntrySection )
                {
                    LogEntrySections.Add(section as LogEntrySection);
                }
                else if (section is SequenceNumberSection)
                {
                    _sequenceNumberSection = section as SequenceNumberSection;
                }
            }
        }

        public SourceDeviceSection DeviceSection
        {
            get { return _deviceSection; }
        }

        /// <summary>
        /// The list is created on first access, so it is never null and callers may add entries
        /// before serializing. GetBytes and ToString walk it in list order.
        /// </summary>
        public List<LogEntrySection> LogEntrySections
        {
            get 
            {
                if (_logEventSectionList == null)
                {
                    _logEventSectionList = new List<LogEntrySection>();
                }
                return _logEventSectionList; 
            }
        }
        public SequenceNumberSection SequenceNumberSection
        {
            get { return _sequenceNumberSection; }
        }

        /// <summary>
        /// This tests the log packet - The Category = keyboard lock-up..
        /// </summary>
        /// <returns></returns>
        public static LoggedEventPacket GenerateTestPacket()
        {
            LoggedEventPacket evPckt = new LoggedEventPacket(new DeviceTypeId(DeviceType.VI6, 18), DateTime.Now, 0, 0, LogEventSeverity.Normal, (byte)LogEventCategory.Control, "Test log message..");
            evPckt.GenerateTestMACHeader();
            return evPckt;
        }


        protected override byte[] GetBytes()
        {
            if (!_createdEmptyPacket)
            {
                return _packet;
            }

            // Device and sequence sections are required. An empty entry list is accepted and
            // produces a packet with no entries.
            if (_deviceSection == null || LogEntrySections == null || _sequenceNumberSection == null)
            {
                throw new NullReferenceException("Badly constructed LogMonitor protocol packet. One of the sections is null..");
            }

            EndMarkSection endSection = new EndMarkSection();
            // All lengths are doubled into bytes. For example, a device section of 3, a sequence
            // section of 4, two entries of 10 each and an end mark of 2 give HEADER_LENGTH + 58
            // bytes.
            int packetSize = HEADER_LENGTH + 2 * (_deviceSection.SectionLength + _sequenceNumberSection.SectionLength + GetLengthOfLogEntrySectionsInBytes() + endSection.SectionLength); // 18 is header length + 4 for the Kermit Protocol section.
            byte[] newPacket = AllocateByteArrayForPacket(packetSize);

            // Add header
            ConvertHeaderToBytes(newPacket);

            int index = HEADER_LENGTH; // header length..

            _deviceSection.ConvertSectionToBytes(newPacket, index);
            index += _deviceSection.SectionLength * 2;

            _sequenceNumberSection.ConvertSectionToBytes(newPacket, index);
            index += _sequenceNumberSection.SectionLength * 2;

            foreach (LogEntrySection section in LogEntrySections)
            {
                section.ConvertSectionToBytes(newPacket, index);
                index += section.SectionLength * 2;
            }
           
            return newPacket;
        }

        /// <summary>
        /// Sums the entries' SectionLength in the same units as SectionLength, and the caller
        /// doubles the result. The total is a ushort, so sums past 65535 wrap around.
        /// </summary>
        private ushort GetLengthOfLogEntrySectionsInBytes()
        {
            ushort totalLengthOfSections = 0;
            foreach (LogEntrySection section in LogEntrySections)
            {
                totalLengthOfSections += section.SectionLength;
            }
            return totalLengthOfSections;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("Logged Entry Packet: \r\n");

            // Throws when a decoded packet had no device section or no sequence section.
            sb.Append(_deviceSection.ToString() + "\r\n");

            sb.Append(_sequenceNumberSection.ToString() + "\r\n");

            foreach (LogEntrySection section in LogEntrySections)
            {
                sb.Append(section.ToString() + "\r\n");
            }

            return sb.ToString();
        }

        /// <summary>
        /// When the entry or the device section is missing, this returns a placeholder entry dated
        /// at KermitTime.TheEpoch with an error message instead of throwing. Otherwise it copies
        /// the entry's time, severity, sequence number, category and message plus the device id,
        /// with DateTime.Now as the second time value.
        /// </summary>
        public LogFileEntry ToLogFileEntry(LogEntrySection logEntrySection)
        {
            if (logEntrySection == null || DeviceSection == null)
            {
                return new LogFileEntry(Time.KermitTime.TheEpoch, DateTime.Now, default(DeviceTypeId), LogEventSeverity.Normal, 0, 0, "Error decoding log protocol packet");
            }
            return new LogFileEntry(logEntrySection.TimeOfEntryAsDateTime, DateTime.Now, DeviceSection.DeviceTypeId, logEntrySection.Severity, logEntrySection.SequenceNumber, logEntrySection.Category, logEntrySection.Message);
        
        }
    }
}
