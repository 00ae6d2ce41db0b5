using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using SSLMangrComp.Connectors;
using OpenSSL;
using OpenSSL.Core;
using OpenSSL.SSL;
using OpenSSL.X509;

namespace SSLMangrComp.ConnectionLayer
{
    /// <summary>
    /// Client side of a mutually authenticated TLS link. After the handshake it rejects anything
    /// that is not TLS with 256-bit AES.
    /// </summary>
    class TLSClientConnector : IClientConnector
    {
        /// <summary>
        /// Static, so one socket is shared by every instance.
        /// </summary>
        static TcpClient client;
        SslStream sslStream;  
        X509Chain caChain;

        ErrorReporter ER = ErrorReporter.Instance;

        public TLSClientConnector()
        {

        }

        /// <summary>
        /// A connect without certificate material is not offered.
        /// </summary>
        public void Connect(System.Net.IPAddress pnIPAddress, int portNumber)
        {
            throw new NotSupportedException(); 
        }

        public void Connect(System.Net.IPAddress pnIPAddress, int portNumber, string CACertificateFilename, string ClientKeyFilename, string ClientKeyPassphrase, string CpiherSuite)
        {
            // Already connected? Then do nothing
            if (sslStream != null)
                return;
            try
            {
                // Create new verification list for the remote certificate
                X509List verificationList = new X509List();

                // Both arguments hold Base64 text rather than paths. The CA certificate is decoded
                // as DER and the client key as a passphrase-protected PKCS#12 blob. Bad Base64 or
                // a wrong passphrase ends in the generic catch below.
                var caCert = X509Certificate.FromDER(new BIO(Convert.FromBase64String(CACertificateFilename)));
                var clientCert = X509Certificate.FromPKCS12(new BIO(Convert.FromBase64String(ClientKeyFilename)), ClientKeyPassphrase);

                // Add client certificate to list.
                verificationList.Add(clientCert);

                // Create TCP/IP socket connection as base for the secure connection.
                client = new TcpClient(pnIPAddress.ToString(), portNumber);

                // Create SSL-Stream on top of TCP/IP socket connection.
                sslStream = new SslStream(client.GetStream(), false, ValidateRemoteCert, clientCertificateSelectionCallback);

                // The cipher list is set before the handshake so that it applies to negotiation.
                sslStream.SetCipherList(CpiherSuite); 
                // Start authentification of both sides via certificates, uses as protocol TLS
                caChain = new X509Chain(caCert.PEM);
                // caChain must be assigned before this call, because ValidateRemoteCert reads it
                // during the handshake.
                sslStream.AuthenticateAsClient(pnIPAddress.ToString(), verificationList, caChain, SslProtocols.Tls, SslStrength.All, false);

                // Abort, if there is no mutal trust between both sides.
                if (!sslStream.IsMutuallyAuthenticated)
                {
                    // Each failed check below closes the link, records its own error report and
                    // throws. The first catch passes these through unchanged.
                    ShutdownClient();
                    ER.SetErrorReportCategory(ErrorCategory.ProtocolError);
                    ER.SetErrorReportId(ErrorID.MutualAuthenticationFail);
                    throw new ClientConnectionException("failed - Stream is not mutally authenticated");
                }
                // Check whether the negotiated protocol is TLS (should never fail in OpenSsl based implementation since the option is set)
                if (sslStream.SslProtocol != SslProtocols.Tls)
                {
                    ShutdownClient();
                    ER.SetErrorReportCategory(ErrorCategory.ProtocolError);
                    ER.SetErrorReportId(ErrorID.TLSProtocolFailed);
                    throw new ClientConnectionException("failed - negotiated a non Tls connection");
                }
                
                // Check the minimum cipher length
                if (sslStream.CipherStrength < 256)
                {
                    ShutdownClient();
                    ER.SetErrorReportCategory(ErrorCategory.ProtocolError);
                    ER.SetErrorReportId(ErrorID.CipherStrengthFail);
                    throw new ClientConnectionException("failed - negotiated less that 256bit cipher"); 
                }

                // Check whether the encrpytion algorithm is AES256
                if (sslStream.CipherAlgorithm != CipherAlgorithmType.Aes256)
                {
                    ShutdownClient();
                    ER.SetErrorReportCategory(ErrorCategory.ProtocolError);
                    ER.SetErrorReportId(ErrorID.AESCipherFail);
                    throw new ClientConnectionException("failed - negotiatied cipher wasn't Aes256");
                }

            }
            catch (ClientConnectionException e)
            {
                // Rethrown as is, so the generic handler neither closes again nor overwrites the
                // specific error category and ID.
                throw e;
            }
            catch (Exception e)
            {
                // If any other error occurs, there is a error in the certificate configuration or the remote side isn't running yet,
                // so we simply shutdown the connection attempt to enable to sending of new connection requests periodically 
                ShutdownClient();
                // Any other failure is reported as a link establishment error, with the original
                // message kept in the exception text.
                ER.SetErrorReportCategory(ErrorCategory.LinkEstablishmentError);
                ER.SetErrorReportId(ErrorID.UnableToOpenSocket);
                throw new ClientConnectionException("Connetion Failed: " + e.Message); 
            }
        }

        /// <summary>
        /// Nulling sslStream lets a later Connect start afresh. client is closed but the reference
        /// is kept.
        /// </summary>
        public void ShutdownClient()
        {
            // Close connection
            if (sslStream != null)
            {
                sslStream.Close();
                sslStream = null;
            }
            if (client != null)
            {
                client.Close();
            }
        }

