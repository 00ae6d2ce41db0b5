/*
 * A BouncyCastle TLS server offering a fixed list of suites whose key exchange is plain RSA or
 * plain PSK. Once a suite is selected, GetCredentials and GetKeyExchange both branch on its key
 * exchange. RSA uses the loaded certificate and private key to decrypt the premaster secret. PSK
 * resolves the client's identity through the identity manager and sends no server certificate. A
 * client certificate is requested only when a validation callback has been assigned, and the
 * received chain is passed to that callback as a .NET X509Certificate. The negotiated version is
 * bounded by the minimum and maximum given to the constructor.
 */
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Tls;
using System;
using System.Collections;
using System.Security.Cryptography.X509Certificates;

namespace Pritatro.Common.Communication.TLS
{
    internal class TlsRsaPskServer : AbstractTlsServer
    {
        /// <summary>
        /// Read only in the PSK branch of GetKeyExchange.
        /// </summary>
        protected readonly TlsPskIdentityManager PskIdentityManager;
        private readonly Certificate _certificate;
        private readonly AsymmetricKeyParameter _privateKey;
        private readonly int[] _cipherSuites;

        public TlsRsaPskServer(TlsPskIdentityManager pskIdentityManager, Certificate certificate, AsymmetricKeyParameter privateKey, int[] cipherSuites, ProtocolVersion minVersion, ProtocolVersion maxVersion, Org.BouncyCastle.Crypto.Tls.TlsCipherFactory cipherFactory)
            : base(cipherFactory)
        {
            PskIdentityManager = pskIdentityManager;
            _certificate = certificate;
            _privateKey = privateKey;
            _cipherSuites = cipherSuites;
            MinimumVersion = minVersion;
            MaximumVersion = maxVersion;
        }

        /// <summary>
        /// Assigning a callback turns on client-certificate requests through
        /// RequestClientCertificate; the getter is private, so outside code can set the callback
        /// but not read it.
        /// </summary>
        public Action<X509Certificate> NotifyClientVersionAction { private get; set; }

        public override void NotifyClientCertificate(Certificate clientCertificate)
        {
            // The protocol calls this with the client's chain; it is converted before the callback
            // sees it, and any exception the callback throws comes out of the handshake.
            NotifyClientVersionAction?.Invoke(CertificateUtilities.ToX509Certificate(clientCertificate));
        }

        public override void NotifySecureRenegotiation(bool secureRenegotiation) { }

        public override Org.BouncyCastle.Crypto.Tls.CertificateRequest GetCertificateRequest()
        {
            // Returning null means no CertificateRequest message is sent, so the client is never
            // asked for a certificate.
            if (!RequestClientCertificate)
                return null;

            byte[] certificateTypes = new byte[] { ClientCertificateType.rsa_sign };
            // The signature-algorithms list is only part of the message in TLS 1.2; for earlier
            // versions it must be null.
            IList supportedSignatureAlgs = TlsUtilities.IsTlsV12(mContext) ? TlsUtilities.GetDefaultSupportedSignatureAlgorithms() : null;
            IList certificateAuthorities = new ArrayList
            {
                _certificate.GetCertificateAt(0).Subject
            };

            return new Org.BouncyCastle.Crypto.Tls.CertificateRequest(certificateTypes, supportedSignatureAlgs, certificateAuthorities);
        }

        private bool RequestClientCertificate => NotifyClientVersionAction != null;

        public override TlsCredentials GetCredentials()
        {
            var keyExchange = TlsUtilities.GetKeyExchangeAlgorithm(mSelectedCipherSuite);
            switch (keyExchange)
            {
                case KeyExchangeAlgorithm.RSA:
                    return GetRsaEncryptionCredentials();
                case KeyExchangeAlgorithm.PSK:
                    // PSK suites authenticate through the shared key, so the server sends no
                    // certificate.
                    return null;
                default:
                    // Any other key exchange, for example DHE_PSK or ECDHE_PSK, aborts with
                    // internal_error; the server list built for mode 16 holds only RSA and plain
                    // PSK suites.
                    throw new TlsFatalAlert(AlertDescription.internal_error);
            }
        }

        private TlsEncryptionCredentials GetRsaEncryptionCredentials()
        {
            return new DefaultTlsEncryptionCredentials(mContext, _certificate, _privateKey);
        }

        public override TlsKeyExchange GetKeyExchange()
        {
            var keyExchange = TlsUtilities.GetKeyExchangeAlgorithm(mSelectedCipherSuite);

            switch (keyExchange)
            {
                case KeyExchangeAlgorithm.RSA:
                    return CreateRsaKeyExchange();
                case KeyExchangeAlgorithm.PSK:
                    return CreatePskKeyExchange(keyExchange);
                default:
                    throw new TlsFatalAlert(AlertDescription.internal_error);
            }
        }

        private TlsKeyExchange CreatePskKeyExchange(int keyExchange)
        {
            // On the server side the identity manager resolves the client's PSK identity; no
            // client identity or DH parameters apply.
            return new TlsPskKeyExchange(keyExchange, mSupportedSignatureAlgorithms, null, PskIdentityManager,
                null, mNamedCurves, mClientECPointFormats, mServerECPointFormats);
        }

        private TlsKeyExchange CreateRsaKeyExchange()
        {
            return new TlsRsaKeyExchange(mSupportedSignatureAlgorithms);
        }

        /// <summary>
        /// Set once in the constructor. The base class rejects a client whose version is below
        /// MinimumVersion and never negotiates a version above MaximumVersion.
        /// </summary>
        protected override ProtocolVersion MaximumVersion { get; }

        protected override ProtocolVersion MinimumVersion { get; }

        protected override int[] GetCipherSuites()
        {
            return _cipherSuites;
        }
    }
}
