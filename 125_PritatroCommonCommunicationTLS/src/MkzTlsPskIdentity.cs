/*
 * Client-side PSK identity that echoes the server's hint bytes unchanged and looks up the PSK
 * using the UTF-8 text of the hint as the key ID.
 */
using System.Collections.Generic;
using Pritatro.Common.Communication.CommunicationPipe;
using Pritatro.Common.Communication.CommonUtil;
using Org.BouncyCastle.Crypto.Tls;
using CommonCommunicationError;

namespace Pritatro.Common.Communication.TLS
{
    /// <summary>
    /// MkzTlsPskIdentity class
    /// </summary>
    internal class MkzTlsPskIdentity : TlsPskIdentity
    {
        private List<AuthenticationMaterials> _authMaterials;
        private MkzTlsPskIdentityHint _hint;

        public MkzTlsPskIdentity(List<AuthenticationMaterials> authMaterials)
        {
            _authMaterials = authMaterials; 
        }

        public void SkipIdentityHint()
        {
        }

        public void NotifyIdentityHint(byte[] mIdentity)
        {
            // Must run before GetPskIdentity or GetPsk, which dereference _hint and would throw a
            // NullReferenceException otherwise.
            _hint = new MkzTlsPskIdentityHint(mIdentity);
        }

        public byte[] GetPskIdentity()
        {
            return _hint.IdentityHint;
        }

        /// <summary>
        /// Returns a copy of the stored key; an unknown key ID throws PSK_MISSING.
        /// </summary>
        public byte[] GetPsk()
        {
            return PreSharedKeysUtilities.FindPskByKeyId(_hint.KeyId, ref _authMaterials);
        }
    }
}
