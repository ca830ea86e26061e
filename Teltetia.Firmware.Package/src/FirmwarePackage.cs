/*
 * Holds a firmware image with its version, device and description metadata, and checks it against
 * a public key loaded from resources. ValidatePackageAuthenticity first verifies DataSignature
 * over the Data bytes. It then verifies PackageInfoSignature over the ASCII bytes of the string
 * built by GeneratePackageInfoString. That string contains DataSignature, so the second signature
 * also covers the first.
 */
using Teltetia.Cryptography;
using System;
using System.IO;
using System.Text;

namespace Teltetia.Firmware.Package
{
    [Serializable]
    public class FirmwarePackage
    {
        public const string FileExtension = ".pkg";
        private string commandLineArgs;
        private int majorVersion;
        private int minorVersion;
        private string deviceType;
        private string description;

        private string dataSignature;
        private string packageInfoSignature;

        /// <summary>
        /// Raw firmware bytes that DataSignature is checked against.
        /// </summary>
        private byte[] data;

        public string CommandLineArgs
        {
            get { return commandLineArgs; }
            set { commandLineArgs = value; }
        }

        public int MajorVersion
        {
            get { return majorVersion; }
            set { majorVersion = value; }
        }

        public int MinorVersion
        {
            get { return minorVersion; }
            set { minorVersion = value; }
        }

        public string DeviceType
        {
            get { return deviceType; }
            set { deviceType = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public string PackageInfoSignature
        {
            get { return packageInfoSignature; }
            set { packageInfoSignature = value; }
        }

        public string DataSignature
        {
            get { return dataSignature; }
            set { dataSignature = value; }
        }

        public byte[] Data
        {
            get { return data; }
            set { data = value; }
        }

        /// <summary>
        /// Returns true only when both signatures verify, and the info check runs only after the
        /// data check passes. Data must not be null, because the MemoryStream constructor throws on
        /// null.
        /// </summary>
        public bool ValidatePackageAuthenticity()
        {
            string publicKey = Properties.Resources.TeltetiaPackagePublicKey;

            using (MemoryStream dataStream = new MemoryStream(Data))
            {
                if (PublicPrivateKeyEncryption.VerifySignatureUsingSHA1(dataStream, publicKey, DataSignature))
                {
                    // ASCII encoding turns any non-ASCII character in DeviceType or Description
                    // into '?', so the signed string must have been encoded the same way.
                    using (MemoryStream packageInfoStringStream = new MemoryStream(Encoding.ASCII.GetBytes(GeneratePackageInfoString())))
                    {
                        if (PublicPrivateKeyEncryption.VerifySignatureUsingSHA1(packageInfoStringStream, publicKey, PackageInfoSignature))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Fields are joined with no separator except the dot, so version 2.10 for device "X1" with
        /// no description gives "2.10X1" followed by DataSignature. An empty or null Description or
        /// DataSignature adds nothing.
        /// </summary>
        public string GeneratePackageInfoString()
        {
            StringBuilder sb = new StringBuilder(MajorVersion.ToString());
            sb.Append(".");
            sb.Append(MinorVersion.ToString());
            sb.Append(DeviceType);

            if (!String.IsNullOrEmpty(Description))
            {
                sb.Append(Description);
            }

            if (!String.IsNullOrEmpty(DataSignature))
            {
                sb.Append(DataSignature);
            }
            
            return sb.ToString();
        }
    }
}
