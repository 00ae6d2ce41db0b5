using System.Runtime.InteropServices;

namespace SSLMangrComp
{
    /// <summary>
    /// Visible to COM, so callers may compare raw numbers: renumbering a member breaks them. Each
    /// summary repeats the number and must be kept in step with it.
    /// </summary>
    [ComVisible(true)]
    public enum ErrorID : int
    {
        /// <summary>
        /// 101 - Unknown Error
        /// </summary>
        Unknown = 101,
        /// <summary>
        /// 102 - Invalid IP Address or hostname
        /// </summary>
        InvalidIP = 102,
        /// <summary>
        /// 103 - Invalid subscription type
        /// </summary>
        InvalidSubscriptionType = 103,
        /// <summary>
        /// 104 - Unhandled link ManagementException
        /// </summary>
        UnhandledLinkMgrException = 104,
        /// <summary>
        /// 105 - Thread for background listener failed to notify caller
        /// </summary>
        ListenerThreadFailed = 105,
        /// <summary>
        /// 106 - Internal TLS failure
        /// </summary>
        TLSClientInternalFailure = 106,
        /// <summary>
        /// 107 - Thread for background TLS Server listener failed to notify caller
        /// </summary>
        TLSServerThreadFailed = 107,
        /// <summary>
        /// 108 - Internal exception for UDP Server listener
        /// </summary>
        TLSServerInternalfailure = 108,
        /// <summary>
        /// 109 - Problem opening UDP Port, Port is out of range (1024-65535)
        /// </summary>
        UDPPortOutOfRange = 109,
        /// <summary>
        /// 110 - Problem opening TCP Port, Port is out of range (1024-65535)
        /// </summary>
        TCPPortOutOfRange = 110,
        /// <summary>
        /// 111 - Could not parse the message
        /// </summary>
        MessageCouldNotBeParsed = 111,
        /// <summary>
        /// 112 - Message has an invalid format and could not be parsed
        /// </summary>
        MessageInvalidFormat = 112,
        /// <summary>
        /// 113 - Failed to decode the notification
        /// </summary>
        IncompleteNotify = 113,
        /// <summary>
        /// 114 - Notification parameters are out of limits
        /// </summary>
        NotiyfyParametersOutOfRange = 114,
        /// <summary>
        /// 115 - Native Error from PrivNotify API
        /// </summary>
        NativeError = 115,
        /// <summary>
        /// 116 - Could not open file for input
        /// </summary>
        CouldNotOpenFile = 116,
        /// <summary>
        /// 117 - Invalid Path characters
        /// </summary>
        InvalidPathString = 117,
        /// <summary>
        /// 201 - Could not open TLS or UDP socket, check firewall/port permissions
        /// </summary>
        UnableToOpenSocket = 201,
        /// <summary>
        /// 202 - Invalid Argument to constructor
        /// </summary>
        UDPArgumentException = 202,
        /// <summary>
        /// 203 - Could not reach PrivNotify server
        /// </summary>
        PNServerNotResponding = 203,
        /// <summary>
        /// 204 - Network connection disconnected before handshake completed
        /// </summary>
        Disconnected = 204,
        /// <summary>
        /// 205 - Link shutdown failure
        /// </summary>
        LinkShutdownFail = 205,
        /// <summary>
        /// 301 - TLS Protocol failed, certificate misconfigured or clock skewed
        /// </summary>
        TLSProtocolFailed = 301,
        /// <summary>
        /// 302 - Could not send data over UDP
        /// </summary>
        UDPDataSendFail = 302,
        /// <summary>
        /// 303 - Invalid data bundle
        /// </summary>
        UDPPackageError = 303,
        /// <summary>
        /// 304 - Data Timed out
        /// </summary>
        PackageTimeout = 304,
        /// <summary>
        /// 305 - Mutual authentication failed, ensure root Certificate is trusted
        /// </summary>
        MutualAuthenticationFail = 305,
        /// <summary>
        /// 306 - Link cipher strength failed, ensure Certificate uses SHA256
        /// </summary>
        CipherStrengthFail = 306,
        /// <summary>
        /// 307 - AES Cipher Key error
        /// </summary>
        AESCipherFail = 307,
        /// <summary>
        /// 308 - Invalid handshake sequence over secure channel
        /// </summary>
        InvalidHandshakeSequence = 308,
        /// <summary>
        /// 309 - Server shutdown the connection, check served logs
        /// </summary>
        ConnectionTerminatedByServer = 309,
        /// <summary>
        /// 310 - Client shutdown the connection, check client logs
        /// </summary>
        ConnectionTerminatedByClient = 310,
        /// <summary>
        /// 401 - Certificate has expired
        /// </summary>
        CertificateExpired = 401,
        /// <summary>
        /// 402 - Certificate expiration start date is in future
        /// </summary>
        CertificateNotYetActive = 402,
        /// <summary>
        /// 403 - Certificate has been revoked
        /// </summary>
        CertificateRevoked = 403,
        /// <summary>
        /// 404 - Encryption using public key failed
        /// </summary>
        EncryptionFailed = 404,
        /// <summary>
        /// 405 - Key Exchange failed, Server did not response within timeout or denied request
        /// </summary>
        ClientCertificateRequestDenied = 405,
        /// <summary>
        /// 406 - Passphrase does not meet requirements
        /// </summary>
        InvalidPhrase = 406,
        /// <summary>
        /// 407 - Public key/CA cert read/write operation failed
        /// </summary>
        PublicKeyError = 407,
        /// <summary>
        /// 408 - Public key not signed by powerplant PKI
        /// </summary>
        CertificateNotSigned = 408,
        /// <summary>
        /// 409 - DH Public Parameters not found on the server
        /// </summary>
        DHNotFound = 409,
        /// <summary>
        /// 410 - Unable to generate Host Private Key
        /// </summary>
        PrivateKeyGenError = 410
    }
}
