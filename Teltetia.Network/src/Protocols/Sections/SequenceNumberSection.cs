/*
 * Stamps a packet with a whole-second time and a 16-bit index. The index is written at offset 2,
 * then the time as 32-bit time_t seconds at offset 4. The sequence number is the same time counted
 * in seconds since KermitTime.TheEpoch, and TimeWithMillisecondPrecision adds the index as
 * milliseconds.
 */
namespace Teltetia.Network.Protocols.Sections
{
    using System;
    using System.Text;
    using Teltetia.Network.Time;
    using Teltetia.BinaryUtils;

    // Required length of packet
    public class SequenceNumberSection : BaseSection
    {
        /// <summary>
        /// Four words: the header, the index, and two words of time.
        /// </summary>
        private const byte SEQUENCE_NUMBER_SECTION_LENGTH = 4;
        private DateTime _time;
        private ushort _index;

        /// <summary>
        /// The DateTime rebuilt below keeps only the year through the second, so its Kind is
        /// Unspecified whatever the input's Kind was.
        /// </summary>
        public SequenceNumberSection(DateTime time, ushort index)
            : base(Convert.ToByte(KermitSectionTags.SequenceNumberSection), SEQUENCE_NUMBER_SECTION_LENGTH)
        {
            // Lop off the milliseconds
            _time = new DateTime(time.Year, time.Month, time.Day, time.Hour, time.Minute, time.Second);
            _index = index;
        }


        /// <summary>
        /// Turns a count of seconds into a time after TheEpoch, with index 0. For example, 90 gives
        /// TheEpoch plus 90 seconds.
        /// </summary>
        public SequenceNumberSection(uint sequenceNumber)
            : this(KermitTime.TheEpoch.AddSeconds(sequenceNumber), 0)
        {
        }

        public SequenceNumberSection(byte[] bytes, int offsetToSection)
            : base(bytes, offsetToSection)
        {
            _index = BigEndian.ExtractUInt16(bytes, offsetToSection + 2);
            _time = KermitTime.ConvertToDateTimeFromTimeT(BigEndian.ExtractUInt32(bytes, offsetToSection + 4));
        }

        public uint SequenceNumber
        {
            get
            {
                // Convert.ToUInt32 rounds the double number of seconds. It throws
                // OverflowException for times before TheEpoch or past the uint range.
                return Convert.ToUInt32(this.Time.Subtract(KermitTime.TheEpoch).TotalSeconds);
            }
        }

        /// <summary>
        /// Time of the packet
        /// </summary>
        public DateTime Time
        {
            get { return _time; }
        }

        /// <summary>
        /// Packet index (used for millisecond precision
        /// </summary>
        public ushort Index
        {
            get { return _index; }
        }

        public DateTime TimeWithMillisecondPrecision
        {
            // Index is treated as milliseconds. An index of 250 adds 0.25 s, and values above 999
            // carry into the following seconds.
            get { return this.Time.AddMilliseconds(this.Index); }
        }

        public override void ConvertSectionToBytes(byte[] bytes, int offsetToSection)
        {
            base.ConvertSectionToBytes(bytes, offsetToSection);
            uint time = KermitTime.ConvertToTimeTFromDateTime(this.Time);
            // The index comes before the time in the bytes, which is the reverse of
            // TimeStampSection.
            BigEndian.InsertBytes(Index, bytes, offsetToSection + 2);
            BigEndian.InsertBytes(time, bytes, offsetToSection + 4);
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder("Sequence Section: \r\n");
            builder.Append("\t Time: " + _time.ToShortTimeString() + "\r\n");
            builder.Append("\t Index: " + _index.ToString());
            return builder.ToString();
        }

        public string ToDisplayString()
        {
            return "Time: " + _time.ToShortTimeString() + " Index: " + _index.ToString();
        }


    }

}
