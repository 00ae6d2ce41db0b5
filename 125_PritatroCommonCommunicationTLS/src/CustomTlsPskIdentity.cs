/*
 * Client-side PSK identity that echoes the server's hint as its own identity and uses the hint
 * text as the key ID when looking up the PSK among the supplied materials.
 */
using System.Collections.Generic;
using System.Text;
using Org.BouncyCastle.Crypto.Tls;

namespace Pritatro.Common.Communication.TLS
{
    /// <summary>
    /// CustomTlsPskIdentity class.
    /// </summary>
    internal class CustomTlsPskIdentity : TlsPskIdentity
    {
        private List<AuthenticationMaterials> _authenticationMaterialsList;
        private string _hint; //PSKIdentityHints in ASCII.

        public CustomTlsPskIdentity(List<AuthenticationMaterials> authenticationMaterialsList)
        {
            _authenticationMaterialsList = authenticationMaterialsList;
            // Until a non-null hint arrives, the identity is an empty array and the lookup uses an
            // empty key ID.
            this._hint = string.Empty;
        }

        public void SkipIdentityHint()
        {
        }

        public void NotifyIdentityHint(byte[] mIdentity)
        {
            if (mIdentity != null)
            {
                // ASCII decoding turns bytes above 127 into '?', so such a hint is echoed and
                // looked up in altered form.
                this._hint = Encoding.ASCII.GetString(mIdentity);
            }
        }

        public byte[] GetPskIdentity()
        {
            return Encoding.ASCII.GetBytes(this._hint);
        }

        public byte[] GetPsk()
        {
            return PreSharedKeysUtilities.FindPskByKeyId(this._hint,
                ref _authenticationMaterialsList);
        }
    }
}
