/*
 * Supplies client signing credentials when the server requests a certificate. It matches the
 * server's supported signature algorithms against one configured signature code and signs with the
 * given certificate and key; Initialize must be called with the context first.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Tls;

namespace Pritatro.Common.Communication.TLS
{
    internal class TlsClientAuthentication : TlsAuthentication
    {
        private TlsContext _context;
        private readonly Certificate _certificate;
        private readonly AsymmetricKeyParameter _privateKey;
        private readonly byte _signatureAlgorithm;

        public TlsClientAuthentication(Certificate certificate, AsymmetricKeyParameter privateKey, byte signatureAlgorithm)
        {
            _certificate = certificate;
            _privateKey = privateKey;
            _signatureAlgorithm = signatureAlgorithm;
        }

        public void Initialize(TlsContext context)
        {
            _context = context;
        }

        public void NotifyServerCertificate(Certificate serverCertificate)
        {
        }

        public TlsCredentials GetClientCredentials(CertificateRequest certificateRequest)
        {
            // A request without a signature algorithm list cannot be matched, so the handshake
            // fails at once.
            if (certificateRequest.SupportedSignatureAlgorithms == null)
            {
                throw new TlsFatalAlert(AlertDescription.handshake_failure);
            }

            // The first match in the server's listed order wins; credentials are built lazily, so
            // only that one is created.
            var credential = GetCredentialsBySignatureAlgorithm(certificateRequest.SupportedSignatureAlgorithms).FirstOrDefault();

            if (credential == null)
            {
                throw new TlsFatalAlert(AlertDescription.handshake_failure);
            }

            return credential;
        }

        private IEnumerable<TlsCredentials> GetCredentialsBySignatureAlgorithm(IList supportedSignatureAlgorithms)
        {
            // Example: if the server lists two algorithms and only the second has signature code
            // _signatureAlgorithm, one credential is produced, carrying that algorithm's hash.
            return supportedSignatureAlgorithms
                .Cast<SignatureAndHashAlgorithm>()
                .Where(alg=>alg.Signature == _signatureAlgorithm)
                .Select(alg => new DefaultTlsSignerCredentials(_context, _certificate, _privateKey, alg));
        }
    }
}
