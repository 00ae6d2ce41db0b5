/*
 * PSK TLS client that offers a fixed cipher suite list and version, and adds the Encrypt-then-MAC
 * extension to the default client extensions.
 */
using System.Collections;
using Org.BouncyCastle.Crypto.Tls;

namespace Pritatro.Common.Communication.TLS
{
    internal class TlsPskClient : PskTlsClient
    {
        private readonly int[] _cipherSuites;

        public TlsPskClient(TlsPskIdentity pskIdentity, int[] cipherSuites, ProtocolVersion version)
            : base(pskIdentity)
        {
            _cipherSuites = cipherSuites;
            ClientVersion = version;
        }

        public override int[] GetCipherSuites()
        {
            return _cipherSuites;
        }

        public override ProtocolVersion ClientVersion { get; }

        public override IDictionary GetClientExtensions()
        {
            // Creates the extension dictionary when the base returns none, so the Encrypt-then-MAC
            // entry always has a place to go.
            var extensions = TlsExtensionsUtilities.EnsureExtensionsInitialised(base.GetClientExtensions());
            TlsExtensionsUtilities.AddEncryptThenMacExtension(extensions);
            return extensions;
        }
    }
}
