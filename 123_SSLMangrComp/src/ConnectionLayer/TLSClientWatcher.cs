/*
 * Opens a TLS client link over TCP with SslStream and checks the session before use: mutual
 * authentication, encryption, a cipher strength of at least 256 and AES-256. Connect builds the
 * client certificate set, connects, authenticates and runs the checks; each failed check shuts the
 * link down and throws SSLManagerException. WriteData sends through the stream and throws when no
 * link is open. ShutdownClient tears the link down so that Connect can run again.
 */
using System;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using SSLManagerError;
using SSLMangrComp.Connectors;

namespace SSLMangrComp.ConnectionLayer
{
	internal class TLSClientWatcher : IClientWatcher
	{
		/// <summary>
		/// One TCP client per instance, so one instance's shutdown leaves another's link open.
		/// </summary>
		private TcpClient _client;
		private SslStream _sslStream;
		private SecureClientConfiguration _clientConfig;

		public void Connect(PNConnectionInfo connInfo)
		{
			var hostIp = connInfo.PNConnectionConfig.PnIp;
			var hostPort = connInfo.PNConnectionConfig.PnPort;
			_clientConfig = connInfo.TLSClientConfig;

			// A non-null stream only survives a Connect that passed every check, since each
			// failure path calls ShutdownClient; a repeat call therefore keeps the existing link.
			if (_sslStream != null)
			{
				return; //Already Connected
			}

			try
			{
				var certificates = new X509Certificate2Collection();

				// Without both a certificate and a passphrase, the collection stays empty and the
				// mutual authentication check below fails.
				if (!string.IsNullOrEmpty(_clientConfig.ClientCertificate) &&
					!string.IsNullOrEmpty(_clientConfig.ClientKeyPassphrase))
				{
					var certificate = CertificateLoader.LoadPfxCertificate(Convert.FromBase64String(_clientConfig.ClientCertificate),
						_clientConfig.ClientKeyPassphrase);

					certificates.Add(certificate);
				}

				_client = new TcpClient(hostIp.ToString(), hostPort);

				_sslStream = new SslStream
					(
					_client.GetStream(), 
					false, 
					ValidateRemoteCert,
					ClientCertificateSelectionCallback
					);

				// SslProtocols.None leaves the choice of protocol version to the operating system
				// default.
				_sslStream.AuthenticateAsClient(hostIp.ToString(), certificates, SslProtocols.None, false);

				if (!_sslStream.IsMutuallyAuthenticated)
				{
					// Not Mutually Authenticated
					ShutdownClient();
					throw new SSLManagerException(SSLManagerErrorCode.SSLError_LinkValidation_NotMutuallyAuthenticatedError);
				}

				if (!_sslStream.IsEncrypted)
				{
					// Channel Not Encrypted
					ShutdownClient();
					throw new SSLManagerException(SSLManagerErrorCode.SSLDebug_TLSW_SocketNotEncrypted);
				}

				if (_sslStream.CipherStrength < 256)
				{
					// Cipher Size is less than 256
					ShutdownClient();
					throw new SSLManagerException(SSLManagerErrorCode.SSLError_LinkValidation_LowDataEncryptionError);
				}

				if (_sslStream.CipherAlgorithm != CipherAlgorithmType.Aes256)
				{
					// Cipher not AES 256
					ShutdownClient();
					throw new SSLManagerException(SSLManagerErrorCode.SSLError_LinkValidation_NotAES256EncryptionError);
				}
			}
			catch(SSLManagerException sslEx)
			{
				// Rethrown unchanged so that errors from the checks above are not wrapped a second
				// time by the general handler.
				throw;
			}
			catch(Exception ex)
			{
				ShutdownClient();

				// Socket, handshake and certificate decoding failures end here, after the partly
				// built link is closed.
				throw new SSLManagerException(SSLManagerErrorCode.SSLDebug_UDPConnector_SocketConnectionError, ex);
			}
		}

		public void ShutdownClient()
		{
			try
			{
				if (_sslStream != null)
				{
					_sslStream.Close();
					// Nulling the stream is what lets a later Connect get past its
					// already-connected check; any failure while closing is swallowed.
					_sslStream = null;
				}
				if (_client != null)
				{
					_client.Close();
				}
			}
			// ReSharper disable once EmptyGeneralCatchClause
			catch
			{
			}
		}

		public void WriteData(byte[] dataToWrite)
		{
			if (_sslStream != null)
			{
				try
				{
					_sslStream.Write(dataToWrite, 0, dataToWrite.Length);
				}
				catch (Exception ex)
				{
					throw new SSLManagerException(SSLManagerErrorCode.SSLDebug_TLSClientWatcher_WriteError, ex);
				}
			}
			else
			{
				throw new SSLManagerException(SSLManagerErrorCode.SSLDebug_TLSClientWatcher_WriteError);
			}
		}

		public bool ValidateRemoteCert(object sender, X509Certificate certificate, X509Chain chain,
			SslPolicyErrors sslPolicyErrors)
		{
			var certificate2 = new X509Certificate2(certificate);
			return CertificateValidator.ValidateRemoteCertificate(certificate2, chain, sslPolicyErrors);
		}

		public X509Certificate ClientCertificateSelectionCallback(object sender, string targetHost,
			X509CertificateCollection localCerts, X509Certificate remoteCert,
			string[] acceptableIssuers)
		{
			X509Certificate clientCertificate = null;
			// The break leaves only the inner loop, so later issuers can overwrite the choice:
			// with issuers [A, B] and local certs issued by A and by B, the cert issued by B is
			// returned. No match, or no issuers, returns null.
			for (var i = 0; i < acceptableIssuers.GetLength(0); i++)
			{
				foreach (X509Certificate cert in localCerts)
				{
					if (string.Compare(cert.Issuer, acceptableIssuers[i], StringComparison.Ordinal) == 0)
					{
						clientCertificate = cert;
						break;
					}
				}
			}
			return clientCertificate;
		}
	}
}
