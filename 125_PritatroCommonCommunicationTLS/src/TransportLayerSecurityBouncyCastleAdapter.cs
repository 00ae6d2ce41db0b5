/*
 * Adapts a communication pipe to TLS through BouncyCastle and can act as a client or as a server.
 * Initialize stores the authentication materials and fixes the role once: a certificate entry
 * whose Mode is SERVER gives a server protocol, and anything else gives a client protocol.
 * SetProtocolVersion has to run before Connect or Accept. Those two build the client or server
 * peer for a numeric security mode, and the mode decides both the cipher suite list and which
 * credentials are loaded. After the handshake, data moves through the protocol's stream.
 * Initialize, send, receive, copy and close failures become CommonCommunicationException codes,
 * while client handshake TlsExceptions go through a security exception handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.CommunicationPipe;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Tls;
using Org.BouncyCastle.Security;
using CommonCommunicationError;
using CommonCommunicationErrorCode = CommonCommunicationError.CommonCommunicationErrorCode;

namespace Pritatro.Common.Communication.TLS
{
    internal class TransportLayerSecurityBouncyCastleAdapter : ITransportLayerSecurity
    {
        private readonly ICommunicationPipe _transportLayer;
        /// <summary>
        /// The whole list is kept, and each path later picks certificate or PSK entries out of it
        /// by CERTTYPE.
        /// </summary>
        private List<AuthenticationMaterials> _authenticationMaterials;
        private ProtocolVersion _minProtocolVersion;
        private ProtocolVersion _maxProtocolVersion;
        private TlsProtocol _tlsProtocol;
        /// <summary>
        /// Both flags are used only on the server path, where they configure the cipher factory
        /// given to the server peer.
        /// </summary>
        private bool _openSslCompatibilityMode;
        private bool _addExtraPadBlocksBasedOnVersion;

        public TransportLayerSecurityBouncyCastleAdapter(ICommunicationPipe pipe)
        {
            _transportLayer = pipe;

            // Both bounds default to TLS 1.0 until SetProtocolVersion is called.
            _minProtocolVersion = ProtocolVersion.TLSv10;
            _maxProtocolVersion = ProtocolVersion.TLSv10;
        }

        public void Initialize(List<AuthenticationMaterials> cert)
        {
            try
            {
                _authenticationMaterials = cert;
                // The role is decided here from the materials, and from then on Connect only works
                // for a client-role instance and Accept only for a server-role one.
                _tlsProtocol = CreateTlsProtocol(GetAuthenticationMaterials(), _transportLayer);
            }
            catch
            {
                // Every exception, whatever its type, is replaced by CONNECTION_ERROR, and the
                // original exception is not attached.
                throw new CommonCommunicationException(CommonCommunicationErrorCode.CONNECTION_ERROR);
            }
        }

        public void Connect(int secMode, ISecurityExceptionHandler handler = null)
        {
            if (_tlsProtocol is TlsClientProtocol)
            {
                try
                {
                    // The client peer receives only the maximum version; _minProtocolVersion plays
                    // no part on this path.
                    var tlsClient = CreateTlsClient(_maxProtocolVersion, GetAuthenticationMaterials(), secMode);
                    ((TlsClientProtocol) _tlsProtocol)?.Connect(tlsClient);
                }
                catch (TlsException e)
                {
                    if (handler == null)
                        handler = new SecurityExceptionHandler();

                    // Without a handler a default SecurityExceptionHandler is used, and the
                    // exception it returns is thrown. Exceptions that are not TlsException pass
                    // through unchanged.
                    throw handler.HandleException(e);
                }
            }
            else
            {
                // Calling Connect on a server-role instance, or before Initialize when
                // _tlsProtocol is still null, throws NotSupportedException.
                throw new NotSupportedException();
            }
        }

        public void Accept(int secMode, Action<System.Security.Cryptography.X509Certificates.X509Certificate> validateClientCertificate = null)
        {
            if (_tlsProtocol is TlsServerProtocol)
            {
                // Unlike Connect, Accept translates no exceptions, so loading and handshake errors
                // reach the caller exactly as thrown.
                var tlsServer = CreateTlsServer(_minProtocolVersion, _maxProtocolVersion, GetAuthenticationMaterials(),
                    secMode, new TlsCipherFactory(_openSslCompatibilityMode, _addExtraPadBlocksBasedOnVersion), validateClientCertificate);

                ((TlsServerProtocol) _tlsProtocol)?.Accept(tlsServer);
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        public int SendData(byte[] buffer, int len)
        {
            try
            {
                _tlsProtocol.Stream.Write(buffer, 0, len);
                // Stream.Write either accepts all len bytes or throws, so len is reported as the
                // number of bytes sent.
                return len;
            }
            catch
            {
                throw new CommonCommunicationException(CommonCommunicationErrorCode.SEND_ERROR);
            }
        }

        public bool SendData(byte[] buffer, int len, TimeSpan timeout, CancellationToken token)
        {
            try
            {
                // Returns false if the write has not finished within timeout; the write is not
                // cancelled then. Cancellation or a fault shows up as an AggregateException from
                // Wait and is mapped to SEND_ERROR.
                return _tlsProtocol.Stream.WriteAsync(buffer, 0, len, token).Wait(timeout);
            }
            catch
            {
                throw new CommonCommunicationException(CommonCommunicationErrorCode.SEND_ERROR);
            }
        }

        public int ReceiveData(byte[] buffer, int len)
        {
            try
            {
                // May return fewer than len bytes; 0 means the TLS stream has ended.
                return _tlsProtocol.Stream.Read(buffer, 0, len);
            }
            catch
            {
                throw new CommonCommunicationException(CommonCommunicationErrorCode.RECEIVE_ERROR);
            }
        }

        public Task<int> ReceiveData(byte[] buffer, int len, TimeSpan timeout, CancellationToken token, out bool completed)
        {
            try
            {
                // The task is returned even when the wait times out, so the caller can keep
                // waiting on it; completed reports whether it finished within timeout, and a fault
                // during the wait becomes RECEIVE_ERROR.
                var result = _tlsProtocol.Stream.ReadAsync(buffer, 0, len, token);
                completed = result.Wait(timeout);
                return result;
            }
            catch
            {
                throw new CommonCommunicationException(CommonCommunicationErrorCode.RECEIVE_ERROR);
            }
        }

        public void Uninitialize()
        {
            try
            {
                // If Initialize was never called, _tlsProtocol is null here and the resulting
                // exception is reported as DISCONNECT_ERROR.
                _tlsProtocol.Close();
            }
            catch
            {
                throw new CommonCommunicationException(CommonCommunicationErrorCode.DISCONNECT_ERROR);
            }
        }

        public void SetProtocolVersion(TlsProtocolVersion tlsProtocolVersion, bool enableOpenSslCompatibilityMode = false)
        {
            // The single-version form sets equal minimum and maximum and leaves extra pad blocks
            // off.
            SetProtocolVersion(tlsProtocolVersion, tlsProtocolVersion, enableOpenSslCompatibilityMode);
        }

        public void SetProtocolVersion(TlsProtocolVersion minTlsProtocolVersion, TlsProtocolVersion maxTlsProtocolVersion,
            bool enableOpenSslCompatibilityMode = false,
            bool addExtraPadBlocksBasedOnVersion = false)
        {
            // ConvertProtocolVersion throws for anything other than TLSv1 and TLSv12; if only the
            // maximum is invalid, the minimum has already been updated by then.
            _minProtocolVersion = ConvertProtocolVersion(minTlsProtocolVersion);
            _maxProtocolVersion = ConvertProtocolVersion(maxTlsProtocolVersion);
            _openSslCompatibilityMode = enableOpenSslCompatibilityMode;
            _addExtraPadBlocksBasedOnVersion = addExtraPadBlocksBasedOnVersion;
        }

        public bool CopyData(HttpContent content, TimeSpan timeout)
        {
            try
            {
                // Returns false on timeout without cancelling the copy; errors inside the wait are
                // reported as SEND_ERROR.
                return content.CopyToAsync(_tlsProtocol.Stream).Wait(timeout);
            }
            catch
            {
                throw new CommonCommunicationException(CommonCommunicationErrorCode.SEND_ERROR);
            }
        }

        private Org.BouncyCastle.Crypto.Tls.TlsServer CreateTlsServer(ProtocolVersion minProtocolVersion, ProtocolVersion maxProtocolVersion,
            List<AuthenticationMaterials> authenticationMaterials, int secMode, Org.BouncyCastle.Crypto.Tls.TlsCipherFactory cipherFactory, Action<System.Security.Cryptography.X509Certificates.X509Certificate> validateClientCertificate = null)
        {
            // The suite list is computed before the mode check. Modes 4 and 16 build a server,
            // while 1, 2, 3, 8 and 32 reach NotImplementedException; a value such as 5 fails
            // earlier with ArgumentException from ConvertCipherSuite.
            int[] cipherSuite = ConvertCipherSuite(secMode);

            switch (secMode)
            {
                case 4:
                    return CreateTlsServer(minProtocolVersion, maxProtocolVersion,
                        GetCertificateBasedAuthMaterial(ref authenticationMaterials), cipherSuite, cipherFactory, validateClientCertificate);
                case 16:
                    return CreateTlsRsaPskServer(minProtocolVersion, maxProtocolVersion, authenticationMaterials, cipherSuite, cipherFactory, validateClientCertificate);
                default:
                    throw new NotImplementedException();
            }
        }

        private static Org.BouncyCastle.Crypto.Tls.TlsServer CreateTlsServer(ProtocolVersion minProtocolVersion, ProtocolVersion maxProtocolVersion,
            AuthenticationMaterials authenticationMaterials, int[] cipherSuites, Org.BouncyCastle.Crypto.Tls.TlsCipherFactory cipherFactory, Action<System.Security.Cryptography.X509Certificates.X509Certificate> validateClientCertificate = null)
        {
            Certificate certificate;
            AsymmetricKeyParameter privateKey;
            // Loads the server certificate chain and private key from the PFX file named in the
            // material.
            GetPfxServerCertificateAndAsymmetricKey(ref authenticationMaterials, out certificate, out privateKey);
            return new TlsServer(certificate, privateKey, cipherSuites, minProtocolVersion, maxProtocolVersion, cipherFactory)
            {
                NotifyClientVersionAction = validateClientCertificate
            };
        }

        private static Org.BouncyCastle.Crypto.Tls.TlsServer CreateTlsRsaPskServer(ProtocolVersion minProtocolVersion, ProtocolVersion maxProtocolVersion,
            List<AuthenticationMaterials> authenticationMaterials, int[] cipherSuites, Org.BouncyCastle.Crypto.Tls.TlsCipherFactory cipherFactory, Action<System.Security.Cryptography.X509Certificates.X509Certificate> validateClientCertificate = null)
        {
            Certificate serverCertificate;
            AsymmetricKeyParameter privateKey;
            TlsPskIdentityManager pskIdentityManager = null;

            // A certificate is mandatory for mode 16 on the server: a missing CERTIFICATE entry
            // throws ArgumentException during loading, even if only PSK suites would be chosen.
            AuthenticationMaterials authenticationMaterial= GetCertificateBasedAuthMaterial(ref authenticationMaterials);
            GetPfxServerCertificateAndAsymmetricKey(ref authenticationMaterial, out serverCertificate, out privateKey);

            //If no PSK found then server will still send a Cert with RSAPSK
            if (PskExists(ref authenticationMaterials))
            {
                // The manager receives the full list, not just the PSK entries. PskExists would
                // throw on a null list, but a null list has already failed during certificate
                // loading above.
                pskIdentityManager = new TlsAdvPskIdentityManager(authenticationMaterials);
            }

            return new TlsRsaPskServer(pskIdentityManager, serverCertificate, privateKey,
                cipherSuites, minProtocolVersion, maxProtocolVersion, cipherFactory)
            {
                NotifyClientVersionAction = validateClientCertificate
            };
        }

        private static void GetPfxServerCertificateAndAsymmetricKey(ref AuthenticationMaterials authenticationMaterials, out Certificate serverCertificate, out AsymmetricKeyParameter asymmetricKeyParameter)
        {
            serverCertificate = null;
            asymmetricKeyParameter = null;

            if (authenticationMaterials != null)
            {
                // CERT_FILE and CERT_PSWD are byte buffers decoded as ASCII up to their stated
                // lengths, and the Password object is disposed as soon as loading returns.
                string pfxFilePath = Encoding.ASCII.GetString(authenticationMaterials.CERT_FILE, 0, authenticationMaterials.CERT_FILE_LEN);

                using (var password = new Password(Encoding.ASCII.GetChars(authenticationMaterials.CERT_PSWD, 0, authenticationMaterials.CERT_PSWD_LEN)))
                {
                    CertificateUtilities.LoadPfxCertificateFile(pfxFilePath, password, out serverCertificate, out asymmetricKeyParameter);
                }
            }
            else
            {
                throw new ArgumentException();
            }
        }

        private Org.BouncyCastle.Crypto.Tls.TlsClient CreateTlsClient(ProtocolVersion protocolVersion,
            List<AuthenticationMaterials> authenticationMaterials, int secMode)
        {
            // Every mode that ConvertCipherSuite accepts has a case below, so an invalid mode
            // throws ArgumentException there before the switch runs.
            int[] cipherSuite = ConvertCipherSuite(secMode);

            switch (secMode)
            {
                case 1:
                case 2:
                case 3:
                    // Pre shared key
                    return CreateTlsPskClient(protocolVersion, authenticationMaterials, cipherSuite);
                case 4:
                    return CreateTlsClient(protocolVersion, GetCertificateBasedAuthMaterial(ref authenticationMaterials), cipherSuite);
                case 8:
                case 16:
                    // Modes 8 and 16 share the RSA-PSK client and differ only in suites: 8 offers
                    // two PSK suites, while 16 adds an RSA suite and an ECDHE_PSK suite.
                    return CreateTlsRsaPskClient(protocolVersion, authenticationMaterials, cipherSuite);
                case 32:
                    return CreateMkzTlsPskClient(protocolVersion, authenticationMaterials, cipherSuite);
                default:
                    throw new ArgumentException();
            }
        }

        private static TlsClient CreateTlsClient(ProtocolVersion protocolVersion, AuthenticationMaterials authenticationMaterials, int[] cipherSuites)
        {
            Certificate certificate;
            AsymmetricKeyParameter publicKey;

            // Client certificate material comes from the string fields CERTIFICATE_FILE,
            // PUBLIC_KEY and PASSWORD, unlike the server path, which reads the CERT_FILE and
            // CERT_PSWD byte buffers.
            string cert = authenticationMaterials.CERTIFICATE_FILE;
            string publicKeyPath = authenticationMaterials.PUBLIC_KEY;

            using (var password = new Password(authenticationMaterials.PASSWORD))
            {
                CertificateUtilities.LoadCertificate(cert, password, publicKeyPath, out certificate, out publicKey);
            }

            return new TlsClient(certificate, publicKey, cipherSuites, protocolVersion);
        }

        private static TlsPskClient CreateTlsPskClient(ProtocolVersion protocolVersion, List<AuthenticationMaterials> authenticationMaterialsList, int[] cipherSuites)
        {
            // The PSK identity is built from the whole materials list, not from a single entry.
            return new TlsPskClient(new CustomTlsPskIdentity(authenticationMaterialsList), cipherSuites, protocolVersion);
        }

        private static TlsPskClient CreateMkzTlsPskClient(ProtocolVersion protocolVersion, List<AuthenticationMaterials> authenticationMaterialsList, int[] cipherSuites)
        {
            return new TlsPskClient(new MkzTlsPskIdentity(authenticationMaterialsList), cipherSuites, protocolVersion);
        }

        private static TlsRsaPskClient CreateTlsRsaPskClient(ProtocolVersion protocolVersion, List<AuthenticationMaterials> authenticationMaterials, int[] cipherSuites)
        {
             Certificate certificate = null;
             AsymmetricKeyParameter publicKey = null;

            AuthenticationMaterials authenticationMaterialForCertificate =
                GetCertificateBasedAuthMaterial(ref authenticationMaterials);

            // With no CERTIFICATE entry the client is still created, and the null certificate and
            // key are passed as they are to its authentication object.
            if (authenticationMaterialForCertificate != null)
            {
                string cert = authenticationMaterialForCertificate.CERTIFICATE_FILE;
                string publicKeyPath = authenticationMaterialForCertificate.PUBLIC_KEY;

                using (var password = new Password(authenticationMaterialForCertificate.PASSWORD))
                {
                    CertificateUtilities.LoadCertificate(cert, password, publicKeyPath, out certificate, out publicKey);
                }
            }

            return new TlsRsaPskClient(new TlsAdvPskIdentity(authenticationMaterials), certificate, publicKey,
                cipherSuites,
                protocolVersion);
        }

        private static TlsProtocol CreateTlsProtocol(List<AuthenticationMaterials> authenticationMaterials, ICommunicationPipe pipe)
        {
            // The server role needs a CERTIFICATE entry whose Mode is SERVER; a null list, a
            // missing certificate entry or any other Mode produces a client.
            if (GetCertificateBasedAuthMaterial(ref authenticationMaterials)?.Mode == SecurityEndpointMode.SERVER)
            {
                return new TlsServerProtocol(GetStream(pipe), new SecureRandom());
            }
            else
            {
                return new TlsClientProtocol(GetStream(pipe), new SecureRandom());
            }
        }

        private List<AuthenticationMaterials> GetAuthenticationMaterials()
        {
            return _authenticationMaterials;
        }

        private static System.IO.Stream GetStream(ICommunicationPipe pipe)
        {
            // Uses the pipe's own stream when it has one, and otherwise wraps the pipe in a stream
            // adapter.
            return pipe.GetStream() ?? new CommunicationPipeAdapter(pipe);
        }

        internal int[] ConvertCipherSuite(int cipherSuite)
        {
            // The role is read from the protocol created in Initialize; before Initialize this is
            // false, so the client suite lists are returned.
            var isServer = _tlsProtocol is TlsServerProtocol;
            return ConvertCipherSuite(cipherSuite, isServer);
        }

        internal static int[] ConvertCipherSuite(int cipherSuite, bool isServer)
        {
            // Modes are matched exactly rather than as flags: 3 has its own case, but a
            // combination such as 6 throws ArgumentException.
            switch (cipherSuite)
            {
                case 2:
                    return new[] { (int)CipherSuite.TLS_PSK_WITH_NULL_SHA };
                case 1:
                    return new[] { (int)CipherSuite.TLS_PSK_WITH_AES_128_CBC_SHA };
                case 3:
                    // Mode 3 offers the suites of modes 1 and 2 together, plus a NULL-cipher PSK
                    // suite with SHA-256.
                    return new[] { (int)CipherSuite.TLS_PSK_WITH_AES_128_CBC_SHA, (int)CipherSuite.TLS_PSK_WITH_NULL_SHA, (int)CipherSuite.TLS_PSK_WITH_NULL_SHA256 };
                case 4:
                    return new[] { (int)CipherSuite.TLS_RSA_WITH_AES_128_CBC_SHA, (int)CipherSuite.TLS_RSA_WITH_AES_256_CBC_SHA256, (int)CipherSuite.TLS_RSA_WITH_AES_256_GCM_SHA384, (int)CipherSuite.TLS_ECDH_RSA_WITH_AES_256_GCM_SHA384, (int)CipherSuite.TLS_ECDH_RSA_WITH_AES_256_CBC_SHA384, (int)CipherSuite.TLS_ECDH_ECDSA_WITH_AES_256_GCM_SHA384, (int)CipherSuite.TLS_ECDH_ECDSA_WITH_AES_256_CBC_SHA384, (int)CipherSuite.TLS_DHE_RSA_WITH_AES_256_CBC_SHA256, (int)CipherSuite.TLS_DHE_RSA_WITH_AES_256_GCM_SHA384, (int)CipherSuite.TLS_ECDHE_RSA_WITH_AES_256_GCM_SHA384, (int)CipherSuite.TLS_ECDHE_ECDSA_WITH_AES_256_GCM_SHA384, (int)CipherSuite.TLS_ECDHE_ECDSA_WITH_AES_256_CBC_SHA384 };
                case 8:
                    return new[] { (int)CipherSuite.TLS_PSK_WITH_AES_128_CBC_SHA, (int)CipherSuite.TLS_PSK_WITH_AES_256_CBC_SHA };
                case 16:
                    // On the server, mode 16 leaves out ECDHE_PSK, which matches TlsRsaPskServer,
                    // whose key exchange handles only RSA and plain PSK; the client list keeps it.
                    if (isServer)
                    {
                        return new[] { (int)CipherSuite.TLS_PSK_WITH_AES_128_CBC_SHA, (int)CipherSuite.TLS_PSK_WITH_AES_256_CBC_SHA, (int)CipherSuite.TLS_RSA_WITH_AES_256_CBC_SHA256 };
                    }
                    return new[] { (int)CipherSuite.TLS_PSK_WITH_AES_128_CBC_SHA, (int)CipherSuite.TLS_PSK_WITH_AES_256_CBC_SHA, (int)CipherSuite.TLS_RSA_WITH_AES_256_CBC_SHA256, (int)CipherSuite.TLS_ECDHE_PSK_WITH_AES_256_CBC_SHA384 };
                case 32:
                    return new[] { (int)CipherSuite.TLS_PSK_WITH_AES_256_CBC_SHA, (int)CipherSuite.TLS_ECDHE_PSK_WITH_AES_256_CBC_SHA384 };
                default:
                    throw new ArgumentException();
            }
        }

        internal static ProtocolVersion ConvertProtocolVersion(TlsProtocolVersion tlsProtocolVersion)
        {
            // Any value other than TLSv1 or TLSv12 throws ArgumentException.
            switch (tlsProtocolVersion)
            {
                case TlsProtocolVersion.TLSv1:
                    return ProtocolVersion.TLSv10;
                case TlsProtocolVersion.TLSv12:
                    return ProtocolVersion.TLSv12;
                default:
                    throw new ArgumentException();
            }
        }

        internal static AuthenticationMaterials GetCertificateBasedAuthMaterial(ref List<AuthenticationMaterials> authenticationMaterials)
        {
            // The first CERTIFICATE entry wins when there are several; a null list or no match
            // gives null. The ref parameter is never written.
            return authenticationMaterials?.FirstOrDefault(authm => authm.CERTTYPE == AuthenticationType.CERTIFICATE);
        }

        internal static AuthenticationMaterials GetPskBasedAuthMaterial(ref List<AuthenticationMaterials> authenticationMaterials)
        {
            // Same lookup as above for PSK entries, with the same null handling.
            return authenticationMaterials?.FirstOrDefault(authm => authm.CERTTYPE == AuthenticationType.PSK);
        }

        internal static bool PskExists(ref List<AuthenticationMaterials> authenticationMaterials)
        {
            // Unlike the two finders above, this throws ArgumentNullException from Any when the
            // list is null.
            return authenticationMaterials.Any(authm => authm.CERTTYPE == AuthenticationType.PSK);
        }
    }
}
