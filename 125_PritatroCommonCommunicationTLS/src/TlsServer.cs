using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Tls;
using System;
using System.Collections;
using System.Security.Cryptography.X509Certificates;

namespace Pritatro.Common.Communication.TLS
{
    /// <summary>
    /// Implementation of a TLS server that supports defined cipher suites and protocol versions
    /// </summary>
    internal class TlsServer : DefaultTlsServer
    {
        private readonly Certificate _certificate;
        private readonly AsymmetricKeyParameter _privateKey;
        private readonly int[] _cipherSuites;

        /// <summary>
        /// Build new instance of a TLS server with the specified cipher suites and min and max protocol version.
        /// </summary>
        /// <param name="certificate">The certificate that will be used by the server.</param>
        /// <param name="privateKey">The ssl private key that will be used by the server.</param>
        /// <param name="cipherSuites">The array of cipher suites to initiate with</param>
        /// <param name="minVersion">The min communication protocol version</param>
        /// <param name="maxVersion">The max communication protocol version</param>
        public TlsServer(Certificate certificate, AsymmetricKeyParameter privateKey,int[] cipherSuites, ProtocolVersion minVersion, ProtocolVersion maxVersion, Org.BouncyCastle.Crypto.Tls.TlsCipherFactory cipherFactory) : base(cipherFactory)
        {
            _certificate = certificate;
            _privateKey = privateKey;
            _cipherSuites = cipherSuites;
            MinimumVersion = minVersion;
            MaximumVersion = maxVersion;
        }

        /// <summary>
        /// When this is set, a client certificate is requested and passed to the callback. When it
        /// is null, GetCertificateRequest returns null.
        /// </summary>
        public Action<X509Certificate> NotifyClientVersionAction { private get; set; }

        public override void NotifyClientCertificate(Certificate clientCertificate)
        {
            NotifyClientVersionAction?.Invoke(CertificateUtilities.ToX509Certificate(clientCertificate));
        }

        /// <summary>
        /// This does nothing, so a peer that lacks secure renegotiation support raises no alert
        /// here.
        /// </summary>
        public override void NotifySecureRenegotiation(bool secureRenegotiation) { }

        public override Org.BouncyCastle.Crypto.Tls.CertificateRequest GetCertificateRequest()
        {
            if (!RequestClientCertificate)
                return null;

            byte[] certificateTypes = new byte[] { ClientCertificateType.rsa_sign };
            // A signature algorithm list exists only in TLS 1.2, so earlier versions send null.
            IList supportedSignatureAlgs = TlsUtilities.IsTlsV12(mContext) ? TlsUtilities.GetDefaultSupportedSignatureAlgorithms() : null;
            // This needs a non-empty chain. Only the first certificate's subject is named as an
            // acceptable authority.
            IList certificateAuthorities = new ArrayList
            {
                _certificate.GetCertificateAt(0).Subject
            };

            return new Org.BouncyCastle.Crypto.Tls.CertificateRequest(certificateTypes, supportedSignatureAlgs, certificateAuthorities);
        }

        private bool RequestClientCertificate => NotifyClientVersionAction != null;

        /// <summary>
        /// This is used for RSA key transport suites: the server's private key decrypts the
        /// premaster secret.
        /// </summary>
        protected override TlsEncryptionCredentials GetRsaEncryptionCredentials()
        {
            return new DefaultTlsEncryptionCredentials(mContext, _certificate, _privateKey);
        }

        protected override ProtocolVersion MaximumVersion { get; }
        protected override ProtocolVersion MinimumVersion { get; }
        protected override int[] GetCipherSuites()
        {
            return _cipherSuites;
        }
    }

}
