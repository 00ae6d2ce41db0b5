/*
 * Client-side PSK identity for hints of the form device ID, semicolon, key ID: it echoes the hint
 * as its identity and uses a key derived from the stored PSK and the device ID.
 */
using System.Collections.Generic;
using Pritatro.Common.Communication.CommonUtil;
using Org.BouncyCastle.Crypto.Tls;
using CommonCommunicationError;

namespace Pritatro.Common.Communication.TLS
{
    /// <summary>
    /// TlsAdvPskIdentity class.
    /// </summary>
    internal class TlsAdvPskIdentity : TlsPskIdentity
    {
        private List<AuthenticationMaterials> _authenticationMaterials;
        private TlsPskIdentityHint _hint;

        public TlsAdvPskIdentity(List<AuthenticationMaterials> authenticationMaterials)
        {
            _authenticationMaterials = authenticationMaterials;
        }

        public void SkipIdentityHint()
        {
        }

        public void NotifyIdentityHint(byte[] mIdentity)
        {
            // Parsing throws for a malformed hint, which aborts the handshake here; GetPskIdentity
            // and GetPsk need this call first.
            _hint = new TlsPskIdentityHint(mIdentity);
        }

        public byte[] GetPskIdentity()
        {
            return _hint.IdentityHint;
        }

        public byte[] GetPsk()
        {
            return  PreSharedKeysUtilities.GetDerivedKey(_hint.KeyId, _hint.DeviceId, ref _authenticationMaterials);
        }


    }
}
