/*
 * Extracts the TLS alert code from an exception: a received fatal alert is checked first, then a
 * locally raised fatal alert, and any other exception gives null.
 */
using Org.BouncyCastle.Crypto.Tls;

namespace Pritatro.Common.Communication.TLS
{
    public class ExceptionAlertDescription
    {
        public byte? Value { get; }

        public ExceptionAlertDescription(TlsException tlsException)
        {
            var fatalAlertReceivedException = tlsException as TlsFatalAlertReceived;
            var tlsFatalAlert = tlsException as TlsFatalAlert;

            Value = fatalAlertReceivedException != null
                ? fatalAlertReceivedException.AlertDescription
                : tlsFatalAlert?.AlertDescription;
        }
    }
}
