/*
 * Signs and verifies stream contents with RSA over SHA-1 hashes, using keys in the XML format of
 * RSACryptoServiceProvider. Signatures travel as Base64 strings: the signer hashes and signs the
 * stream in one call, while the verifier hashes the stream itself and checks that hash. Key pairs
 * are written to two files, read back as text with common file errors turned into null, and a
 * public key can be derived from a private key string. Each method creates and disposes its own
 * provider, so calls share no state.
 */
using System;
using System.IO;
using System.Security;
using System.Security.Cryptography;

namespace Teltetia.Cryptography
{
    public static class PublicPrivateKeyEncryption
    {
        //Reference: https://msdn.microsoft.com/en-us/library/hh138050(v=vs.110).aspx
        public static string GenerateSignatureUsingSHA1(Stream stream, string privateKey)
        {
            string result = null;
            using (var rsaProvider = new RSACryptoServiceProvider())
            {
                // Import your private key
                rsaProvider.FromXmlString(privateKey);
                // Generate signature
                SHA1 sha = SHA1.Create();
                // SignData reads the stream from its current position to the end, so the caller
                // must position it first, as with ComputeHash in the verifier.
                result = Convert.ToBase64String(rsaProvider.SignData(stream, sha));
            }
            return result;
        }

        public static bool VerifySignatureUsingSHA1(Stream stream, string publicKey, string signature)
        {
            using (var rsaProvider = new RSACryptoServiceProvider())
            {
                // Import your public key; a key that can't be read verifies nothing
                try
                {
                    rsaProvider.FromXmlString(publicKey);
                }
                catch (XmlSyntaxException)
                {
                    // Only malformed XML is mapped to false; other key problems still throw.
                    return false;
                }
                // Verify signature using SHA1
                SHA1 sha = SHA1.Create();
                // A signature that isn't valid Base64 throws FormatException instead of returning
                // false.
                var signedBytes = Convert.FromBase64String(signature);
                // Hashing here and verifying the hash must match SignData with SHA-1 in the
                // signer, or valid signatures would fail.
                var hashBytes = sha.ComputeHash(stream);
                // Passed as its OID: Mono takes only the OID here, .NET both.
                return rsaProvider.VerifyHash(hashBytes, CryptoConfig.MapNameToOID("SHA1"), signedBytes);
            }
        }
        //Reference: https://social.msdn.microsoft.com/Forums/vstudio/en-US/b976d469-979d-4953-8ecc-fd211510ebe3/in-net-framework-45-how-to-generate-public-private-key-pair-andor-convert-between-xml-key-open?forum=csharpgeneral
        public static void GenerateNewRSAPublicPrivateKeyPair(string privateKeyFilename, string publicKeyFilename)
        {
            // The fresh provider generates a new key pair, and both files are written from this
            // one instance so the public key matches the private key.
            using (RSACryptoServiceProvider key = new RSACryptoServiceProvider())
            {
                // FileMode.Create overwrites any existing file.
                using (TextWriter file = new StreamWriter(File.Open(privateKeyFilename, FileMode.Create)))
                {
                    key.ExportParameters(true);
                    // Passing true includes the private parameters in the XML.
                    file.Write(key.ToXmlString(true));
                    file.Close();
                }
                using (TextWriter file = new StreamWriter(File.Open(publicKeyFilename, FileMode.Create)))
                {
                    key.ExportParameters(false);
                    // Passing false writes only the public modulus and exponent.
                    file.Write(key.ToXmlString(false));
                    file.Close();
                }
            }
        }

        /// <summary>
        /// Returns the whole file text, or null for the listed failures; other I/O errors, such as
        /// a general IOException, still propagate.
        /// </summary>
        public static string ReadKeyFromXMLFile(string filename)
        {
            string keyString = null;
            try
            {
                using (TextReader file = new StreamReader(File.OpenRead(filename)))
                {
                    keyString = file.ReadToEnd();

                    file.Close();
                }
            }
            catch (ArgumentNullException)
            {
                keyString = null;
            }
            catch (ArgumentException)
            {
                keyString = null;
            }
            catch (PathTooLongException)
            {
                keyString = null;
            }
            catch (DirectoryNotFoundException)
            {
                keyString = null;
            }
            catch (UnauthorizedAccessException)
            {
                keyString = null;
            }
            catch (FileNotFoundException)
            {
                keyString = null;
            }
            catch (NotSupportedException)
            {
                keyString = null;
            }
            catch (ObjectDisposedException)
            {
                keyString = null;
            }
            catch (OutOfMemoryException)
            {
                keyString = null;
            }
            return keyString;
        }

        //Reference: https://msdn.microsoft.com/en-us/library/system.security.cryptography.rsacryptoserviceprovider.toxmlstring(v=vs.110).aspx
        public static string ExtractPublicKey(string privateKey)
        {
            // A public-only key string also works here, since ToXmlString(false) needs only the
            // public parts.
            using (var rsaProvider = new RSACryptoServiceProvider())
            {
                // Import your private key
                rsaProvider.FromXmlString(privateKey);
                
                // Only false should be used in XmlStr
                return rsaProvider.ToXmlString(false);
            }
        }
    }
}
