/*
 * Runs a TCP listener on a background thread that accepts connections, performs a mutually
 * authenticated TLS handshake through the OpenSSL wrapper when the mode is Secure, reads the
 * stream and passes the first complete notify message to PacketRecived handlers. StartListner
 * stores the settings, stops any running instance and starts the thread. ShutdownServer is called
 * from both the caller and the listener thread; it sets m_stop and closes the stream, client and
 * listener, which also breaks a blocked Accept or Read. Failures inside Listen are turned into
 * ErrorReport events on ErrorReceived instead of escaping the thread.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Runtime.Remoting;
using System.Runtime.InteropServices;

using OpenSSL;
using OpenSSL.Core;
using OpenSSL.X509;
using OpenSSL.Crypto;

using SSLMangrComp.Packets;

namespace SSLMangrComp.ConnectionLayer
{


	class TLSServerListener : IServerListener
	{
		/// <summary>
		/// Starts true; Listen clears it and ShutdownServer sets it, and IsServerRunning reads only
		/// this flag.
		/// </summary>
		private bool m_stop = true;
		private Thread m_lsnrThread = null;
		TcpListener m_listener = null;
		TcpClient m_client = null;
		SslStream m_sslStream = null;
		string m_caCertificateFilename = null;
		string m_clientKeyFilename = null;
		string m_clientKeyPassphrase = null;
		string m_dhParamFilename = null;
		IPAddress m_pnIPAddress = null;
		string m_cipherSuite = null;

		/// <summary>
		/// Any mode other than Secure skips certificate loading, the handshake and the
		/// post-handshake checks.
		/// </summary>
		SubscriptionType m_LMode = SubscriptionType.Unreliable;

		public event PacketRecivedHandle PacketRecived;
		public event ErrorReceivedHandle ErrorReceived;
		public void StartListner(System.Net.IPAddress pnIPAddress, string CACertificateFilename, string ClientKeyFilename, string DHParamFilename, string ClientKeyPassphrase, string CipherSuite, SubscriptionType LMode)
		{
			m_pnIPAddress = pnIPAddress;
			m_caCertificateFilename = CACertificateFilename;
			m_dhParamFilename = DHParamFilename;
			m_clientKeyFilename = ClientKeyFilename;
			m_clientKeyPassphrase = ClientKeyPassphrase;
			m_cipherSuite = CipherSuite;
			m_LMode = LMode;

			// Acts only while m_stop is false, so on a first call it does nothing.
			ShutdownServer();

			m_lsnrThread = new Thread(new ThreadStart(Listen));
			m_lsnrThread.Start();

			// Blocks the caller for 500 ms so the thread has usually cleared m_stop and started
			// the listener; before that, getPortNumber returns 0.
			Thread.Sleep(500);
		}

		public void StartListner(int port)
		{
			throw new NotImplementedException();
		}
		private void Listen()
		{
			X509Certificate serverCertificate = null;
			X509Chain caChain = null;
			DH dh = null;
			ErrorReport report = new ErrorReport();

			try
			{
				m_stop = false;

				// Port 0 lets the operating system choose a free port on all interfaces;
				// getPortNumber reads it back from LocalEndpoint.
				m_listener = new TcpListener(IPAddress.Any, 0);

				m_listener.Start(5);

				if (m_LMode == SubscriptionType.Secure)
				{
					// In Secure mode the key and CA fields hold Base64 text, the key as PKCS#12
					// opened with the passphrase and the CA as DER, while the DH parameters come
					// from a PEM file path.
					byte[] arr = System.Convert.FromBase64String(m_clientKeyFilename);
					serverCertificate = X509Certificate.FromPKCS12(new BIO(arr), m_clientKeyPassphrase);
					X509List serverCertList = new X509List();
					serverCertList.Add(serverCertificate);
					byte[] cacert = System.Convert.FromBase64String(m_caCertificateFilename);
					caChain = new X509Chain(X509Certificate.FromDER(new BIO(cacert)).PEM);
					dh = DH.FromParametersPEM(BIO.File(m_dhParamFilename, "r"));
				}

				byte[] buffer = new byte[1024];
				MessageBuffer receivedMessage = new MessageBuffer(2048);
				// Holds the last Read count; it starts positive so the read loop is entered, and 0
				// ends it.
				int i = 10000;

				while (!m_stop)
				{
					// Blocks until a client connects; when ShutdownServer stops the listener this
					// throws, and the outer catch reports LinkShutdownFail.
					m_client = m_listener.AcceptTcpClient();

					m_sslStream = new SslStream(
						m_client.GetStream(),
						false,
						new RemoteCertificateValidationHandler(ValidateRemoteCert),
						new LocalCertificateSelectionHandler(clientCertificateSelectionCallback)
						);

					if (m_LMode == SubscriptionType.Secure)
					{
						m_sslStream.SetCipherList(m_cipherSuite);

						// The true argument requests a client certificate, which
						// ValidateRemoteCert then judges per chain element.
						m_sslStream.AuthenticateAsServer(serverCertificate, true, caChain, SslProtocols.Tls, SslStrength.High, false, dh);
					}
					try
					{
						if (m_LMode == SubscriptionType.Secure)
						{

							// Each check below reports its error, shuts the whole listener down
							// and ends the thread, so one rejected client stops all further
							// accepts.
							if (!m_sslStream.IsMutuallyAuthenticated)
							{
								report.ErrorID = (uint)ErrorID.MutualAuthenticationFail;
								report.ErrCat = (uint)ErrorCategory.ProtocolError;
								if (this.ErrorReceived != null)
								{
									this.ErrorReceived(report);
								}

								ShutdownServer();
								return;
							}

							if (m_sslStream.SslProtocol != SslProtocols.Tls)
							{
								report.ErrorID = (uint)ErrorID.TLSProtocolFailed;
								report.ErrCat = (uint)ErrorCategory.ProtocolError;
								if (this.ErrorReceived != null)
								{
									this.ErrorReceived(report);
								}
								ShutdownServer();
								return;
							}

							// Requires at least 256-bit strength; a 128-bit suite gives
							// CipherStrengthFail.
							if (m_sslStream.CipherStrength < 256)
							{
								report.ErrCat = (uint)ErrorCategory.ProtocolError;
								report.ErrorID = (uint)ErrorID.CipherStrengthFail;
								if (this.ErrorReceived != null)
								{
									this.ErrorReceived(report);
								}
								ShutdownServer();
								return;
							}
						}

						// Reset for each new connection so the read loop is entered again.
						i = 10000;
						while (!m_stop && i > 0) 
						{



							try 
							{
								// A read failure, such as the peer dropping the connection, is
								// mapped to 0 and handled like end of stream.
								i = m_sslStream.Read(buffer, 0, buffer.Length); 
							}
							catch (Exception )   //In case of connection broken by Client ( e.g during termination)
							{
								i = 0;
							} 

									if (i > 0)
									{
										// The inner loop drains every complete message from the
										// accumulated bytes until GetReliableNotifyMessage returns
										// null.
										receivedMessage.Add(buffer, i);

										byte[] receivedbuffer = null;
										while ((receivedbuffer = receivedMessage.GetReliableNotifyMessage()) != null)
										{
											if (PacketRecived != null)
											{											
												// Parsed with the Unreliable type code whatever
												// m_LMode is.
												PacketBase packet = PacketFactory.GetPacket(receivedbuffer,(ushort)SubscriptionType.Unreliable);

												packet.IsPacketRecived = true;
												

												PacketRecived(packet);
												// Returns after the first delivered packet, ending
												// the thread while m_stop stays false and the stream
												// stays open; without a handler, messages are
												// drained and dropped.
												return;
											}
										}
								}							
								else
								{
									// A zero count from Read is reported as
									// ConnectionTerminatedByServer, then the stream and listener
									// are closed.
									report.ErrCat = (uint)ErrorCategory.ProtocolError;
									report.ErrorID = (uint)ErrorID.ConnectionTerminatedByServer;

									if (ErrorReceived != null)
									{
										ErrorReceived(report);
									}

									m_sslStream.Close();
									ShutdownServer();
								}
							
						}

					}
					catch
					{
						// Exceptions from the checks, parsing or handlers land here as
						// TLSProtocolFailed; ShutdownServer sets m_stop, so the accept loop exits.
						report.ErrCat = (uint)ErrorCategory.ProtocolError;
						report.ErrorID = (uint)ErrorID.TLSProtocolFailed;

						if(this.ErrorReceived != null)
						this.ErrorReceived(report);

						ShutdownServer();
					} 
				}
			}
			catch
			{
                // Reached on setup failures such as bad Base64, a wrong passphrase or an
                // unreadable DH file, on a failed handshake, and when Stop breaks AcceptTcpClient.
                report.ErrCat = (uint)ErrorCategory.LinkEstablishmentError;
				report.ErrorID = (uint)ErrorID.LinkShutdownFail;
				if(this.ErrorReceived != null)
					this.ErrorReceived(report);

				ShutdownServer();
			}
		}
		public bool IsServerRunning()
		{
			return !m_stop;
		}

		public void ShutdownServer()
		{
			// The guard makes repeated calls do nothing once stopped.
			if (IsServerRunning() == true)
			{
				m_stop = true;

				if (m_sslStream != null)
					m_sslStream.Close();

                if (m_client != null)
					m_client.Close();

                if (m_listener != null)
					m_listener.Stop();

                // The thread is not joined; it ends on its own when its blocking call fails or its
                // loop sees m_stop.
                m_lsnrThread = null;
			}
		}

		public int getPortNumber()
		{
			if(!this.IsServerRunning()) 
				return 0;
			// Returns the OS-assigned port while running, otherwise 0.
			if(m_listener.LocalEndpoint is IPEndPoint) 
				return ((IPEndPoint)m_listener.LocalEndpoint).Port;
			return 0;
		}

		public void RegisterIncomingPacketHandler(PacketRecivedHandle hdl)
		{
			this.PacketRecived += hdl;
		}

		public void RegisterIncomingErrorHandler(ErrorReceivedHandle hdl)
		{
			this.ErrorReceived += hdl;
		}


		/// <summary>
		/// Returns a local certificate whose issuer equals one of the acceptable issuer names, or
		/// null; break leaves only the inner loop, so a match for a later issuer replaces an
		/// earlier one.
		/// </summary>
		public static X509Certificate clientCertificateSelectionCallback(object sender, string targetHost, X509List localCerts, X509Certificate remoteCert, string[] acceptableIssuers)
		{
			X509Certificate serverCert = null; ;

			for (int count = 0; count < acceptableIssuers.GetLength(0); count++)
			{
				X509Name issuerDN = new X509Name(acceptableIssuers[count]);
				foreach (var cert in localCerts)
				{
					if (cert.Issuer.CompareTo(issuerDN) == 0)
					{
						serverCert = cert;
						break;
					}

					cert.Dispose();
				}
				issuerDN.Dispose();
			}

			return serverCert;
		}

		/// <summary>
		/// Maps OpenSSL's verify result: OK accepts; missing-issuer, untrusted and
		/// self-signed-in-chain results accept only if the certificate appears in the chain; date
		/// errors and an unmatched self-signed leaf also raise a CertificateError report; any other
		/// result rejects.
		/// </summary>
		bool ValidateRemoteCert(object obj, X509Certificate cert, X509Chain chain, int depth, OpenSSL.VerifyResult result)
		{
			bool ret = false;
			ErrorReport report = new ErrorReport();
			TLSServerListener list = this;

			switch(result)
			{
				
				case OpenSSL.VerifyResult.X509_V_OK: ret = true; break;

				case OpenSSL.VerifyResult.X509_V_ERR_UNABLE_TO_GET_ISSUER_CERT: 
				case OpenSSL.VerifyResult.X509_V_ERR_UNABLE_TO_GET_ISSUER_CERT_LOCALLY: 
				case OpenSSL.VerifyResult.X509_V_ERR_UNABLE_TO_VERIFY_LEAF_SIGNATURE: 
				case OpenSSL.VerifyResult.X509_V_ERR_CERT_UNTRUSTED: 
				case OpenSSL.VerifyResult.X509_V_ERR_SELF_SIGNED_CERT_IN_CHAIN: 
					ret = CheckCert(cert, chain);
					break;

				case OpenSSL.VerifyResult.X509_V_ERR_DEPTH_ZERO_SELF_SIGNED_CERT: 
					ret = CheckCert(cert, chain);
					
					if (!ret)
					{
						report.ErrCat = (uint)ErrorCategory.CertificateError;
						report.ErrorID = (uint)ErrorID.CertificateNotSigned;

						if (list.ErrorReceived != null)
						{
							list.ErrorReceived(report);
						}
					}
					break;

				case OpenSSL.VerifyResult.X509_V_ERR_CERT_NOT_YET_VALID:
				case OpenSSL.VerifyResult.X509_V_ERR_ERROR_IN_CERT_NOT_BEFORE_FIELD:
					report.ErrCat = (uint)ErrorCategory.CertificateError;
					report.ErrorID = (uint)ErrorID.CertificateNotYetActive;

					if (list.ErrorReceived != null)
					{
						list.ErrorReceived(report);
					}
					ret = false;
					break;
				
				case OpenSSL.VerifyResult.X509_V_ERR_CERT_HAS_EXPIRED:
				case OpenSSL.VerifyResult.X509_V_ERR_ERROR_IN_CERT_NOT_AFTER_FIELD:
					report.ErrCat = (uint)ErrorCategory.CertificateError;
					report.ErrorID = (uint)ErrorID.CertificateExpired;

					if (list.ErrorReceived != null)
					{
						list.ErrorReceived(report);
					}
					ret = false;
					break;
				
				default: //other error condition, set return value to false
					ret = false;
					break;
			}
			return ret;
		}

		/// <summary>
		/// Returns false for a null certificate or chain, or when no chain element compares equal
		/// with ==.
		/// </summary>
		private static bool CheckCert(X509Certificate cert, X509Chain chain)
		{
			if (cert == null || chain == null)
				return false;

			foreach (var chaincert in chain)
			{
				if (cert == chaincert)
				{
					return true;
				}
			}
			return false;
		}
	}
}
