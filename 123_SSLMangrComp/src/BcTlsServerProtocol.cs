using Org.BouncyCastle.Crypto.Tls;
using Org.BouncyCastle.Security;
using System;
using System.IO;

namespace SSLMangrComp
{
    /// <summary>
    /// TLS server protocol that starts with a fresh session and splits only the first application data record
    /// </summary>
    internal sealed class BcTlsServerProtocol : TlsServerProtocol
    {
        public BcTlsServerProtocol(Stream stream, SecureRandom secureRandom)
            : base(stream, secureRandom)
        {
            SetAppDataSplitMode(Convert.ToInt32(TlsProtocol.ADS_MODE_0_N_FIRSTONLY));
            // A new random GUID serves as the session ID, so every connection starts a fresh
            // session and never resumes an earlier one.
            var sessionId = Guid.NewGuid().ToByteArray();
            mTlsSession = TlsUtilities.ImportSession(sessionId, null);
        }
    }
}
