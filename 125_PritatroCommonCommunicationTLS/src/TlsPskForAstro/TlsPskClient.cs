/*
 * PSK client that fixes its advertised version at TLS 1.2 and offers only
 * TLS_PSK_WITH_AES_256_CBC_SHA, so a server must accept both for the handshake to succeed.
 */
using Org.BouncyCastle.Crypto.Tls;

namespace Pritatro.Common.Communication.TLS.TlsPskForAstro
{
    public class TlsPskClient : PskTlsClient
    {
        public TlsPskClient(TlsPskIdentity identity)
            : base(identity)
        {

        }

        public override ProtocolVersion ClientVersion => ProtocolVersion.TLSv12;

        public override int[] GetCipherSuites()
        {
            return new[] { CipherSuite.TLS_PSK_WITH_AES_256_CBC_SHA }; // PSK using AES with 256-bit key
        }
    }
}
