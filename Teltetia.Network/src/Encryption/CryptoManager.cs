using System;
using System.Security.Cryptography;
using System.Text;

namespace Teltetia.Encryption
{
    /// <summary>
    /// Answers a device's nonce challenge on its TCP servers: the shared password keyed with the
    /// nonce GUID the device sent (HMAC-SHA256), as upper-case hex.
    /// </summary>
    public static class CryptoManager
    {
        public static string GetEncryptedPasswordString(string password, string nonceGuid)
        {
            using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(nonceGuid)))
            {
                byte[] hash = hmac.ComputeHash(Encoding.UTF8.GetBytes(password));
                return BitConverter.ToString(hash).Replace("-", string.Empty);
            }
        }

        /// <summary>
        /// The text form of a user's password seed (019 VTPUserListManager.GenerateSeed): the
        /// number in decimal, which GetEncryptedPasswordString then takes as its key.
        /// </summary>
        public static string GetSeedString(int seed)
        {
            return seed.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
