using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Tls;
using Org.BouncyCastle.Security;

namespace Pritatro.Common.Communication.TLS.OpenSslCompatibility
{
    /// <summary>
    /// This is a replacement to the TLS block cipher, used in OpenSslCompatibility mode
    /// to control the extra pad blocks added to records.
    /// </summary>
    internal class TlsBlockCipher : Org.BouncyCastle.Crypto.Tls.TlsBlockCipher
    {
        public TlsBlockCipher(TlsContext context, IBlockCipher clientWriteCipher, IBlockCipher serverWriteCipher, IDigest clientWriteDigest, IDigest serverWriteDigest, int cipherKeySize) : base(context, clientWriteCipher, serverWriteCipher, clientWriteDigest, serverWriteDigest, cipherKeySize)
        {
        }

        /// <summary>
        /// When set, no extra pad blocks are added; otherwise the default TLS behaviour is kept.
        /// </summary>
        public bool SuppressAddingExtraPadBlocks { get; set; }

        /// <summary>
        /// Extra pad blocks add length variation on top of the minimum CBC padding. Returning 0
        /// keeps records at their minimum padded size.
        /// </summary>
        protected override int ChooseExtraPadBlocks(SecureRandom r, int max)
        {
            //In OpenSslCompatibility mode : extra pad blocks are set to 0.
            return SuppressAddingExtraPadBlocks ? 0 : base.ChooseExtraPadBlocks(r, max);
        }
    }
}
