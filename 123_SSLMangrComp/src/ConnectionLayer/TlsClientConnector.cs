/*
 * Opens a client TLS connection over TCP with the platform SslStream. It offers a certificate
 * loaded from configuration and rejects the session unless it is mutually authenticated, encrypted
 * and uses 256-bit AES. Connect builds the stream and runs these checks, while the two callbacks
 * choose the client certificate and decide whether the server certificate is accepted. WriteData
 * sends bytes over the established stream, and ShutdownClient releases it. Every exception inside
 * Connect surfaces as an SSLManagerException.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using SSLMangrComp.Connectors;

namespace SSLMangrComp.ConnectionLayer
{
    public class TlsClientConnector : IClientConnector
    {
        private TcpClient _client;
        private SslStream _sslStream;

        public void Connect(IPAddress pnIpAddress, int portNumber)
        {
            throw new NotSupportedException();
        }

        public void Connect(IPAddress pnIpAddress, int portNumber, SecureClientConfiguration clientConfig)
        {
            // A non-null stream means a connection is already up, so a repeat call does nothing;
            // ShutdownClient clears it to allow reconnecting.
            if (_sslStream != null)
                return;

            var errorSource = GetType().ToString();
            errorSource += ":Connect";

            try
            {
                //Load certificates
                var certColl = new X509Certificate2Collection();

                // The certificate is offered only when both the PFX and its passphrase are
                // present; otherwise the collection stays empty and the selection callback returns
                // null, so no client certificate is sent.
                if (!string.IsNullOrEmpty(clientConfig.ClientCertificate) && !string.IsNullOrEmpty(clientConfig.ClientKeyPassphrase))
                {
                    var clientCert =
                        CertificateLoader.LoadPfxCertificate(Convert.FromBase64String(clientConfig.ClientCertificate),
                            clientConfig.ClientKeyPassphrase);
                    certColl.Add(clientCert);
                }
                
                // This constructor connects synchronously and throws on failure, which the general
                // catch below turns into CONNECTION_NOT_ESTABLISHED.
                _client = new TcpClient(pnIpAddress.ToString(), portNumber);
                if (!_client.Connected)
                    throw new SSLManagerError.SSLManagerException(SSLManagerError.SSLManagerErrorCode.CONNECTION_NOT_ESTABLISHED);

                // The inner stream is not left open, so closing the SslStream also closes the TCP
                // stream.
                _sslStream = new SslStream(
                    _client.GetStream(),
                    false,
                    ValidateRemoteCert,
                    ClientCertificateSelectionCallback);
                //Let the server authenticate us
                _sslStream.AuthenticateAsClient(pnIpAddress.ToString(), certColl, SslProtocols.None, false);

                // These checks run in order after the handshake; each failure closes the
                // connection before throwing its own error code.
                if (!_sslStream.IsMutuallyAuthenticated)
                {
                    ShutdownClient();
                    throw new SSLManagerError.SSLManagerException(SSLManagerError.SSLManagerErrorCode.IsNotMutuallyAuthenticated)
                        { Source = errorSource };
                }

                if (!_sslStream.IsEncrypted)
                {
                    ShutdownClient();
                    throw new SSLManagerError.SSLManagerException(SSLManagerError.SSLManagerErrorCode.STREAM_IS_NOT_ENCRYPTED)
                        { Source = errorSource };
                }

                // CipherStrength is in bits, so only 256-bit ciphers pass; the next check also
                // requires the algorithm to be AES-256.
                if (_sslStream.CipherStrength < 256)
                {
                    ShutdownClient();
                    throw new SSLManagerError.SSLManagerException(SSLManagerError.SSLManagerErrorCode.LOW_CIPHER_STRENGTH)
                        { Source = errorSource };
                }

                if (_sslStream.CipherAlgorithm != CipherAlgorithmType.Aes256)
                {
                    ShutdownClient();
                    throw new SSLManagerError.SSLManagerException(SSLManagerError.SSLManagerErrorCode.LOW_CIPHER_ALGORITHM_STRENGTH)
                        { Source = errorSource };
                }
            }
            catch (SSLManagerError.SSLManagerException)
            {
                // Errors raised above keep their specific codes instead of being wrapped again.
                throw;
            }
            catch (Exception e)
            {
                // Any other failure, such as a refused connection, a handshake error or bad Base64
                // input, closes whatever was opened and is wrapped together with the original
                // exception.
                ShutdownClient();
                throw new SSLManagerError.SSLManagerException(SSLManagerError.SSLManagerErrorCode.CONNECTION_NOT_ESTABLISHED, e);
            }
        }

        public void ShutdownClient()
        {
            // _client is closed but not reset, so a later Connect simply replaces it.
            if (_sslStream != null)
            {
                _sslStream.Close();
                _sslStream = null;
            }

            _client?.Close();
        }

        public void WriteData(byte[] dataToWrite)
        {
            // Writing before Connect succeeds, or after ShutdownClient, throws
            // SOCKET_WRITE_FAILURE without touching the socket.
            if (_sslStream != null)
            {

                _sslStream.Write(dataToWrite, 0, dataToWrite.Length);
                return;
            }
            var errorSource = GetType().ToString();
            errorSource += ":WriteData";

            throw new SSLManagerError.SSLManagerException(SSLManagerError.SSLManagerErrorCode.SOCKET_WRITE_FAILURE)
                { Source = errorSource };
        }


        /// <summary>
        /// Returning false makes the SslStream handshake fail, so the result from
        /// CertificateValidator decides whether the server is accepted.
        /// </summary>
        public bool ValidateRemoteCert(
            object sender,
            X509Certificate certificate,
            X509Chain chain,
            SslPolicyErrors sslPolicyErrors)
        {
            return CertificateValidator.ValidateRemoteCertificate(new X509Certificate2(certificate), chain, sslPolicyErrors);
        }


        public X509Certificate ClientCertificateSelectionCallback(
            object sender, 
            string targetHost, 
            X509CertificateCollection localCerts, 
            X509Certificate remoteCert, 
            string[] acceptableIssuers)
        {
            // When the server names no acceptable issuers, the first local certificate, if there
            // is one, is offered.
            if (acceptableIssuers.Length == 0)
                return localCerts.Count > 0 ? localCerts[0] : null;

            // Use the first certificate that is from an acceptable issuer.
            foreach (var cert in localCerts)
            {
                // Issuer names must match character for character, case included; if no local
                // certificate matches, null is returned and no certificate is offered.
                if (acceptableIssuers.Any(issuer => String.Compare(cert.Issuer, issuer, StringComparison.Ordinal) == 0))
                {
                    return cert;
                }
            }
            return null;
        }
    }
}
