/*
 * Wraps a given stream in a new BouncyCastle client-side TLS protocol object with its own
 * SecureRandom; no handshake runs until Connect is called on it.
 */
using System.IO;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Crypto.Tls;
using Org.BouncyCastle.Security;

namespace Pritatro.Common.Communication.TLS.TlsPskForAstro
{
    public class TlsConnectClientFactory : ITlsConnectClientFactory

    {
        TlsClientProtocol ITlsConnectClientFactory.Create(Stream stream)
        {
            return new TlsClientProtocol(stream, new SecureRandom());
        }
    }
}
