/*
 * Exercises the signing and packaging helpers end to end. Key pairs are written to XML files in
 * fresh temporary folders and read back as key strings. Those strings then sign and verify
 * streams, build and check a signed voice package, and gate firmware packages. Every test makes
 * its own folder through TestFiles, so no test sees another's files.
 */
using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using Teltetia.Compression;
using Teltetia.Cryptography;
using Teltetia.Firmware.Package;
using Teltetia.TTS.VoicePackage;
using Xunit;

namespace Teltetia.Parts.Tests
{
    public class PackageTests
    {
        /// <summary>
        /// Writes a new RSA key pair to private.xml and public.xml in the given folder and returns
        /// both keys as the strings read back from those files.
        /// </summary>
        private static void NewKeyPair(string dir, out string privateKey, out string publicKey)
        {
            string privateFile = Path.Combine(dir, "private.xml");
            string publicFile = Path.Combine(dir, "public.xml");
            PublicPrivateKeyEncryption.GenerateNewRSAPublicPrivateKeyPair(privateFile, publicFile);
            privateKey = PublicPrivateKeyEncryption.ReadKeyFromXMLFile(privateFile);
            publicKey = PublicPrivateKeyEncryption.ReadKeyFromXMLFile(publicFile);
        }

        [Fact]
        public void SignatureVerifiesOnlyTheSignedData()
        {
            string privateKey, publicKey;
            NewKeyPair(TestFiles.NewFolder(), out privateKey, out publicKey);
            // Deriving the public key from the private key must give exactly the text written to
            // the public key file.
            Assert.Equal(publicKey, PublicPrivateKeyEncryption.ExtractPublicKey(privateKey));
            // A key file that cannot be read gives null rather than an exception.
            Assert.Null(PublicPrivateKeyEncryption.ReadKeyFromXMLFile("/nonexistent/key.xml"));

            byte[] data = TestFiles.Bytes(300);
            string signature = PublicPrivateKeyEncryption.GenerateSignatureUsingSHA1(new MemoryStream(data), privateKey);
            Assert.True(PublicPrivateKeyEncryption.VerifySignatureUsingSHA1(new MemoryStream(data), publicKey, signature));
            // Flipping the lowest bit of one byte changes the data but not the signature, so
            // verification must now fail.
            data[7] ^= 1;
            Assert.False(PublicPrivateKeyEncryption.VerifySignatureUsingSHA1(new MemoryStream(data), publicKey, signature));
        }

        [Fact]
        public void VoicePackageIsCreatedVerifiedAndExtracted()
        {
            string dir = TestFiles.NewFolder();
            string privateKey, publicKey, otherPrivateKey, otherPublicKey;
            NewKeyPair(dir, out privateKey, out publicKey);
            NewKeyPair(TestFiles.NewFolder(), out otherPrivateKey, out otherPublicKey);

            // The voice data is itself a zip of the voice files.
            string voiceData = Path.Combine(dir, "voice.zip");
            byte[] voiceFile = TestFiles.Bytes(2000);
            using (var zipStream = new ZipOutputStream(File.Create(voiceData)))
            {
                // The package's data is this zip, holding one entry at en/voice.bin; the
                // extraction below is expected to recreate that path.
                Zip.AddToZip(zipStream, new MemoryStream(voiceFile), "en/voice.bin", null);
            }

            var info = new TTSVoicePackageInfo
            {
                Name = "Anna", Language = "en-GB", LanguageVersion = "1", VoiceVersion = "2",
                InstalledFiles = new List<string> { "en/voice.bin" }
            };
            string package = Path.Combine(dir, "anna" + TTSVoicePackage.VoicePackageExtension);
            Assert.True(TTSVoicePackage.CreateNewVoicePackage(package, voiceData, info, privateKey));

            Assert.True(TTSVoicePackage.VerifyTTSVoicePackage(package, publicKey));
            // A package signed with one private key must not verify against the public key of a
            // different pair.
            Assert.False(TTSVoicePackage.VerifyTTSVoicePackage(package, otherPublicKey));
            Assert.True(info.CompareTo(TTSVoicePackage.ExtractTTSVoicePackageInformation(package), true));

            string outDir = Path.Combine(dir, "out");
            Directory.CreateDirectory(outDir);
            Assert.True(TTSVoicePackage.ExtractTTSVoiceDataFromPackage(package, outDir));
            // Extraction unpacks the inner zip, so the file appears under outDir at its entry path
            // with the original bytes.
            Assert.Equal(voiceFile, File.ReadAllBytes(Path.Combine(outDir, "en", "voice.bin")));
        }

        [Fact]
        public void FirmwarePackageIsRefusedWhileThePublicKeyIsEmpty()
        {
            // The public key the program is built with is left empty, so no package verifies.
            var package = new FirmwarePackage { MajorVersion = 1, MinorVersion = 0, DeviceType = "MS1", Data = TestFiles.Bytes(100), DataSignature = "c2ln", PackageInfoSignature = "c2ln" };
            Assert.False(package.ValidatePackageAuthenticity());
        }

        [Fact]
        public void FirmwarePackageInfoCoversBothVersionNumbers()
        {
            var package = new FirmwarePackage { MajorVersion = 2, MinorVersion = 5, DeviceType = "VA", DataSignature = "sig" };
            // The expected string joins the fields in this order: major version "2", ".", minor
            // version "5", device type "VA", data signature "sig".
            Assert.Equal("2.5VAsig", package.GeneratePackageInfoString());
        }
    }
}
