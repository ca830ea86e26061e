/*
 * Checks a network address string and returns null when it is acceptable, or a formatted error
 * message naming the field. A leading digit sends the string down the IP address path, which
 * parses it and then applies ValidationToolIPAddressIsValid. Anything else must pass the host name
 * rules in IsValidHostName. A blank string is always an error.
 */
namespace Teltetia.Gui.Config
{
    using System;
    using System.Net;

    using Teltetia.Resource;

    public static class ValidationToolNetworkAddressStringIsValid
    {
        #region Fields

        private const char DotCharacter = '.';
        private const char HyphenCharacter = '-';

        #endregion

        #region Methods

        public static string Validate(string networkAddress, string networkAddressName, out IPAddress networkIPAddress)
        {
            string resultMessage = null;
            // C# requires the out parameter to be set on every path. It stays IPAddress.Any on the
            // blank and host name paths, and TryParse sets it to null when parsing fails.
            networkIPAddress = System.Net.IPAddress.Any;

            if (!string.IsNullOrEmpty(networkAddress))
            {
                // Only the first character picks the path, so "1host.example" is parsed as an IP
                // address and fails.
                if (char.IsDigit(networkAddress[0]))
                {
                    // IP Address or space delimited string was used

                    if (!IPAddress.TryParse(networkAddress, out networkIPAddress))
                    {
                        return string.Format(Resources.IdNetworkAddressIsNotAValidIPAddress, networkAddressName, networkAddress);
                    }
                    resultMessage = ValidationToolIPAddressIsValid.Validate(networkIPAddress);
                    if (resultMessage != null)
                    {
                        return string.Format("{0} {1}", networkAddressName, resultMessage);
                    }
                }
                else
                {
                    // Hostname or FQDN was used

                    if (!IsValidHostName(networkAddress))
                    {
                        return string.Format(Resources.IdNetworkAddressIsNotValidHostName, networkAddressName, networkAddress);
                    }
                }
            }
            else
            {
                return string.Format(Resources.IdNetworkAddressMustNotBeBlank, networkAddressName);
            }

            return resultMessage;
        }

        /// <summary>
        /// Accepts names shorter than 64 characters made of dot-separated labels. Each label must
        /// be non-empty, start with a letter, end with a letter or digit, and hold only letters,
        /// digits or hyphens between. "my-host.local" passes, while "a..b" and "host-" fail.
        /// </summary>
        private static bool IsValidHostName(string hostName)
        {
            // http://tools.ietf.org/html/rfc1035
            if (hostName == null || hostName.Length >= 64)
            {
                return false;
            }

            string[] hostPieces = hostName.Split(DotCharacter);

            // test first char of each piece
            // may not start with hypen
            foreach (string hostPiece in hostPieces)
            {
                // fail on empty piece
                if (string.IsNullOrEmpty(hostPiece) || !char.IsLetter(hostPiece[0]) || !char.IsLetterOrDigit(hostPiece[(hostPiece.Length - 1)]))
                {
                    return false;
                }

                // Only the inner characters are checked, since the first and last were checked
                // above; a one-character label skips the loop.
                for (int i = 1; i < (hostPiece.Length - 1); i++)
                {
                    if (!char.IsLetterOrDigit(hostPiece, i) && hostPiece[i] != DotCharacter && hostPiece[i] != HyphenCharacter)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        #endregion
    }
}
