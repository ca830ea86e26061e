/*
 * Encodes one log event: a time_t timestamp, a time offset, a sequence number, a category, a
 * severity and an ASCII message prefixed by a one-byte length. The first constructor builds the
 * section for sending and fixes its length from the message. The byte constructor decodes a
 * received entry and trims one trailing zero byte from the message. ConvertSectionToBytes writes
 * at the same offsets the byte constructor reads, and ToString and ToSingleLineString format the
 * entry as text.
 */
namespace Teltetia.Network.Protocols.Sections
{
    using System;
    using System.Text;
    using BigEndian = Teltetia.BinaryUtils.BigEndian;
    using Teltetia.Network.Logging;
    using Teltetia.Network.Time;

    // Required length of packet
    public class LogEntrySection : BaseSection
    {
        public const uint LogTimeNeedsAdjusting = 0xFFFFFFFF;
        /// <summary>
        /// Fixed part in words: 2 header bytes plus 14 bytes of fields through the length byte make
        /// 16 bytes, which is 8 words.
        /// </summary>
        private const byte LOG_EVENT_SECTION_LENGTH = 8;

        private uint _timeOfEntry;
        private ushort _timeOffset;
        private uint _logSequenceNumber;
        private LogEventSeverity _severity;
        /// <summary>
        /// The length byte as sent. Both constructors set it from the message text, so after
        /// construction it equals Message.Length.
        /// </summary>
        private byte _messageLength;
        private ushort _category;
        private string _message;

        /// <summary>
        /// The length is 8 words plus the message rounded up to words. For example, an 11-character
        /// message gives 8 + 6 = 14 words, which is 28 bytes with one pad byte. Messages over 255
        /// characters throw OverflowException when the length byte is converted below.
        /// </summary>
        public LogEntrySection(DateTime timeOfEntry, ushort timeOffset, uint logSequenceNumber, LogEventSeverity severity, ushort category, string message)
            : base(Convert.ToByte(KermitSectionTags.LogEventSection), Convert.ToByte(LOG_EVENT_SECTION_LENGTH + (message.Length + 1) / 2))
        {
            // The DateTime is kept as 32-bit time_t seconds. TimeOfEntryAsDateTime converts it
            // back on each read.
            _timeOfEntry = KermitTime.ConvertToTimeTFromDateTime(timeOfEntry);
            _timeOffset = timeOffset;
            _logSequenceNumber = logSequenceNumber;

            _message = message;
            _severity = severity;
            _category = category;

            _messageLength = Convert.ToByte(message.Length);
        }

        public LogEntrySection(byte[] bytes, int offsetToSection)
            : base(bytes, offsetToSection)
        {
            // Layout after the 2-byte header: time at 2, offset at 6, sequence at 8, category at
            // 12, severity at 14, message length at 15 and message text from 16.
            this.TimeOfEntry = BigEndian.ExtractUInt32(bytes, offsetToSection + 2);
            this.TimeOffset = BigEndian.ExtractUInt16(bytes, offsetToSection + 6);
            this.SequenceNumber = BigEndian.ExtractUInt32(bytes, offsetToSection + 8);
            this.Category = BigEndian.ExtractUInt16(bytes, offsetToSection + 12);
            this.Severity = (LogEventSeverity)bytes[offsetToSection + 14];
            int msgLength = (int)bytes[offsetToSection + 15];

            // The text starts at offset 16, so the byte at offset + 15 + msgLength is the last
            // counted message byte. If that byte is zero, the length drops by one. For example, a
            // length of 6 over the bytes of "hello" plus a zero yields "hello" with 5 characters.
            if (msgLength > 0)
            {
                //Hack to remove trailing \0 and adjust the message length correctly
                if (((offsetToSection + 15 + msgLength) < bytes.Length) && (bytes[offsetToSection + 15 + msgLength] == 0))
                {
                    msgLength--;
                }

                // The count is clamped to the bytes left in the buffer. A length that runs past
                // the end therefore yields a shorter message instead of an exception.
                this.Message = System.Text.Encoding.ASCII.GetString(bytes, offsetToSection + 16, Math.Min(msgLength, bytes.Length - (offsetToSection + 16)));
            }
            else
            {
                this.Message = String.Empty;
            }

            // Recomputed from the decoded text, so a trimmed zero or a clamped message is written
            // back later with its actual length.
            _messageLength = (byte)this.Message.Length;
        }

