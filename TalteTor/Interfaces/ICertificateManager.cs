/*
 * Exposes a certificate and a validator whose signature matches .NET's
 * RemoteCertificateValidationCallback for checking server certificates.
 */
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace TalteTor.Interfaces
{
    public interface ICertificateManager
    {
        X509Certificate2 Certificate { get; }
        bool ServerCertificateValidator(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors);
    }
}
