/*
 * Carries two 32-bit big-endian values in a fixed five-word section: a remote ID at offset 2 and a
 * value at offset 6. The byte constructor and ConvertSectionToBytes use the same offsets, and
 * ToString prints both numbers.
 */
namespace Teltetia.Network.Protocols.Sections
{
    using System;
    using Teltetia.BinaryUtils;
    using System.Text;
    using Teltetia.Devices;

    // required length of packet
    public class RemoteSection : BaseSection
    {
        /// <summary>
        /// Five words: one header word and two words for each 32-bit field, so 2 + 4 + 4 = 10
        /// bytes.
        /// </summary>
        private const byte REMOTE_SECTION_LENGTH = 5;
        //Remote ID
        private uint _remoteId;
        private uint _value;


        /// <summary>
        /// Both values are stored as given. Each field spans the full uint range, so no value needs
        /// a range check.
        /// </summary>
        public RemoteSection(uint remoteId, uint value)
            : base(Convert.ToByte(KermitSectionTags.RemoteSection), REMOTE_SECTION_LENGTH)
        {
            _remoteId = remoteId;
            _value = value;
        }


        public RemoteSection(byte[] bytes, int offsetToSection) : base(bytes, offsetToSection)
        {
            _remoteId = BigEndian.ExtractUInt32(bytes, offsetToSection + 2);
            _value = BigEndian.ExtractUInt32(bytes, offsetToSection + 6);
        }

        /// <summary>
        /// Value of the zone key
        /// </summary>
        public uint Value
        {
            get { return _value; }
        }

        /// <summary>
        /// Remote Device ID
        /// </summary>
        public uint RemoteId
        {
            get { return _remoteId; }
        }

        public override void ConvertSectionToBytes(byte[] bytes, int offsetToSection)
        {
            base.ConvertSectionToBytes(bytes, offsetToSection);
            // The ID is written before the value, matching the order the byte constructor reads
            // them.
            BigEndian.InsertBytes(RemoteId, bytes, offsetToSection + 2);
            BigEndian.InsertBytes(Value, bytes, offsetToSection + 6);
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder("Remote Section: \r\n");
            builder.Append("\t Remote Id: " + _remoteId.ToString() + "\r\n");
            builder.Append("\t Value: " + _value.ToString());
            return builder.ToString();
        }
        
    }

}