        /// <summary>
        /// Severity of the log event
        /// </summary>
        public LogEventSeverity Severity
        {
            get { return _severity; }
            private set { _severity = value; }
        }

        /// <summary>
        /// Category of the log event
        /// </summary>
        public ushort Category
        {
            get { return _category; }
            private set { _category = value; }
        }

        /// <summary>
        /// Length of the message string
        /// </summary>
        public int MessageLength
        {
            // Reads the string's length, not the stored length byte.
            get
            {
                return _message.Length;
            }
        }

        /// <summary>
        /// Message of the log event
        /// </summary>
        public string Message
        {
            get { return _message; }
            private set { _message = value; }
        }

        /// <summary>
        /// Sequence number of the log event
        /// </summary>
        public uint SequenceNumber
        {
            get { return _logSequenceNumber; }
            private set { _logSequenceNumber = value; }
        }

        /// <summary>
        /// Timestamp offset for first entry sent in a log packet
        /// </summary>
        public ushort TimeOffset
        {
            get { return _timeOffset; }
            // TimeOffset and TimeOfEntry can be set after construction, and ConvertSectionToBytes
            // writes whatever they hold at that moment.
            set { _timeOffset = value; }
        }

        /// <summary>
        /// Epoch time of the log event
        /// </summary>
        public uint TimeOfEntry
        {
            get { return _timeOfEntry; }
            set { _timeOfEntry = value; }
        }

        /// <summary>
        /// Time of the log event as a DateTime
        /// </summary>
        public DateTime TimeOfEntryAsDateTime
        {
            get { return KermitTime.ConvertToDateTimeFromTimeT(TimeOfEntry); }
        }

        public override void ConvertSectionToBytes(byte[] bytes, int offsetToSection)
        {
            base.ConvertSectionToBytes(bytes, offsetToSection);

            BigEndian.InsertBytes(TimeOfEntry, bytes, offsetToSection + 2);
            BigEndian.InsertBytes(TimeOffset, bytes, offsetToSection + 6);
            BigEndian.InsertBytes(SequenceNumber, bytes, offsetToSection + 8);
            BigEndian.InsertBytes(Category, bytes, offsetToSection + 12);
            bytes[offsetToSection + 14] = (byte)Severity;
            bytes[offsetToSection + 15] = _messageLength;
            // ASCII encoding writes one byte per character and replaces any character outside
            // ASCII with '?'.
            Encoding.ASCII.GetBytes(_message, 0, (int)_messageLength, bytes, offsetToSection + 16);
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder("LogEvent Section: \r\n");
            builder.Append("\t Severity: " + _severity.ToString() + "\r\n");
            builder.Append("\t Msg: " + _message.ToString() + "\r\n");
            builder.Append("\t Seq No: " + _logSequenceNumber.ToString());
            return builder.ToString();
        }

        public string ToSingleLineString()
        {
            // TimeOfEntry is printed twice: first as raw seconds, then as a long date and time
            // converted through KermitTime.
            DateTime localTime = KermitTime.ConvertToDateTimeFromTimeT(this.TimeOfEntry);
            StringBuilder builder = new StringBuilder(this.TimeOfEntry.ToString() + " " + localTime.ToLongDateString() + " " + localTime.ToLongTimeString());

            // The "x" format prints the severity enum's numeric value in hexadecimal instead of
            // its name.
            builder.Append(" Severity: " + _severity.ToString("x"));

            builder.Append(" Seq No: " + _logSequenceNumber.ToString());
            builder.Append(" Msg: " + _message.ToString());

            return builder.ToString();
        }


    }



}
