/*
 * Carries a time value as whole seconds plus a microsecond part. It is built from values or
 * decoded from a buffer. The seconds sit big-endian at +2 and the microseconds at +6.
 * ConvertSectionToBytes writes both at those offsets so a round trip returns the same pair.
 */
using System.Linq;
using System.Text;
using Teltetia.BinaryUtils;

using Teltetia.Network;

using Teltetia.Network.Alarms;

namespace Teltetia.Network.Protocols.Sections
{
    public class TimesyncSection : BaseSection
    {
        /// <summary>
        /// 2 header + 4 seconds + 4 microseconds = 10 bytes, halved gives 5.
        /// </summary>
        private const byte TIMESYNC_SECTION_LENGTH = 5;

        private uint _seconds;
        private int _microseconds;

        public TimesyncSection(uint seconds,int microseconds)
            : base(23, TIMESYNC_SECTION_LENGTH)
        {
            Seconds = seconds;
            Microseconds = microseconds;
        }

        public TimesyncSection(byte[] bytes, int offsetToSection)
            : base(bytes, offsetToSection)
        {
            Seconds = BigEndian.ExtractUInt32(bytes, offsetToSection + 2);
            // The microseconds are read as a signed 32-bit value, while the seconds are unsigned.
            Microseconds = BigEndian.ExtractInt32(bytes, offsetToSection + 2 + 4);
        }

        public int Microseconds
        {
            get { return _microseconds; }
            private set { _microseconds = value; }
        }

        public uint Seconds
        {
            get { return _seconds; }
            private set { _seconds = value; }
        }

        public override void ConvertSectionToBytes(byte[] bytes, int offsetToSection)
        {
            base.ConvertSectionToBytes(bytes, offsetToSection);
            
            BigEndian.InsertBytes(Seconds, bytes, offsetToSection + 2);
            // The microseconds follow the 4-byte seconds field, at +6.
            BigEndian.InsertBytes(Microseconds, bytes, offsetToSection + 2+ 4);
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("Timesync Section: \r\n");
            sb.Append("\t Seconds: " + Seconds.ToString() + "\r\n");
            sb.Append("\t Microseconds: " + Microseconds.ToString() + "\r\n");
            return sb.ToString();
        }
    }
}
