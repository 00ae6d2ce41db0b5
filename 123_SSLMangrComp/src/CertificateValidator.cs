using Org.BouncyCastle.Ocsp;
using SSLManagerError;
using System;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace SSLMangrComp
{
    public static class CertificateValidator
    {
        /// <summary>
        /// This method is used to validate the certificate that the remote side has presented.
        /// </summary>
        public static bool ValidateRemoteCertificate(X509Certificate2 clientCertificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            // The validity dates are checked before any policy error and throw rather than return
            // false. The comparison uses today's local date at midnight, not the current time.
            if (DateTime.Today < clientCertificate.NotBefore)
            {
                throw new SSLManagerException(SSLManagerErrorCode.PN_NOT_YET_VALID_CERTIFICATE);
            }

            if (DateTime.Today > clientCertificate.NotAfter)
            {
                throw new SSLManagerException(SSLManagerErrorCode.PN_CERTIFICATE_EXPIRED);
            }
            // Only the first matching flag in this order decides the result, so a name mismatch
            // returns false even when the chain also has errors.
            if ((sslPolicyErrors & SslPolicyErrors.RemoteCertificateNotAvailable) != 0)
            {
                throw new SSLManagerException(SSLManagerErrorCode.PN_CERTIFICATE_NOT_AVAILABLE);
            }
            else if ((sslPolicyErrors & SslPolicyErrors.RemoteCertificateNameMismatch) != 0)
            {
                return false;
            }
            else if ((sslPolicyErrors & SslPolicyErrors.RemoteCertificateChainErrors) != 0)
            {
                return CheckCert(clientCertificate, chain);
            }
            return true;
        }

        /// <summary>
        /// Checks that the chain has no errors and the certificate is one of the elements of the chain
        /// </summary>
        /// <returns>true if the chain has no errors and the certificate is found in the chain</returns>
        static bool CheckCert(X509Certificate2 cert, X509Chain chain)
        {
            // A null certificate, a null chain or an empty chain gives false.
            if (cert != null && chain != null && chain.ChainElements.Count > 0)
            {
                foreach (X509ChainStatus status in chain.ChainStatus)
                {
                    if (status.Status != X509ChainStatusFlags.NoError)
                    {
                        return false;
                    }
                }
                X509ChainElementEnumerator t = chain.ChainElements.GetEnumerator();
                while (t.MoveNext())
                {
                    if (t.Current.Certificate.Equals(cert))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
