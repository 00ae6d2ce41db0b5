/*
 * Runs a TCP server on a port the operating system picks, serving one client at a time. In secure
 * mode each connection first goes through a server-side TLS handshake with client-certificate
 * checks. StartListner stops any earlier run, binds the listener and starts a thread running
 * Listen, which loads certificates when secure and then accepts clients in a loop.
 * ProcessIncomingData reassembles length-prefixed frames and hands the first complete one to
 * PacketRecived as a packet. Failures are reported through ErrorReceived and then stop the server;
 * _startStopLock keeps start and stop from overlapping.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Tls;
using Org.BouncyCastle.Security;
using SSLMangrComp.Connectors;
using SSLMangrComp.Packets;

namespace SSLMangrComp.ConnectionLayer
{
    public sealed class TLSServerListener : IServerListener
    {
        private Thread _lsnrThread;
        private TcpListener _listener;
        private readonly SecureRandom _secureRandom = new SecureRandom();
        private readonly object _startStopLock = new object();
        private bool _shuttingDown;
        /// <summary>
        /// The client currently being served, kept so that shutdown, running on another thread, can
        /// close it and unblock a pending Read; volatile so that thread sees the latest value.
        /// </summary>
        private volatile TcpClient _activeClient;
        /// <summary>
        /// Port chosen by the system at start; it is 0 before start and after shutdown.
        /// </summary>
        private int _assignedPortNumber;
        private SecureServerConfiguration _serverConfiguration;
        private SubscriptionType _lMode;
        
        public event PacketRecivedHandle PacketRecived;
        public event ErrorReceivedHandle ErrorReceived;

        public void StartListner(IPAddress pnIpAddress, SecureServerConfiguration secureServerConfig, SubscriptionType lMode)
        {
            lock (_startStopLock)
            {
                // Stops any earlier listener thread before the fields it reads are replaced.
                ShutdownServerInternal();
                _shuttingDown = false;
                _serverConfiguration = secureServerConfig;
                _lMode = lMode;
                //Server is owner of the TCP Port. Client is dynamic always.
                _listener = new TcpListener(IPAddress.Any, 0);
                
                // Port 0 lets the operating system choose a free port; the backlog of 5 limits how
                // many connections can wait to be accepted.
                _listener.Start(5);
                int portNumer = 0;
                // If the endpoint is not an IPEndPoint, the port stays 0, which getPortNumber then
                // reports.
                if (_listener.Server.LocalEndPoint is IPEndPoint ipEndP)
                {
                    portNumer = ipEndP.Port;
                }
                _assignedPortNumber = portNumer;

                _lsnrThread = new Thread(Listen);
                _lsnrThread.Start();
            }
        }

        public void StartListner(int port)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The listener loop
        /// </summary>
        private void Listen()
        {
            Certificate certificate = null;
            AsymmetricKeyParameter key = null;
            Certificate caCertificate = null;
            Org.BouncyCastle.Crypto.Parameters.DHParameters dhParameters = null;
            System.IO.Stream stream = null;
            try
            {
                if (_lMode == SubscriptionType.Secure)
                {
                    // Certificates and keys are loaded once per listener run and reused for every
                    // connection; any exception while loading lands in the outer catch and is
                    // reported as SERVER_COMM_ERROR.
                    LoadSecurityParameters(out certificate, out key, out caCertificate, out dhParameters);
                }

                while (true)
                {
                    //Check if we need to quit
                    if (_shuttingDown || _listener.Server.LocalEndPoint == null)
                        break;

                    //Wait for a connection
                    using (TcpClient client = _listener.AcceptTcpClient())
                    {
                        // Published so ShutdownServerInternal can close this connection while this
                        // thread is blocked reading from it.
                        _activeClient = client;
                        //Plain net stream
                        stream = new OpenSslCompatibleNetworkStream(client.GetStream(), false);
                        if (_lMode == SubscriptionType.Secure)
                        {
                            try
                            {
                                //Create a server
                                BcTlsServer server = new BcTlsServer(certificate, caCertificate, key, dhParameters);
                                //Create an TLS server protocol
                                BcTlsServerProtocol serverProtocol = new BcTlsServerProtocol(stream, _secureRandom);
                                //Authenticate client. The handshake will occur at this point
                                serverProtocol.Accept(server);
                                //Get decrypted stream
                                stream = serverProtocol.Stream;
                                // Read incoming data. This will run the communication layer until a message gets received
                                ProcessIncomingData(stream);
                                // Reached only after ProcessIncomingData returns: one message was
                                // delivered, the peer closed, a read failed, or an error was
                                // already reported.
                                serverProtocol.Close();
                            }
                            catch (TlsFatalAlert e)
                            {
                                // Maps the TLS alert raised during the handshake, including those
                                // thrown by BcTlsServer's certificate checks, to an error category
                                // and code, then stops the server.
                                switch (e.AlertDescription)
                                {
                                    case AlertDescription.no_certificate:
                                        ShutdownWithError(ErrorCategory.CertificateError, SSLManagerError.SSLManagerErrorCode.SERVER_ERROR_CERTIFICATE_UNSUPPORTED);
                                        break;
                                    case AlertDescription.bad_certificate:
                                    case AlertDescription.certificate_expired:
                                    case AlertDescription.certificate_unknown:
                                    case AlertDescription.certificate_unobtainable:
                                        ShutdownWithError(ErrorCategory.ProtocolError, SSLManagerError.SSLManagerErrorCode.IsNotMutuallyAuthenticated);
                                        break;
                                    case AlertDescription.internal_error:
                                        ShutdownWithError(ErrorCategory.ProtocolError, SSLManagerError.SSLManagerErrorCode.UNEXPECTED_SSL_CONN_ERROR);
                                        break;
                                    default:
                                        ShutdownWithError(ErrorCategory.ProtocolError, SSLManagerError.SSLManagerErrorCode.SSL_HANDSHOKE_PROBLEM);
                                        break;
                                }

                                // Leaves Listen entirely, so no further clients are accepted after
                                // a failed handshake; the finally block still closes the stream.
                                return;
                            }
                        }
                        else
                        {
                            // Read incoming data. This will run the communication layer until a message gets received
                            ProcessIncomingData(stream);
                        }
                    }
                }
            }
            catch (Exception)
            {
                //Handle communication errors gracefully by just terminating the loop.
                if (!_shuttingDown)
                    ShutdownWithError(ErrorCategory.LinkEstablishmentError, SSLManagerError.SSLManagerErrorCode.SERVER_COMM_ERROR);
            }
            finally
            {
                // Close the network stream
                stream?.Close();
            }
        }

        /// <summary>
        /// Reads chunks of up to 1024 bytes into a 2048-byte ring buffer and pulls out frames whose
        /// first two bytes give the body length in machine byte order. A frame is complete once
        /// length + 2 bytes are buffered, so a length field of 10 waits for 12 bytes. With a
        /// handler registered, the first complete frame becomes a packet and the method returns,
        /// ending reading for this connection. With no handler, frames are drained and dropped.
        /// </summary>
        private void ProcessIncomingData(System.IO.Stream inputStream)
        {
            try
            {
                var buffer = new byte[1024];
                var msgbuffer = new MessageBuffer(2048);
                while (true)
                {
                    int bytesRead;
                    try
                    {
                        // A failed read means the connection is gone, including when shutdown
                        // closes the client, so reading ends quietly without reporting an error.
                        bytesRead = inputStream.Read(buffer, 0, buffer.Length);
                    }
                    catch (Exception)
                    {
                        //TCP connection has gone - either nice way through a close operation or a communication error
                        return;
                    }
                    // Zero bytes means the peer closed its side.
                    if (bytesRead <= 0)
                        //Nothing there - abort
                        return;
                    //Add the new part of the message we have received
                    msgbuffer.Add(buffer, bytesRead);
                    byte[] msg;
                    //Do we have any messages now?
                    while ((msg = msgbuffer.GetReliableNotifyMessage()) != null)
                    {
                        if (PacketRecived != null)
                        {
                            // The frame passed to PacketFactory still includes its 2-byte length
                            // prefix.
                            PacketBase packet = PacketFactory.GetPacket(msg, 2);
                            packet.IsPacketRecived = true;
                            PacketRecived(packet);
                            return;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Reached for failures outside the read, such as the exception MessageBuffer.Add
                // throws when a chunk no longer fits, or an exception from PacketFactory or a
                // handler; the server is then stopped.
                ShutdownWithError(ErrorCategory.ProtocolError, SSLManagerError.SSLManagerErrorCode.UNEXPECTED_SSL_CONN_ERROR);
            }
        }

        public bool IsServerRunning()
        {
            lock (_startStopLock)
            {
                // Stays true while the thread is still finishing, including after a stop requested
                // from inside that thread.
                return (_lsnrThread != null && _lsnrThread.IsAlive);
            }
        }

        /// <summary>
        /// Called with _startStopLock held. Setting _shuttingDown, stopping the listener and
        /// closing the active client make a blocked AcceptTcpClient or Read on the listener thread
        /// throw, and that exception is then not reported. The join is skipped when this runs on
        /// the listener thread itself, as it does from ShutdownWithError, because joining the
        /// current thread would never return.
        /// </summary>
        private void ShutdownServerInternal()
        {
            if (_lsnrThread == null)
                return;

            try
            {
                _shuttingDown = true;
                _assignedPortNumber = 0;
                _listener.Stop();
                _activeClient?.Close();
                if (_lsnrThread != Thread.CurrentThread)
                    _lsnrThread.Join();
            }
            catch (Exception)
            {
                //Do nothing
            }
            finally
            {
                // The thread field is cleared only once the thread has ended; after a stop from
                // the listener thread it stays set, and a later StartListner or stop handles it
                // again.
                if (_lsnrThread.ThreadState == ThreadState.Stopped || !_lsnrThread.IsAlive)
                {
                    _lsnrThread = null;
                }
            }
        }

        public void ShutdownServer()
        {
            lock (_startStopLock)
            {
                ShutdownServerInternal();
            }
        }

        /// <summary>
        /// Raises ErrorReceived before stopping, so handlers run on the thread that hit the error,
        /// usually the listener thread.
        /// </summary>
        private void ShutdownWithError(ErrorCategory errorCategory, SSLManagerError.SSLManagerErrorCode errorId)
        {
            ErrorReport err = new ErrorReport() {
                ErrCat = (uint)errorCategory,
                ErrorID = errorId
            };
            ErrorReceived?.Invoke(err);
            ShutdownServer();
        }

        /// <summary>
        /// Decodes the Base64 strings from the configuration in order. First the PFX yields this
        /// side's certificate and private key, opened with the passphrase. Then the CA certificate
        /// used to check clients is loaded. Last come the optional DH parameters, which stay null
        /// when not configured.
        /// </summary>
        private void LoadSecurityParameters(out Certificate cert, out AsymmetricKeyParameter key,
            out Certificate caCert, out Org.BouncyCastle.Crypto.Parameters.DHParameters dhParameters)
        {
            byte[] storedData;

            //Load own client certificate
            using (var passwordFinder = new PasswordHandler(_serverConfiguration.ClientKeyPassphrase))
            {
                storedData = Convert.FromBase64String(_serverConfiguration.ClientCertificate);
                CertificateLoader.LoadPfxCertificate(storedData, passwordFinder, out cert, out key);

            }
            //Load other party certificate
            storedData = Convert.FromBase64String(_serverConfiguration.CACertificate);

            caCert = CertificateLoader.LoadBcCertificate(storedData);

            dhParameters = null;

            if (_serverConfiguration.DHParameters != null)
            {
                dhParameters = CertificateLoader.LoadDhParams(_serverConfiguration.DHParameters);
            }
        }

        /// <summary>
        /// Returns 0 until StartListner has bound the listener, and again after shutdown.
        /// </summary>
        public int getPortNumber()
        {
            return _assignedPortNumber;
        }

        /// <summary>
        /// Registering the same handler twice makes it run twice per packet.
        /// </summary>
        public void RegisterIncomingPacketHandler(PacketRecivedHandle hdl)
        {
            PacketRecived += hdl;
        }
        public void RegisterIncomingErrorHandler(ErrorReceivedHandle hdl)
        {
            ErrorReceived += hdl;
        }
    }
}
