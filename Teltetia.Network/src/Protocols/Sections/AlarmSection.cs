/*
 * Reads and writes a tagged section holding a 16-bit alarm count followed by that many alarm
 * records, all fields big-endian. The list constructor builds a section for sending and sizes it
 * from the list's count. The byte constructor decodes the records from a received buffer.
 * ConvertSectionToBytes writes the same layout the byte constructor reads, so the two must change
 * together, and ToString renders the records for logging.
 */
namespace Teltetia.Network.Protocols.Sections
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using Teltetia.Network.Alarms;
    using Teltetia.Network.Time;
    using Teltetia.Devices;
    using Teltetia.BinaryUtils;

    // required length of packet
    public class AlarmSection : BaseSection
    {
        /// <summary>
        /// Fixed part in 2-byte words: one word for the header and one for the alarm count. Section
        /// lengths in these classes are counted in words with the header included.
        /// </summary>
        private const byte ALARM_SECTION_LENGTH = 2;
        /// <summary>
        /// Taken from the list at construction or from the buffer. ConvertSectionToBytes writes
        /// this count, but the records it writes come from the list itself.
        /// </summary>
        private ushort _alarmCount;
        private List<AlarmRecord> _alarms;

        /// <summary>
        /// The length is the fixed 2 words plus, for each alarm, the record size in bytes rounded
        /// up to whole words. For example, 3 alarms with a 14-byte record size give 2 + 3 * 7 = 23
        /// words. Convert.ToUInt16 throws OverflowException if the total passes 65535.
        /// </summary>
        public AlarmSection(List<AlarmRecord> alarmList)
            : base(Convert.ToByte(KermitSectionTags.AlarmSection), Convert.ToUInt16(ALARM_SECTION_LENGTH + alarmList.Count * ((AlarmRecord.ALARM_RECORD_SIZE_IN_BYTES + 1) / 2)))
        {
            _alarmCount = (ushort)alarmList.Count;
            _alarms = alarmList;
        }

        public AlarmSection(byte[] bytes, int offsetToSection)
            : base(bytes, offsetToSection)
        {
            // The count sits right after the 2-byte header, and records follow back to back from
            // offset 4. The buffer must hold that many records or indexing throws.
            _alarmCount = BigEndian.ExtractUInt16(bytes, offsetToSection + 2);
            _alarms = new List<AlarmRecord>(_alarmCount);

            int offsetToAlarm = offsetToSection + 4;
            for (int i = 0; i < _alarmCount; i++)
            {
                // Each record read here spans 14 bytes: code (2), sub ID (1), state (1), time_t
                // seconds (4), then the bad, good and unknown transition counts (2 each).
                AlarmRecord alarm = new AlarmRecord();
                alarm.Code = BigEndian.ExtractUInt16(bytes, offsetToAlarm);
                offsetToAlarm += 2;
                alarm.SubID = bytes[offsetToAlarm++];
                // The state byte is cast without checking, so a value that is not defined in
                // AlarmStates is kept as its plain number.
                alarm.State = (AlarmStates)bytes[offsetToAlarm++];
                alarm.Time = KermitTime.ConvertToDateTimeFromTimeT(BigEndian.ExtractUInt32(bytes, offsetToAlarm));
                offsetToAlarm += 4;
                ushort bad = BigEndian.ExtractUInt16(bytes, offsetToAlarm);
                offsetToAlarm += 2;
                ushort good = BigEndian.ExtractUInt16(bytes, offsetToAlarm);
                offsetToAlarm += 2;
                ushort unknown = BigEndian.ExtractUInt16(bytes, offsetToAlarm);
                offsetToAlarm += 2;

                alarm.AlarmInventory = new AlarmInventory(bad, good, unknown);
                _alarms.Add(alarm);
            }


        }

        public List<AlarmRecord> AlarmList
        {
            get
            {
                return _alarms;
            }
        }

        public override void ConvertSectionToBytes(byte[] bytes, int offsetToSection)
        {
            base.ConvertSectionToBytes(bytes, offsetToSection);

            // Records go right after the count at offset 4, in the same field order the byte
            // constructor reads. The caller's buffer must have room for the whole section.
            BigEndian.InsertBytes(_alarmCount, bytes, offsetToSection + 2);
            int offsetToAlarm = offsetToSection + 4;

            foreach (AlarmRecord alarm in AlarmList)
            {
                uint time = KermitTime.ConvertToTimeTFromDateTime(alarm.Time);


                BigEndian.InsertBytes(alarm.Code, bytes, offsetToAlarm);
                offsetToAlarm += 2;
                bytes[offsetToAlarm++] = alarm.SubID;
                bytes[offsetToAlarm++] = Convert.ToByte(alarm.State);
                BigEndian.InsertBytes(time, bytes, offsetToAlarm);
                offsetToAlarm += 4;
                BigEndian.InsertBytes(alarm.AlarmInventory.BadTransitionCount, bytes, offsetToAlarm);
                offsetToAlarm += 2;
                BigEndian.InsertBytes(alarm.AlarmInventory.GoodTransitionCount, bytes, offsetToAlarm);
                offsetToAlarm += 2;
                BigEndian.InsertBytes(alarm.AlarmInventory.UnknownTransitionCount, bytes, offsetToAlarm);
                offsetToAlarm += 2;
            }
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder("Alarm Section: \r\n");
            // The Length line prints the alarm count, not the section length in words.
            builder.Append("\t Length: " + _alarmCount.ToString());
            foreach (AlarmRecord a in _alarms)
            {
                builder.Append("\t Time: " + a.Time.ToShortTimeString() + "\r\n");
                builder.Append("\t Code: " + a.Code.ToString());
                builder.Append("\t SUB ID: " + a.SubID.ToString() + "\r\n");
                builder.Append("\t State: " + a.State.ToString());
            }

            return builder.ToString();
        }


    }

}
