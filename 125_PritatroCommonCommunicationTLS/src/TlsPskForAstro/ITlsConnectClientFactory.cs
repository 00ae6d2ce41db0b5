using Org.BouncyCastle.Crypto.Tls;
using System.IO;

namespace Pritatro.Common.Communication.TLS.TlsPskForAstro
{
    /*
     * Factory creating the Tls client protocol over a given stream.
     */
    public interface ITlsConnectClientFactory
    {
        /// <summary>
        /// Builds the protocol over an already-open stream. The handler performs the handshake
        /// afterwards.
        /// </summary>
        TlsClientProtocol Create(Stream stream);
    }
}
