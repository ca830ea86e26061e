/*
 * Converts the VoIP-1 card's SIPS certificate settings to and from a fixed 128-byte big-endian
 * layout. Four file-name strings each take a fixed 31-byte field, and the certificate preference
 * is a UInt32 placed between the first and second strings. ConvertBlockToBytes and
 * LoadBytesToBlock walk the same field order and return the bytes consumed, and GetByteLength
 * reports that total in advance as StaticSize.
 */
using System;
using System.Linq;
using System.Text;

using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    /// <summary>
    /// Specialised VoIP-1 Card SIPS structure for session configuration data.
    /// </summary>
    public class ConfigStructureVoIP1CardSips : ConfigStructure
    {
        /// <summary>
        /// Field offsets: certificate file 0, preference 31, customised certificate 35, private key
        /// 66, root certificate 97, ending at 128.
        /// </summary>
        public const int StaticSize = 128;                                   //Size = 4*31 + 4 = 128

        #region Class Member Properties
        private string certificateFile;
        private VoIP1Certificate certificatePreference;
        private string customisedCertificateFile;
        private string privateKeyFile;
        private string rootCertificateFile;
        #endregion
        /// <summary>
        /// Constructor
        /// </summary>
        public ConfigStructureVoIP1CardSips()
        {
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public ConfigStructureVoIP1CardSips(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {
        }
        public string CertificateFile
        {
            get { return certificateFile; }
            set { certificateFile = value; }
        }
        public VoIP1Certificate CertificatePreference
        {
            get { return certificatePreference; }
            set { certificatePreference = value; }
        }
        public string CustomisedCertificateFile
        {
            get { return customisedCertificateFile; }
            set { customisedCertificateFile = value; }
        }
        public string PrivateKeyFile
        {
            get { return privateKeyFile; }
            set { privateKeyFile = value; }
        }
        public string RootCertificateFile
        {
            get { return rootCertificateFile; }
            set { rootCertificateFile = value; }
        }
        /// <summary>
        /// Takes this object to the target block
        /// </summary>
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int offset = 0;

            // The preference UInt32 starts at offset 31, not on a four-byte boundary, because the
            // fields are packed with no padding between them.
            offset += BigEndian.InsertBytes(certificateFile, bytes, (offsetToBlock + offset), 31);
            offset += BigEndian.InsertBytes((UInt32)certificatePreference, bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(customisedCertificateFile, bytes, (offsetToBlock + offset), 31);
            offset += BigEndian.InsertBytes(privateKeyFile, bytes, (offsetToBlock + offset), 31);
            offset += BigEndian.InsertBytes(rootCertificateFile, bytes, (offsetToBlock + offset), 31);

            return offset;
        }
        /// <summary>
        /// Converts a series of bytes to the configuration block.
        /// </summary>
        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int offset = 0;

            // Reads advance by fixed widths and do not use what the helper consumed, so these
            // widths must match the 31 and 4 used when writing, or every later field is read from
            // the wrong place.
            certificateFile = BigEndian.ExtractString(bytes, offsetToBlock + offset, 31, true); offset += 31;
            // The raw UInt32 is cast to VoIP1Certificate without a range check; a value with no
            // named member is kept and prints as its number.
            certificatePreference = (VoIP1Certificate)BigEndian.ExtractUInt32(bytes, offsetToBlock + offset); offset += 4;
            customisedCertificateFile = BigEndian.ExtractString(bytes, offsetToBlock + offset, 31, true); offset += 31;
            privateKeyFile = BigEndian.ExtractString(bytes, offsetToBlock + offset, 31, true); offset += 31;
            rootCertificateFile = BigEndian.ExtractString(bytes, offsetToBlock + offset, 31, true); offset += 31;

            return offset;
        }
        /// <summary>
        /// Returns the byte length of the block
        /// </summary>
        public override int GetByteLength()
        {
            // Constant because every field has a fixed width, so the length does not depend on the
            // string values.
            return StaticSize;
        }
        /// <summary>
        /// Override to string to give a more informative output
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("Config Structure VoIP-1 Card SIPS Info: " + Environment.NewLine);
            sb.Append(base.ToString() + Environment.NewLine);
            // File names are printed as stored, and a null field appears as an empty value.
            sb.Append("\t Certificate File: " + certificateFile + Environment.NewLine);
            sb.Append("\t Certificate Preference: " + certificatePreference.ToString() + Environment.NewLine);
            sb.Append("\t Customised Certificate File: " + customisedCertificateFile + Environment.NewLine);
            sb.Append("\t Private Key File: " + privateKeyFile + Environment.NewLine);
            sb.Append("\t Root Certificate File: " + rootCertificateFile + Environment.NewLine);
            return sb.ToString();
        }
    }
}
