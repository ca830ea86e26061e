/*
 * Accepts a remote server certificate only when the TLS handshake reported no SSL policy errors,
 * using the standard .NET certificate validation callback signature.
 */
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace Teltetia.Network.Security
{
    public static class CertificateValidation
    {
        public static bool OnServerCertificateValidationCallback(object sender, X509Certificate certificate,
                                               X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }
    }
}
