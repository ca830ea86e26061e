/*
 * Carries a time as 32-bit time_t seconds at offset 2 and a 16-bit beat count at offset 6. The
 * time is kept as a DateTime and is converted to time_t each time it is written or read through
 * TimeAsTimeT.
 */
namespace Teltetia.Network.Protocols.Sections
{
    using System;
    using System.Text;
    using Teltetia.Network.Time;
    using Teltetia.BinaryUtils;

    public class TimeStampSection : BaseSection
    {
        /// <summary>
        /// Four words: the header, two words of time and one word of beat count.
        /// </summary>
        private const byte TIME_STAMP_SECTION_LENGTH = 4;

        DateTime _time;
        ushort _beatCount;

        public TimeStampSection(DateTime time, ushort beatCount)
            : base(Convert.ToByte(KermitSectionTags.TimeStampSection), TIME_STAMP_SECTION_LENGTH)
        {
            // Unlike SequenceNumberSection, this constructor does not drop milliseconds before
            // storing the time.
            _time = time;
            _beatCount = beatCount;
        }


        public TimeStampSection(byte[] bytes, int offsetToSection)
            : base(bytes, offsetToSection)
        {
            _time = KermitTime.ConvertToDateTimeFromTimeT(BigEndian.ExtractUInt32(bytes, offsetToSection + 2));
            _beatCount = BigEndian.ExtractUInt16(bytes, offsetToSection + 6);
        }

        public DateTime Time
        {
            get { return _time; }
        }

        public ushort BeatCount
        {
            get { return _beatCount; }
        }

        public uint TimeAsTimeT
        {
            get
            {
                return KermitTime.ConvertToTimeTFromDateTime(_time);
            }
        }

        public override void ConvertSectionToBytes(byte[] bytes, int offsetToSection)
        {
            base.ConvertSectionToBytes(bytes, offsetToSection);
            // The time is written first and the beat count after it, the reverse of the field
            // order in SequenceNumberSection.
            BigEndian.InsertBytes(KermitTime.ConvertToTimeTFromDateTime(this.Time), bytes, offsetToSection + 2);
            BigEndian.InsertBytes(BeatCount, bytes, offsetToSection + 6);
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder("Timestamp Section: \r\n");
            builder.Append("\t Time: " + _time.ToShortTimeString() + "\r\n");
            builder.Append("\t Count: " + _beatCount.ToString() + "\r\n");
            return builder.ToString();
        }


    }

}
