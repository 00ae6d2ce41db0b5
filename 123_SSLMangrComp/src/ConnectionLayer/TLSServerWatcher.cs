/*
 * Runs a TLS server with the BouncyCastle TLS API. A listener thread loads the certificate, key,
 * CA certificate and optional DH parameters once, then accepts TCP clients on a system-chosen port
 * and hands each one to a TLSWorker thread. All workers share those loaded parameters and one
 * SecureRandom. Worker packets are forwarded under packetLock to handlers added through
 * RegisterIncomingPacketHandler, the only way to reach the private events.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Crypto.Tls;
using Org.BouncyCastle.Security;
using SSLManagerError;
using SSLMangrComp.Packets;

namespace SSLMangrComp.ConnectionLayer
{
	internal class TLSServerWatcher : ServerBase, IServerWatcher
	{
		private readonly SecureRandom _sRandom = new SecureRandom();
		
		private SecureServerConfiguration _serverConfiguration;

		private event PacketRecivedHandle PacketRecived;
		private event ErrorReceivedHandle ErrorReceived;

		public void StartListener(PNConnectionInfo connInfo)
		{
			m_LMode = SubscriptionType.Secure;
			_serverConfiguration = connInfo.TLSServerConfig;

			ShutdownServer();
			_lsnrThread = new Thread(Listen);
			_lsnrThread.Start();
			Thread.Sleep(500); // let thread start
		}

		private void Listen()
		{
			try
			{
				lock (m_listenLock)
				{
					Org.BouncyCastle.Crypto.Tls.Certificate certificate;
					AsymmetricKeyParameter key;
					Org.BouncyCastle.Crypto.Tls.Certificate cACert;
					DHParameters dhParameters;

					// Loaded inside the try, so a bad certificate, passphrase or DH setting is
					// reported as a start error and no socket is opened.
					LoadSecurityParameters(out certificate, out key, out cACert, out dhParameters);

					m_stop = false;
					// Start listening for connections
					m_listener = new TcpListener(IPAddress.Any, 0);
					// Allows 500 pending connections, against 20 for the plain TCP listener.
					m_listener.Start(500);
					while (!m_stop)
					{
						// Wait for an incoming TCP Connection
						var tcpClient = m_listener.AcceptTcpClient();

						TLSWorker worker = new TLSWorker(certificate, cACert, dhParameters, key, _sRandom, tcpClient);
						worker.ReadPacketReceived += OnWorkerPacket;
						var readClientThread = new Thread(worker.Read);
						readClientThread.Start();
						readWorkers.Add(worker);
					}
				}
			}
			catch (Exception ex)
			{
				var se = ex as SocketException;
				// Error code 10004 returns with no report; any other failure raises
				// ErrorStartingListener and stops the server.
				if ((se != null) && (se.ErrorCode == 10004))
				{
					return;
				}

				var errRpt = new ErrorReport
					(
					ErrorCategory.LinkEstablishmentError,
					SSLManagerErrorCode.SSLDebug_TLSW_ErrorStartingListener
					);
				ErrorReceived?.Invoke(errRpt);
				ShutdownServer();
			}
		}

		private void LoadSecurityParameters(out Org.BouncyCastle.Crypto.Tls.Certificate cert, 
			out AsymmetricKeyParameter key, out Org.BouncyCastle.Crypto.Tls.Certificate caCert, out DHParameters dhParameters)
		{
			byte[] certificateBytes;

			// The passphrase handler is disposed as soon as the PFX has been loaded.
			using (var passwordHandler = new PasswordHandler(_serverConfiguration.ClientKeyPassphrase))
			{
				certificateBytes = Convert.FromBase64String(_serverConfiguration.ClientCertificate);
				CertificateLoader.LoadPfxCertificate(certificateBytes, passwordHandler, out cert, out key);
			}
			// The CA certificate is plain base64 with no passphrase; the DH parameters stay null
			// when the configuration has none.
			certificateBytes = Convert.FromBase64String(_serverConfiguration.CACertificate);
			caCert = CertificateLoader.LoadBcCertificate(certificateBytes);
			dhParameters = null;

			if (_serverConfiguration.DHParameters != null)
			{
				dhParameters = CertificateLoader.LoadDhParams(_serverConfiguration.DHParameters);
			}
		}

		public void RegisterIncomingPacketHandler(PacketRecivedHandle hdl)
		{
			PacketRecived += hdl;
		}

		public void RegisterIncomingErrorHandler(ErrorReceivedHandle hdl)
		{
			ErrorReceived += hdl;
		}

		protected void OnWorkerPacket(PacketBase packet)
		{
			lock (packetLock)
			{
				PacketRecived?.Invoke(packet);
			}
		}

		protected void OnErrorReceived(ErrorReport error)
		{
			lock (errorLock)
			{
				ErrorReceived?.Invoke(error);
			}
		}
	}
}
