/*
 * Carries a fixed 16-byte system password hash as a section. It is built from a hash or decoded
 * from a buffer. Decoding and ConvertSectionToBytes both move exactly 16 bytes right after the two
 * header bytes.
 */
using System;
using System.Text;
using Teltetia.BinaryUtils;

using Teltetia.Network;

using Teltetia.Network.Alarms;

namespace Teltetia.Network.Protocols.Sections
{
    public class SystemPasswordSection : BaseSection
    {
        /// <summary>
        /// 2 header bytes + 16 hash bytes = 18 bytes, halved gives 9.
        /// </summary>
        private const byte SYSTEM_PASSWORD_SECTION_LENGTH = 9;

        private byte[] _systemPasswordHash;

        public SystemPasswordSection(byte[] systemPasswordHash)
            : base(3, Convert.ToUInt16(SYSTEM_PASSWORD_SECTION_LENGTH))
        {
            SystemPasswordHash = systemPasswordHash;
        }

        public SystemPasswordSection(byte[] bytes, int offsetToSection)
            : base(bytes, offsetToSection)
        {            
            // A decoded hash is always a new 16-byte array, copied out of the packet buffer.
            SystemPasswordHash = new byte[16];
            Array.Copy(bytes, offsetToSection + 2, SystemPasswordHash, 0,16);
        }

        public byte[] SystemPasswordHash
        {
            get { return _systemPasswordHash; }
            private set { _systemPasswordHash = value; }
        }

        public override void ConvertSectionToBytes(byte[] bytes, int offsetToSection)
        {
            base.ConvertSectionToBytes(bytes, offsetToSection);
            
            // Writes 16 bytes of the hash, the same count the decoder copies out.
            BigEndian.InsertBytes(SystemPasswordHash, 16, bytes, offsetToSection + 2);
        }

        public override string ToString()
        {
            // Only the heading is printed; the hash bytes are not written into the string.
            StringBuilder sb = new StringBuilder("Systm Password Section: \r\n");
           
            return sb.ToString();
        }


    }
}
