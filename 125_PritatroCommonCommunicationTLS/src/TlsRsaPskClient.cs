/*
 * A BouncyCastle TLS client whose key exchange is plain RSA or a PSK variant, chosen from the
 * cipher suite the server selects. The constructor pins the offered version, the record-layer
 * version and the minimum version to one value, so only that version can be negotiated.
 * GetKeyExchange maps the selected suite to an RSA or a PSK exchange object, and the PSK identity
 * supplies the shared key. The authentication object is bound to the context in Init and answers
 * server certificate requests with an rsa_sign client certificate. Every ClientHello also asks for
 * encrypt-then-MAC.
 */
using System.Collections;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Tls;

namespace Pritatro.Common.Communication.TLS
{
    internal class TlsRsaPskClient : AbstractTlsClient
    {
        protected readonly TlsPskIdentity PskIdentity;
        private readonly TlsClientAuthentication _authentication;
        private readonly int[] _cipherSuites;

        public TlsRsaPskClient(TlsPskIdentity pskIdentity, Certificate certificate, AsymmetricKeyParameter privateKey, int[] cipherSuites, ProtocolVersion version)
        {
            PskIdentity = pskIdentity;
            // Holds the client certificate and key under the rsa_sign certificate type;
            // GetAuthentication hands this same object to the protocol when the server asks for
            // client authentication.
            _authentication = new TlsClientAuthentication(certificate, privateKey, (byte)ClientCertificateType.rsa_sign);
            _cipherSuites = cipherSuites;
            // MinimumVersion returns ClientVersion, so if the server picks any version other than
            // this one, the base class ends the handshake.
            ClientVersion = version;
            ClientHelloRecordLayerVersion = version;
        }

        public override void Init(TlsClientContext context)
        {
            base.Init(context);
            // Must follow base.Init, because mContext is only set there and the authentication
            // object needs it.
            _authentication.Initialize(mContext);
        }

        public override TlsKeyExchange GetKeyExchange()
        {
            // mSelectedCipherSuite is only valid after the ServerHello has been processed, which
            // is when the protocol asks for the key exchange.
            var keyExchange= TlsUtilities.GetKeyExchangeAlgorithm(mSelectedCipherSuite);

            switch (keyExchange)
            {
                case KeyExchangeAlgorithm.RSA:
                    return CreateRsaKeyExchange();
                case KeyExchangeAlgorithm.PSK:
                case KeyExchangeAlgorithm.DHE_PSK:
                case KeyExchangeAlgorithm.ECDHE_PSK:
                    return CreatePskKeyExchange(keyExchange);
                default:
                    // Any other key exchange, such as DHE or ECDHE without PSK, aborts the
                    // handshake with an internal_error alert.
                    throw new TlsFatalAlert(AlertDescription.internal_error);
            }
        }

        private TlsKeyExchange CreatePskKeyExchange(int keyExchange)
        {
            // On the client side the identity provides the key; the server-side identity manager
            // and the DH parameters do not apply, so both are null.
            return new TlsPskKeyExchange(keyExchange, mSupportedSignatureAlgorithms, PskIdentity, null, null, mNamedCurves, mClientECPointFormats, mServerECPointFormats);
        }

        private TlsKeyExchange CreateRsaKeyExchange()
        {
            return new TlsRsaKeyExchange(mSupportedSignatureAlgorithms);
        }

        /// <summary>
        /// The empty override lets the handshake continue whether or not the server signals secure
        /// renegotiation; the base implementation raises a handshake failure when it does not.
        /// </summary>
        public override void NotifySecureRenegotiation(bool secureRenegotiation) { }

        public override TlsAuthentication GetAuthentication()
        {
            return _authentication;
        }

        public override int[] GetCipherSuites()
        {
            return _cipherSuites;
        }

        public override ProtocolVersion ClientVersion { get; }

        public override ProtocolVersion MinimumVersion => ClientVersion;

        public override ProtocolVersion ClientHelloRecordLayerVersion { get; }

        public override IDictionary GetClientExtensions()
        {
            // Starts from the base extensions, creating the table if it is null, then adds
            // encrypt_then_mac; CBC suites only use it if the server echoes the extension.
            var clientExtensions = TlsExtensionsUtilities.EnsureExtensionsInitialised(base.GetClientExtensions());

            TlsExtensionsUtilities.AddEncryptThenMacExtension(clientExtensions);

            return clientExtensions;
        }
    }
}
