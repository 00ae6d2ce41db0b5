// Stand-in for the client certificate store of the radio management server's sign-in. The
// sign-in is not part of this build: asking for a certificate provider refuses.
using System;
using System.Security.Cryptography.X509Certificates;

namespace Pritatro.Security.SamlTokenComponent
{
    /// <summary>
    /// Thrown when a certificate provider holds no certificate to sign in with.
    /// </summary>
    public class NoCertificatesFoundException : Exception
    {
        public NoCertificatesFoundException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// A named certificate provider and the certificate it signs in with.
    /// </summary>
    public class CryptographyProvider
    {
        public X509Certificate2 SelectedCertificate { get; set; }
    }

    /// <summary>
    /// Gives the certificate providers of the sign-in. No sign-in here.
    /// </summary>
    public static class CryptographyFacade
    {
        public static CryptographyProvider GetProvider(string name)
        {
            throw new InvalidOperationException(SamlTokenHelper.NoServer);
        }
    }
}
