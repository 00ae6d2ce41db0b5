/*
 * Runs a one-client-at-a-time TLS (or plain TCP) server on a background thread. StartListner
 * stores the configuration and mode, stops any running instance and starts Listen, which binds a
 * port chosen by the OS and accepts clients in a loop. In secure mode each connection is
 * authenticated with a PFX certificate decoded from the configuration. It must then pass mutual
 * authentication, TLS 1.0 and a 256-bit cipher strength. Received bytes are reassembled into
 * messages and raised as packets through PacketRecived, while failures raise ErrorReceived and
 * stop the server. The shared _stop flag links the thread, ShutdownServer, IsServerRunning and
 * getPortNumber.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Net.Security;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using Pritatro.Common.CustomException;
using SSLManagerError;
using SSLMangrComp.Packets;

namespace SSLMangrComp.ConnectionLayer
{
    /// <summary>
    /// Native Windows TLS listener.
    /// </summary>
    public sealed class NativeTlsServerListener : IServerListener
    {
        /// <summary>
        /// ErrorID values raised by Listen, each reported together with the ErrorCategory set
        /// beside it.
        /// </summary>
        private const SSLManagerErrorCode ListenerThreadFailedErrorId = (SSLManagerErrorCode)1069;
        private const SSLManagerErrorCode TlsProtocolFailedErrorId = (SSLManagerErrorCode)1070;
        private const SSLManagerErrorCode MutualAuthenticationFailErrorId = (SSLManagerErrorCode)1074;
        private const SSLManagerErrorCode CipherStrengthFailErrorId = (SSLManagerErrorCode)1075;

        /// <summary>
        /// Starts true so the server reads as not running until Listen clears it; ShutdownServer
        /// sets it back, and both the accept loop and the read loop test it.
        /// </summary>
        private bool _stop = true;
        private readonly object _shutdownLock = new object();
        private readonly object _listenLock = new object();
        private Thread _lsnrThread;
        private TcpListener _listener;
        private TcpClient _client;
        private SslStream _sslStream;
        private SecureServerConfiguration _serverConfiguration;
        private SubscriptionType _lMode;

        public event PacketRecivedHandle PacketRecived;
        public event ErrorReceivedHandle ErrorReceived;

        public void StartListner(IPAddress pnIpAddress, SecureServerConfiguration secureServerConfig, SubscriptionType lMode)
        {
            _serverConfiguration = secureServerConfig;
            _lMode = lMode;
            // Closes any previous listener, stream and client before a new thread starts; it does
            // nothing when the server is not running.
            ShutdownServer();
            _lsnrThread = new Thread(Listen);
            _lsnrThread.Start();
            // getPortNumber returns 0 until the new thread has cleared _stop; the caller is held
            // for 500 ms after the thread starts.
            Thread.Sleep(500);
        }

        public void StartListner(int port)
        {
            // Only the overload taking an address and configuration is supported; this one always
            // throws.
            throw new NotSupportedException();
        }

        private void Listen()
        {
            X509Certificate2 clientCert = null;
            var errInst = new ErrorReport();
            try
            {
                lock (_listenLock)
                {
                    _stop = false;
                    // Port 0 lets the operating system pick a free port, which getPortNumber reads
                    // back from LocalEndpoint; at most 5 pending connections are queued.
                    _listener = new TcpListener(IPAddress.Any, 0);
                    _listener.Start(5);

                    if (_lMode == SubscriptionType.Secure
                        && _serverConfiguration != null
                        && !string.IsNullOrEmpty(_serverConfiguration.ClientCertificate)
                        && !string.IsNullOrEmpty(_serverConfiguration.ClientKeyPassphrase))
                    {
                        // Loaded once per Listen call, and only when both the Base64 PFX and its
                        // passphrase are non-empty, then used as the server certificate for every
                        // later handshake. Malformed Base64 throws here and reaches the outer
                        // catch.
                        clientCert = CertificateLoader.LoadPfxCertificate(
                            Convert.FromBase64String(_serverConfiguration.ClientCertificate),
                            _serverConfiguration.ClientKeyPassphrase);
                    }

                    var readBuffer = new byte[1024];
                    var msgBuffer = new MessageBuffer(2048);

                    while (!_stop)
                    {
                        _client = _listener.AcceptTcpClient();
                        // leaveInnerStreamOpen is false, so closing the SslStream also closes the
                        // client's network stream.
                        _sslStream = new SslStream(_client.GetStream(), false,
                            ValidateRemoteCert, ClientCertificateSelectionCallback);
                        // Reads or writes blocked longer than 10 seconds throw; in the read loop
                        // such a throw counts as end of data.
                        _sslStream.ReadTimeout = 10000;
                        _sslStream.WriteTimeout = 10000;

                        if (_lMode == SubscriptionType.Secure
                            && _serverConfiguration != null
                            && clientCert != null)
                        {
                            // Requires a client certificate and TLS 1.0, without revocation
                            // checking. This call sits outside the inner try, so a failed
                            // handshake reaches the outer catch and is reported as a
                            // link-establishment error.
                            _sslStream.AuthenticateAsServer(clientCert, true,
                                SslProtocols.Tls, false);
                        }

                        try
                        {
                            // Each failed check reports its own error id, shuts the server down
                            // and returns, ending the thread instead of waiting for another
                            // client.
                            if (_lMode == SubscriptionType.Secure
                                && _serverConfiguration != null)
                            {
                                if (!_sslStream.IsMutuallyAuthenticated)
                                {
                                    errInst.ErrorID = MutualAuthenticationFailErrorId;
                                    errInst.ErrCat = (uint)ErrorCategory.ProtocolError;
                                    ErrorReceived?.Invoke(errInst);
                                    ShutdownServer();
                                    return;
                                }
                                if (_sslStream.SslProtocol != SslProtocols.Tls)
                                {
                                    errInst.ErrorID = TlsProtocolFailedErrorId;
                                    errInst.ErrCat = (uint)ErrorCategory.ProtocolError;
                                    ErrorReceived?.Invoke(errInst);
                                    ShutdownServer();
                                    return;
                                }
                                // CipherStrength is in bits: a 128-bit suite fails here, a 256-bit
                                // one passes.
                                if (_sslStream.CipherStrength < 256)
                                {
                                    errInst.ErrCat = (uint)ErrorCategory.ProtocolError;
                                    errInst.ErrorID = CipherStrengthFailErrorId;
                                    ErrorReceived?.Invoke(errInst);
                                    ShutdownServer();
                                    return;
                                }
                            }

                            // Any positive start value lets the loop run; afterwards count holds
                            // the bytes last read, and 0 ends the loop.
                            var count = 10000;
                            System.IO.Stream stream = _lMode == SubscriptionType.Secure ? _sslStream : _client.GetStream();
                            while (!_stop && count > 0)
                            {
                                // Any read exception, including the 10-second timeout, becomes 0,
                                // ending this connection without reaching the catch blocks below.
                                try { count = stream.Read(readBuffer, 0, readBuffer.Length); }
                                catch (Exception) { count = 0; }

                                if (count > 0)
                                {
                                    // Appends the new bytes, then takes out every complete message
                                    // now available; msgBuffer is created once per Listen, so it
                                    // is shared by successive clients.
                                    msgBuffer.Add(readBuffer, count);
                                    byte[] message;
                                    while ((message = msgBuffer.GetReliableNotifyMessage()) != null)
                                    {
                                        // With no subscriber the message is skipped without
                                        // building a packet.
                                        if (PacketRecived == null) continue;
                                        var packet = PacketFactory.GetPacket(message, 2);
                                        packet.IsPacketRecived = true;
                                        PacketRecived(packet);
                                        continue;
                                    }
                                }
                                else
                                {
                                    // End of data or a failed read closes the SslStream and the
                                    // client stream under it; the outer loop then accepts the next
                                    // client.
                                    _sslStream.Close();
                                }
                            }
                        }
                        catch (CommonException)
                        {
                            errInst.ErrCat = (uint)ErrorCategory.ProtocolError;
                            errInst.ErrorID = TlsProtocolFailedErrorId;
                            ErrorReceived?.Invoke(errInst);
                            ShutdownServer();
                        }
                        catch (Exception)
                        {
                            errInst.ErrCat = (uint)ErrorCategory.ProtocolError;
                            errInst.ErrorID = TlsProtocolFailedErrorId;
                            ErrorReceived?.Invoke(errInst);
                            ShutdownServer();
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Failures outside the per-connection try, such as certificate loading, binding,
                // accepting or the handshake, are reported as link-establishment errors.
                errInst.ErrCat = (uint)ErrorCategory.LinkEstablishmentError;
                errInst.ErrorID = ListenerThreadFailedErrorId;
                ErrorReceived?.Invoke(errInst);
                ShutdownServer();
            }
        }

        public bool IsServerRunning() => !_stop;

        public void ShutdownServer()
        {
            // The lock and running check mean only the first of several calls closes the stream,
            // client and listener. Stopping the listener makes a blocked accept throw, and the
            // thread reference is dropped, not joined.
            lock (_shutdownLock)
            {
                if (IsServerRunning())
                {
                    _stop = true;
                    _sslStream?.Close();
                    _client?.Close();
                    _listener?.Stop();
                    _lsnrThread = null;
                }
            }
        }

        public int getPortNumber()
        {
            // Returns 0 when stopped or when the endpoint is not an IPEndPoint; otherwise it
            // returns the port the OS assigned.
            if (!IsServerRunning()) return 0;
            if (!(_listener.LocalEndpoint is IPEndPoint endpoint)) return 0;
            return endpoint.Port;
        }

        public void RegisterIncomingPacketHandler(PacketRecivedHandle hdl) => PacketRecived += hdl;

        public void RegisterIncomingErrorHandler(ErrorReceivedHandle hdl) => ErrorReceived += hdl;

        public X509Certificate ClientCertificateSelectionCallback(
            object sender, string targetHost,
            X509CertificateCollection localCerts,
            X509Certificate remoteCert,
            string[] acceptableIssuers)
        {
            // With no issuer list the first local certificate is offered, or null if there is
            // none. Otherwise the first local certificate whose Issuer matches an acceptable
            // issuer by exact ordinal comparison is chosen, so "CN=Root A" does not match "cn=Root
            // A".
            if (acceptableIssuers.Length == 0)
                return localCerts.Count > 0 ? localCerts[0] : null;

            foreach (X509Certificate cert in localCerts)
            {
                if (acceptableIssuers.Any(issuer =>
                    string.Compare(cert.Issuer, issuer, StringComparison.Ordinal) == 0))
                    return cert;
            }
            return null;
        }

        public bool ValidateRemoteCert(
            object sender,
            X509Certificate certificate,
            X509Chain chain,
            SslPolicyErrors sslPolicyErrors)
        {
            // A missing certificate fails the handshake, and because client certificates are
            // required, clients that send none are rejected. Otherwise CertificateValidator
            // decides, given the chain and the policy errors.
            if (certificate == null) return false;
            return CertificateValidator.ValidateRemoteCertificate(
                new X509Certificate2(certificate), chain, sslPolicyErrors);
        }
    }
}
