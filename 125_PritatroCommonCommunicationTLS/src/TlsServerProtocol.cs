/*
 * A server-side BouncyCastle protocol over a blocking stream that sets application-data split mode
 * 2 at construction, before any handshake or write.
 */
using System.IO;
using Org.BouncyCastle.Crypto.Tls;
using Org.BouncyCastle.Security;

namespace Pritatro.Common.Communication.TLS
{
    internal sealed class TlsServerProtocol : Org.BouncyCastle.Crypto.Tls.TlsServerProtocol
    {
        public TlsServerProtocol(Stream stream, SecureRandom secureRandom) : base(stream, secureRandom) 
        {
            base.SetAppDataSplitMode(2);
        }
    }
}
