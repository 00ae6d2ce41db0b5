/*
 * Holds a PSK identity hint as received, together with its UTF-8 decoding as the key ID, without
 * parsing or validating its content.
 */
using System.Text;
using CommonCommunicationError;
using Pritatro.Common.Communication.CommonUtil;

namespace Pritatro.Common.Communication.TLS
{
    /// <summary>
    /// MkzTlsPskIdentityHint class.
    /// </summary>
    internal class MkzTlsPskIdentityHint
    {

        public MkzTlsPskIdentityHint(byte[] pskIdentityHint)
        {
            IdentityHint = pskIdentityHint;
            KeyId = Encoding.UTF8.GetString(pskIdentityHint);            
         }

        public string KeyId { get; private set; }

        public byte[] IdentityHint { get; private set; }
    }
}
