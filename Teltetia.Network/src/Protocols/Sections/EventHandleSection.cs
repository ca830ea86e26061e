/*
 * Carries a signed 16-bit event handle and a one-byte priority. The section is built from values
 * or decoded from a buffer. The handle sits big-endian after the two header bytes and the priority
 * follows it; ConvertSectionToBytes writes them at the same offsets.
 */
using System.Linq;
using System.Text;
using Teltetia.BinaryUtils;

using Teltetia.Network;

using Teltetia.Network.Alarms;


namespace Teltetia.Network.Protocols.Sections
{
    public class EventHandleSection : BaseSection
    {
        /// <summary>
        /// 2 header + 2 handle + 1 priority = 5 bytes, which fits in 6, giving 3.
        /// </summary>
        private const byte EVENT_HANDLE_SECTION_LENGTH = 3;

        private short eventHandle;
        private byte priority;

        public EventHandleSection(short eventHandle, byte priority)
            : base(5, EVENT_HANDLE_SECTION_LENGTH)
        {
            this.eventHandle = eventHandle;
            this.priority = priority;
        }

        public EventHandleSection(byte[] bytes, int offsetToSection)
            : base(bytes, offsetToSection)
        {
            // The handle is read as signed, so a wire value of 0xFFFF comes back as -1.
            eventHandle = BigEndian.ExtractInt16(bytes, offsetToSection + 2);
            priority = BigEndian.ExtractByte(bytes, offsetToSection + 4);
        }

        public short EventHandle { get { return eventHandle; } }
        public byte Priority { get { return priority; } }

        public override void ConvertSectionToBytes(byte[] bytes, int offsetToSection)
        {
            base.ConvertSectionToBytes(bytes, offsetToSection);

            BigEndian.InsertBytes(eventHandle, bytes, offsetToSection + 2);
            // The priority is written as a raw byte at +4, matching the decoder's ExtractByte
            // position.
            bytes[offsetToSection + 4] = priority;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("Event Handle Section: \r\n");
            sb.Append("\t Event Handle: " + EventHandle.ToString() + "\r\n");
            sb.Append("\t Priority: " + Priority.ToString() + "\r\n");
            return sb.ToString();
        }
    }
}
