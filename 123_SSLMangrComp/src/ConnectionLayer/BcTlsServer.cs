using System;
using System.Collections;
using Org.BouncyCastle.Asn1.Pkcs;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Crypto.Tls;
using Org.BouncyCastle.Utilities;

namespace SSLMangrComp.ConnectionLayer
{
    /// <summary>
    /// TLS Server
    /// </summary>
    sealed class BcTlsServer : DefaultTlsServer
    {
        
        /// <summary>
        /// Server Certificate
        /// </summary>
        private readonly Certificate _serverCertificate;

        /// <summary>
        /// Client ca cert
        /// </summary>
        private readonly Certificate _caCertificate;

        /// <summary>
        /// Server private key
        /// </summary>
        private readonly AsymmetricKeyParameter _serverKey;

        /// <summary>
        /// DH parameters
        /// </summary>
        private readonly DHParameters _dhParameters;


        /// <summary>
        /// Maximum protocol version
        /// </summary>
        protected override ProtocolVersion MaximumVersion => ProtocolVersion.TLSv12;


        /// <summary>
        /// Minimum protocol version
        /// </summary>
        protected override ProtocolVersion MinimumVersion => ProtocolVersion.TLSv10;

        /// <summary>
        /// creates new bc tls server
        /// </summary>
        /// <param name="serverCertificate">server cert</param><param name="caCertificate">ca cert</param><param name="serverKey">key</param><param name="dhParameters">dh params</param>
        public BcTlsServer(Certificate serverCertificate, Certificate caCertificate, AsymmetricKeyParameter serverKey,
            DHParameters dhParameters)
        {
            _serverCertificate = serverCertificate;
            _caCertificate = caCertificate;
            _serverKey = serverKey;
            _dhParameters = dhParameters;
        }

        /// <summary>
        /// returns source credentials
        /// </summary>
        /// <returns>rsa credentials</returns>
        protected override TlsSignerCredentials GetRsaSignerCredentials()
        {
            // TLS 1.2 lets the server state its signature and hash, so sha256 with RSA is fixed
            // here. TLS 1.0 and 1.1 have no such negotiation, so those versions use the
            // constructor without an algorithm.
            return TlsUtilities.IsTlsV12(mContext)
                ? new DefaultTlsSignerCredentials(
                    mContext,
                    _serverCertificate,
                    _serverKey,
                    new SignatureAndHashAlgorithm(HashAlgorithm.sha256, SignatureAlgorithm.rsa))
                : new DefaultTlsSignerCredentials(mContext, _serverCertificate, _serverKey);

        }

        /// <summary>
        /// returns encryption credetnials
        /// </summary>
        /// <returns>encryption credentials</returns>
        protected override TlsEncryptionCredentials GetRsaEncryptionCredentials()
        {
            return new DefaultTlsEncryptionCredentials(mContext, _serverCertificate, _serverKey);
        }

        /// <summary>
        /// creates certificate request
        /// </summary>
        /// <returns>certificate request</returns>
        public override CertificateRequest GetCertificateRequest()
        {
            // The byte values are TLS ClientCertificateType codes. The client may answer with an
            // RSA, DSS or ECDSA certificate.
            byte[] certificateTypes = new byte[] {
                1, // rsa_sign
                2, // dss_sign
                64, // ecdsa_sign
            };

            // This stays null below TLS 1.2, where the signature_algorithms list is not allowed in
            // a CertificateRequest.
            IList supportedSignatureAlgorithms = null;
            if (TlsUtilities.IsSignatureAlgorithmsExtensionAllowed(mServerVersion))
            {
                //get the default algorithms
                supportedSignatureAlgorithms = TlsUtilities.GetDefaultSupportedSignatureAlgorithms();
            }

            // Only the first certificate of the CA entry is named as an acceptable issuer, so
            // _caCertificate must hold at least one certificate.
            IList issuers = new ArrayList {_caCertificate.GetCertificateAt(0).Subject};

            return new CertificateRequest(certificateTypes, supportedSignatureAlgorithms, issuers);
        }

        /// <summary>
        /// notify server certificate
        /// </summary>
        /// <param name="clientCertificate">cert</param>
        public override void NotifyClientCertificate(Certificate clientCertificate)
        {
            // A missing or empty client certificate raises no_certificate, which TLSServerListener
            // reports as SERVER_ERROR_CERTIFICATE_UNSUPPORTED.
            if (null == clientCertificate || clientCertificate.IsEmpty)
                throw new TlsFatalAlert(AlertDescription.no_certificate);
            

            // Only the leaf certificate at index 0 is checked. Other certificates the client sends
            // are not examined.
            X509CertificateStructure clientCert = clientCertificate.GetCertificateAt(0);

            //check validity
            if(clientCert.StartDate.ToDateTime() > DateTime.Now)
                throw new TlsFatalAlert(AlertDescription.certificate_expired);

            // A not-yet-valid certificate also raises certificate_expired. The listener maps both
            // cases to IsNotMutuallyAuthenticated.
            if(clientCert.EndDate.ToDateTime() < DateTime.Now)
                throw new TlsFatalAlert((AlertDescription.certificate_expired));

            //check issuer
            if (!clientCertificate.GetCertificateList()[0].Issuer
                .Equivalent(_serverCertificate.GetCertificateList()[0].Issuer))
                throw new TlsFatalAlert(AlertDescription.bad_certificate);

            //check signature against the CA certificate
            if (!IsSignedByCa(clientCert))
                throw new TlsFatalAlert(AlertDescription.bad_certificate);
        }

        /// <summary>
        /// verifies that the certificate is signed by the CA certificate
        /// </summary>
        /// <param name="cert">cert</param>
        /// <returns>true if the signature matches the CA key</returns>
        private bool IsSignedByCa(X509CertificateStructure cert)
        {
            // Without a CA certificate the signature check fails, so every client is rejected with
            // bad_certificate.
            if (_caCertificate == null || _caCertificate.IsEmpty)
                return false;

            // Any failure while decoding the CA key or verifying counts as a bad signature instead
            // of propagating out of the handshake.
            try
            {
                var caKey = new Org.BouncyCastle.X509.X509Certificate(_caCertificate.GetCertificateAt(0)).GetPublicKey();
                new Org.BouncyCastle.X509.X509Certificate(cert).Verify(caKey);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// returns DH parameters
        /// </summary>
        /// <returns>DH parameters</returns>
        protected override DHParameters GetDHParameters()
        {
            // This is null when the configuration carries no DH parameters (see
            // LoadSecurityParameters).
            return _dhParameters;
        }

        /// <summary>
        /// notify secure renegotiation
        /// </summary>
        /// <param name="secureRenegotiation">secure renego</param>
        public override void NotifySecureRenegotiation(bool secureRenegotiation)
        {
            // do nothing
        }
    }
}
