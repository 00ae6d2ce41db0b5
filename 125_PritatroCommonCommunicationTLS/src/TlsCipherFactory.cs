/*
 * Cipher factory that swaps in an AES block cipher with extra pad blocks suppressed when the
 * configured flags call for it, and otherwise uses the default AES cipher.
 */
using Org.BouncyCastle.Crypto.Tls;
using System.Security.AccessControl;

namespace Pritatro.Common.Communication.TLS
{
    internal class TlsCipherFactory : DefaultTlsCipherFactory
    {

        readonly bool _suppressAddingExtraPadBlocksForAes;
        readonly bool _addExtraPadBlocksBasedOnVersion; // This flag handles new behaviour.

        public TlsCipherFactory(bool oldOpenSslCompatibilityMode = false, bool suppressAddingExtraPadBlocksBasedOnVersion = false)
        {
            _suppressAddingExtraPadBlocksForAes = oldOpenSslCompatibilityMode;
            // It is the second constructor argument that enables the version-based rule in
            // CreateAESCipher.
            _addExtraPadBlocksBasedOnVersion = suppressAddingExtraPadBlocksBasedOnVersion;
        }

        protected override TlsBlockCipher CreateAESCipher(TlsContext context, int cipherKeySize, int macAlgorithm)
        {
            // && binds tighter than ||: with the version flag set, suppression happens only for a
            // TLS 1.0 client version; with it clear, only when the compatibility flag is set.
            // Example: arguments (false, true) with a TLS 1.2 client use the default cipher, while
            // (true, false) suppress at any version.
            if (_addExtraPadBlocksBasedOnVersion && context.ClientVersion == ProtocolVersion.TLSv10 || !_addExtraPadBlocksBasedOnVersion && _suppressAddingExtraPadBlocksForAes)
            {
                // suppress addition of extra padding for stream with old openssl library
                return new OpenSslCompatibility.TlsBlockCipher(context, this.CreateAesBlockCipher(), this.CreateAesBlockCipher(),
                    this.CreateHMacDigest(macAlgorithm), this.CreateHMacDigest(macAlgorithm), cipherKeySize)
                {
                    SuppressAddingExtraPadBlocks = true,
                };
            }

            return base.CreateAESCipher(context, cipherKeySize, macAlgorithm);
        }
    }
}