        public void WriteData(byte[] dataToWrite)
        {
            
            // Writing before a successful Connect, or after ShutdownClient, throws.
            if (sslStream != null)
            {
                // Write data to socket
                sslStream.Write(dataToWrite, 0, dataToWrite.Length);
            }
            else
            {
                ER.SetErrorReportCategory(ErrorCategory.InternalError);
                ER.SetErrorReportId(ErrorID.MessageCouldNotBeParsed);
                throw new ClientConnectionException("Connection is not opened!"); 
            }
        }

        /// <summary>
        /// Callback which checks the remote certificate for errors. Many example implementations just return an value of true, to let the
        /// connection pass even when theres a verification error. In a productive environment this will lead to fatal errors, so there
        /// will be implemented a own verification.
        /// </summary>
        /// <param name="obj">Not used.</param>
        /// <param name="cert">The remote certificate, which should be checked.</param>
        /// <param name="chain"></param>
        /// <param name="depth">The chain length of the certificate (see CA certificates).</param>
        /// <param name="result">The result of the own OpenSSL based verification.</param>
        /// <returns></returns>
        public bool ValidateRemoteCert(object obj, X509Certificate cert, X509Chain chain, int depth, VerifyResult result)
        {
            // Returns false, when the certificate of the remote device isn't valid. Therefore the connection will not be authentificated and be aborted.
            // In case of an issuer or trust error the certificate will be checked against the given chain.
            // if all verifications are successfully, the function will return true.
            switch (result)
            {
                
                // result is OpenSSL's verdict for this certificate at this depth. Returning false
                // aborts the handshake.
                case VerifyResult.X509_V_OK:
                    return true;
                
                // Issuer and trust errors are accepted only when the certificate itself is one of
                // the certificates in caChain.
                case VerifyResult.X509_V_ERR_UNABLE_TO_GET_ISSUER_CERT:
                case VerifyResult.X509_V_ERR_SELF_SIGNED_CERT_IN_CHAIN:
                case VerifyResult.X509_V_ERR_UNABLE_TO_GET_ISSUER_CERT_LOCALLY:
                case VerifyResult.X509_V_ERR_UNABLE_TO_VERIFY_LEAF_SIGNATURE:
                case VerifyResult.X509_V_ERR_CERT_UNTRUSTED:
                    return CheckCert(cert, caChain);
                
                // A self-signed leaf passes on the same check. Otherwise it is reported as not
                // signed.
                case VerifyResult.X509_V_ERR_DEPTH_ZERO_SELF_SIGNED_CERT:
                    {
                        bool ret = CheckCert(cert, caChain);
                        if(ret)
                            return true;
                        else
                        {
                            this.ER.SetErrorReportCategory(ErrorCategory.CertificateError); 
                            this.ER.SetErrorReportId(ErrorID.CertificateNotSigned); 
                        }return false;
                    }
                    
                // Date errors are reported and rejected, even for certificates found in caChain.
                case VerifyResult.X509_V_ERR_CERT_NOT_YET_VALID:
                case VerifyResult.X509_V_ERR_ERROR_IN_CERT_NOT_BEFORE_FIELD:
                    {
                        this.ER.SetErrorReportCategory(ErrorCategory.CertificateError);
                        this.ER.SetErrorReportId(ErrorID.CertificateNotYetActive);
                        return false;
                    }
                
                case VerifyResult.X509_V_ERR_CERT_HAS_EXPIRED:
                case VerifyResult.X509_V_ERR_ERROR_IN_CERT_NOT_AFTER_FIELD:
                    {
                        this.ER.SetErrorReportCategory(ErrorCategory.CertificateError);
                        this.ER.SetErrorReportId(ErrorID.CertificateExpired);
                        return false;
                    }
                
                // Every other verification error is rejected without an error report.
                default:
                    return false;
            }
        }

        /// <summary>
        /// Callback for returning the private client certificate. In this case the certifcate will be returned as a X509 certificate.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="targetHost"></param>
        /// <param name="localCerts"></param>
        /// <param name="remoteCert"></param>
        /// <param name="acceptableIssuers"></param>
        /// <returns></returns>
        public X509Certificate clientCertificateSelectionCallback(object sender, string targetHost, X509List localCerts, X509Certificate remoteCert, string[] acceptableIssuers)
        {
            // For each acceptable issuer, the first local certificate with that issuer is taken. A
            // later issuer's match replaces an earlier one, and null is returned when nothing
            // matches.
            X509Certificate certificate = null; 
            for (int i = 0; i < acceptableIssuers.GetLength(0); i++)
            {
                var name = new X509Name(acceptableIssuers[i]);

                foreach (X509Certificate x509Certificate in localCerts)
                {
                    if (x509Certificate.Issuer.CompareTo(name) == 0)
                    {
                        certificate = x509Certificate;
                        break; 
                    }
                }
                name.Dispose(); 
            }
            // Every local certificate except the returned one is disposed here.
            foreach (X509Certificate x509Certificate in localCerts)
            {
                if (x509Certificate != certificate)
                    x509Certificate.Dispose(); 
            }
            return certificate;
        }

        /// <summary>
        /// True only when cert equals an entry of chain by ==. A null argument gives false.
        /// </summary>
        public bool CheckCert(X509Certificate cert, X509Chain chain)
        {
            bool rslt = false;
            if (cert != null && chain != null)
            {
                foreach (X509Certificate c in chain)
                {
                    if (cert == c) // Compare the two certificates
                    {
                        rslt = true;
                        break;
                    }
                }
            }
            return rslt;
        }

    }



}
