/*
 * Server-side counterpart of TlsAdvPskIdentity: it sends no identity hint and derives each
 * client's key from the device ID and key ID parsed out of the identity the client presents.
 */
using System.Collections.Generic;
using Pritatro.Common.Communication.CommonUtil;
using Org.BouncyCastle.Crypto.Tls;

namespace Pritatro.Common.Communication.TLS
{
    internal class TlsAdvPskIdentityManager : TlsPskIdentityManager
    {
        private List<AuthenticationMaterials> _authenticationMaterials;

        public TlsAdvPskIdentityManager(List<AuthenticationMaterials> authenticationMaterials)
        {
            _authenticationMaterials = authenticationMaterials;
        }

        public byte[] GetHint()
        {
            return null;
        }

        public byte[] GetPsk(byte[] identity)
        {
            // A null identity yields a null key; a malformed one throws while it is being parsed.
            if (identity != null)
            {
                var identityHint = new TlsPskIdentityHint(identity);
                return PreSharedKeysUtilities.GetDerivedKey(identityHint.KeyId, identityHint.DeviceId,
                    ref _authenticationMaterials);
            }
            else
            {
                return null;
            }
        }
    }
}
