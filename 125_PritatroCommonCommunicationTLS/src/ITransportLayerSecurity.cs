using System;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;

namespace Pritatro.Common.Communication.TLS
{
    /// <summary>
    /// This interface defines the access methods for Tls 1.0 and Tls 1.2
    /// </summary>
    public interface ITransportLayerSecurity
    {
        void Initialize(System.Collections.Generic.List<AuthenticationMaterials> cert);
        /// <summary>
        /// secMode takes SecurityCipherMode values. The handler, when given, maps TLS exceptions to
        /// the exceptions that are thrown.
        /// </summary>
        void Connect(int secMode, ISecurityExceptionHandler handler = null);
        void Accept(int secMode, Action<X509Certificate> validateClientCertificate = null);
        int SendData(byte[] pBuf, int len);
        bool SendData(byte[] pBuf, int len, TimeSpan timeout, CancellationToken token);
        bool CopyData(HttpContent content, TimeSpan timeout);
        int ReceiveData(byte[] pBuf, int len);
        /// <summary>
        /// completed reports through an out parameter whether the read finished within the timeout.
        /// </summary>
        Task<int> ReceiveData(byte[] pBuf, int len, TimeSpan timeout, CancellationToken token, out bool completed);
        void Uninitialize();
        /// <summary>
        /// Initializes with MIN and MAX of the same version of Tls protocol
        /// </summary>
        /// <param name="tlsProtocolVersion">tls protocol version</param>
        /// <param name="enableOpenSslCompatibilityMode">Enables OpenSsl compatibility mode if True</param>
        void SetProtocolVersion(TlsProtocolVersion tlsProtocolVersion, bool enableOpenSslCompatibilityMode = false);

        /// <summary>
        /// Initializes with Tls Protocol Min and Max as needed
        /// </summary>
        /// <param name="minTlsProtocolVersion">Minimum tls protocol version</param>
        /// <param name="maxTlsProtocolVersion">Maximum tls protocol version</param>
        /// <param name="enableOpenSslCompatibilityMode">Enables OpenSsl compatibility mode if True</param>
        /// <param name="addExtraPadBlocksBasedOnVersion">Adds extra pad blocks if tls version is 1 if True</param>
        void SetProtocolVersion(TlsProtocolVersion minTlsProtocolVersion, TlsProtocolVersion maxTlsProtocolVersion, bool enableOpenSslCompatibilityMode = false, bool addExtraPadBlocksBasedOnVersion = false);
    }

    /// <summary>
    /// Allows callers to substitute their own error mapping for TLS failures.
    /// </summary>
    public interface ISecurityExceptionHandler
    {
        /// <summary>
        /// Maps the given security layer exception to the exception to be thrown.
        /// </summary>
        Exception HandleException(Org.BouncyCastle.Crypto.Tls.TlsException ex);
    }

    public enum SecurityEndpointMode
    {
        CLIENT,
        SERVER
    }

    /// <summary>
    /// Flag values, so several cipher modes can be combined in one mask.
    /// </summary>
    [Flags]
    public enum SecurityCipherMode
    {
        /// <summary>
        /// Zero, meaning no mode flag is set.
        /// </summary>
        SEC_MODE_NULL_NULL_NULL = 0x0,
        SEC_MODE_PSK_AES128_CBC_SHA = 0x1,
        SEC_MODE_PSK_NULL_SHA = 0x2,
        SEC_MODE_CER_AES256_CBC_SHA = 0x4,
        SEC_MODE_PSK_AES256_CBC_SHA = 0x8,
        SEC_MODE_CER_PSK_AES256_CBC_SHA = 0x10,
        SEC_MODE_PSK_AES256_ONLY_CBC_SHA = 0x20
    }

    /// <summary>
    /// Protocol versions accepted by SetProtocolVersion, for both its minimum and maximum
    /// arguments.
    /// </summary>
    public enum TlsProtocolVersion
    {
        TLSv1,
        TLSv12
    }
}
