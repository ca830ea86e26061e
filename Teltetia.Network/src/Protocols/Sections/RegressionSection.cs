/*
 * Carries a 32-bit remote id and a variable-length byte blob. The section is built from values or
 * decoded from a buffer. After the two header bytes the layout is the remote id, a 16-bit blob
 * length, then the blob bytes from +8. The declared section length counts the blob padded to an
 * even size.
 */
using System;
using System.Linq;
using System.Text;
using Teltetia.BinaryUtils;

using Teltetia.Network;

using Teltetia.Network.Alarms;


namespace Teltetia.Network.Protocols.Sections
{
    public class RegressionSection : BaseSection
    {
        private const byte REGRESSION_SECTION_LENGTH = 4;

        private uint _remoteId;
        private byte[] _blob;

        public RegressionSection(uint remoteId, byte[] blob)
            : base(35, Convert.ToUInt16(REGRESSION_SECTION_LENGTH + ComputeBlobLength(blob) / 2))
        {
            RemoteId = remoteId;
            Blob = blob;
        }

        /// <summary>
        /// Rounds the blob size up to an even number so it halves exactly: 5 becomes 6, 4 stays 4.
        /// </summary>
        private static ushort ComputeBlobLength(byte[] blob)
        {
            ushort length = (ushort) blob.Length;

            if (length % 2 == 1)
                length++;

            return length;
        }

        public RegressionSection(byte[] bytes, int offsetToSection)
            : base(bytes, offsetToSection)
        {
            RemoteId = BigEndian.ExtractUInt32(bytes, offsetToSection + 2);
            // The stored length is the unpadded blob size, so the copy below takes exactly that
            // many bytes and leaves any pad byte behind.
            ushort blobLength = BigEndian.ExtractUInt16(bytes, offsetToSection + 2 + 4);

            Blob = new byte[blobLength];
            Array.Copy(bytes, offsetToSection + 8, Blob, 0, blobLength);
        }

        public uint RemoteId
        {
            get { return _remoteId; }
            private set { _remoteId = value; }
        }

        public byte[] Blob
        {
            get { return _blob; }
            private set { _blob = value; }
        }

        public override void ConvertSectionToBytes(byte[] bytes, int offsetToSection)
        {
            base.ConvertSectionToBytes(bytes, offsetToSection);

            BigEndian.InsertBytes(RemoteId, bytes, offsetToSection + 2);
            // Writes the real, unpadded blob length. Convert.ToUInt16 throws OverflowException for
            // a blob over 65535 bytes.
            BigEndian.InsertBytes(Convert.ToUInt16(Blob.Length), bytes, offsetToSection + 2 + 4);
            BigEndian.InsertBytes(Blob, bytes, offsetToSection + 2 + 6);
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("Regression Section: \r\n");
            sb.Append("\t RemoteId: " + RemoteId.ToString() + "\r\n");
            sb.Append("\t Blob: " + Blob.Length.ToString() + " bytes \r\n");
            return sb.ToString();
        }
    }
}
