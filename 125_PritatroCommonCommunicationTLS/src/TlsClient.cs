/*
 * Certificate-authenticating TLS client that offers a fixed cipher suite list and pins the
 * protocol version. The base Init supplies the context, which is then handed to
 * TlsClientAuthentication before the handshake asks for credentials.
 */
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Tls;

namespace Pritatro.Common.Communication.TLS
{
    /// <summary>
    /// TlsClient class.
    /// </summary>
    internal class TlsClient : DefaultTlsClient
    {
        private readonly TlsClientAuthentication _authentication;
        private readonly int[] _cipherSuites;

        public TlsClient(Certificate certificate, AsymmetricKeyParameter privateKey, int[] cipherSuites, ProtocolVersion version) : base()
        {
            _cipherSuites = cipherSuites;
            // Only server-offered signature algorithms whose signature code is 1 are used to sign
            // with the client key.
            _authentication = new TlsClientAuthentication(certificate, privateKey, 1);

            ClientVersion = version;
            ClientHelloRecordLayerVersion = version;
        }

        public override void Init(TlsClientContext context)
        {
            base.Init(context);
            _authentication.Initialize(mContext);
        }

        public override void NotifySecureRenegotiation(bool secureRenegotiation)
        {
             //This method overridden so that if secureRenegotiation is false handshake does not fail.
        }

        public override TlsAuthentication GetAuthentication()
        {
            return _authentication;
        }

        public override int[] GetCipherSuites()
        {
            return _cipherSuites;
        }

        public override ProtocolVersion ClientVersion { get; }

        /// <summary>
        /// The minimum equals the offered version, so the handshake accepts only that single
        /// version.
        /// </summary>
        public override ProtocolVersion MinimumVersion => ClientVersion;

        public override ProtocolVersion ClientHelloRecordLayerVersion { get; }
    }
}
