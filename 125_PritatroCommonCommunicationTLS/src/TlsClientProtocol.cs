using Org.BouncyCastle.Crypto.Tls;
using Org.BouncyCastle.Security;
using System.IO;

namespace Pritatro.Common.Communication.TLS
{
    public sealed class TlsClientProtocol : Org.BouncyCastle.Crypto.Tls.TlsClientProtocol
    {
        /// <summary>
        /// The split mode is set in the constructor so it is in place before any application data
        /// is written.
        /// </summary>
        public TlsClientProtocol(Stream stream, SecureRandom secureRandom) : base(stream, secureRandom)
        {
             //This was needed for the TLS implementation to work with ELS server otherwise we will get "BAD RECORD MAC" exception from the ELS server.
             SetAppDataSplitMode(ADS_MODE_0_N_FIRSTONLY);
        }

       
    }
}
