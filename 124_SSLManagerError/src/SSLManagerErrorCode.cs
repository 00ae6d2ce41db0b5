using System.Runtime.Serialization;

namespace SSLManagerError
{
    /// <summary>
    /// SSL Manager specific error codes.
    /// </summary>
    [DataContract]
    public enum SSLManagerErrorCode
    {
        /// <summary>
        /// SSL_Unknown = 1050,
        /// Error Code:  1050
        /// </summary>
        [EnumMember]
        SSL_Unknown = 1050,
        
        /// <summary>
        /// SSL_InvalidIP = 1051,
        /// Error Code:  1051
        /// </summary>
        [EnumMember]
        SSL_InvalidIP = 1051,
        
        /// <summary>
        /// SSL_InvalidSubscriptionType = 1052,
        /// Error Code:  1052
        /// </summary>
        [EnumMember]
        SSL_InvalidSubscriptionType = 1052,
        
        /// <summary>
        /// SSL_UnhandledLinkMgrException = 1053,
        /// Error Code:  1053
        /// </summary>
        [EnumMember]
        SSL_UnhandledLinkMgrException = 1053,
        
        /// <summary>
        /// SSL_ListenerThreadFailed = 1054,
        /// Error Code:  1054
        /// </summary>
        [EnumMember]
        SSL_ListenerThreadFailed = 1054,
        
        /// <summary>
        /// SSL_TLSClientInternalFailure = 1055,
        /// Error Code:  1055
        /// </summary>
        [EnumMember]
        SSL_TLSClientInternalFailure = 1055,
        
        /// <summary>
        /// SSL_TLSServerThreadFailed = 1056,
        /// Error Code:  1056
        /// </summary>
        [EnumMember]
        SSL_TLSServerThreadFailed = 1056,
        
        /// <summary>
        /// SSL_TLSServerInternalfailure = 1057,
        /// Error Code:  1057
        /// </summary>
        [EnumMember]
        SSL_TLSServerInternalfailure = 1057,
        
        /// <summary>
        /// SSL_UDPPortOutOfRange = 1058,
        /// Error Code:  1058
        /// </summary>
        [EnumMember]
        SSL_UDPPortOutOfRange = 1058,
        
        /// <summary>
        /// SSL_TCPPortOutOfRange = 1059,
        /// Error Code:  1059
        /// </summary>
        [EnumMember]
        SSL_TCPPortOutOfRange = 1059,
        
        /// <summary>
        /// SSL_MessageCouldNotBeParsed = 1060,
        /// Error Code:  1060
        /// </summary>
        [EnumMember]
        SSL_MessageCouldNotBeParsed = 1060,
        
        /// <summary>
        /// SSL_MessageInvalidFormat = 1061,
        /// Error Code:  1061
        /// </summary>
        [EnumMember]
        SSL_MessageInvalidFormat = 1061,
        
        /// <summary>
        /// SSL_IncompleteNotify = 1062,
        /// Error Code:  1062
        /// </summary>
        [EnumMember]
        SSL_IncompleteNotify = 1062,
        
        /// <summary>
        /// SSL_NotiyfyParametersOutOfRange = 1063,
        /// Error Code:  1063
        /// </summary>
        [EnumMember]
        SSL_NotiyfyParametersOutOfRange = 1063,
        
        /// <summary>
        /// SSL_NativeError = 1064,
        /// Error Code:  1064
        /// </summary>
        [EnumMember]
        SSL_NativeError = 1064,
        
        /// <summary>
        /// SSL_LE_UnableToOpenSocket = 1065,
        /// Error Code:  1065
        /// </summary>
        [EnumMember]
        SSL_LE_UnableToOpenSocket = 1065,
        
        /// <summary>
        /// SSL_LE_UDPArgumentException = 1066,
        /// Error Code:  1066
        /// </summary>
        [EnumMember]
        SSL_LE_UDPArgumentException = 1066,
        
        /// <summary>
        /// SSL_LE_PNServerNotResponding = 1067,
        /// Error Code:  1067
        /// </summary>
        [EnumMember]
        SSL_LE_PNServerNotResponding = 1067,
        
        /// <summary>
        /// SSL_LE_Disconnected = 1068,
        /// Error Code:  1068
        /// </summary>
        [EnumMember]
        SSL_LE_Disconnected = 1068,
        
        /// <summary>
        /// SSL_LE_LinkShutdownFail = 1069,
        /// Error Code:  1069
        /// </summary>
        [EnumMember]
        SSL_LE_LinkShutdownFail = 1069,
        
        /// <summary>
        /// SSL_PE_TLSProtocolFailed = 1070,
        /// Error Code:  1070
        /// </summary>
        [EnumMember]
        SSL_PE_TLSProtocolFailed = 1070,
        
        /// <summary>
        /// SSL_PE_UDPDataSendFail = 1071,
        /// Error Code:  1071
        /// </summary>
        [EnumMember]
        SSL_PE_UDPDataSendFail = 1071,
        
        /// <summary>
        /// SSL_PE_UDPPackageError = 1072,
        /// Error Code:  1072
        /// </summary>
        [EnumMember]
        SSL_PE_UDPPackageError = 1072,
        
        /// <summary>
        /// SSL_PE_PackageTimeout = 1073,
        /// Error Code:  1073
        /// </summary>
        [EnumMember]
        SSL_PE_PackageTimeout = 1073,
        
        /// <summary>
        /// SSL_PE_MutualAuthenticationFail = 1074,
        /// Error Code:  1074
        /// </summary>
        [EnumMember]
        SSL_PE_MutualAuthenticationFail = 1074,
        
        /// <summary>
        /// SSL_PE_CipherStrengthFail = 1075,
        /// Error Code:  1075
        /// </summary>
        [EnumMember]
        SSL_PE_CipherStrengthFail = 1075,
        
        /// <summary>
        /// SSL_PE_AESCipherFail = 1076,
        /// Error Code:  1076
        /// </summary>
        [EnumMember]
        SSL_PE_AESCipherFail = 1076,
        
        /// <summary>
        /// SSL_PE_InvalidHandshakeSequence = 1077,
        /// Error Code:  1077
        /// </summary>
        [EnumMember]
        SSL_PE_InvalidHandshakeSequence = 1077,
        
        /// <summary>
        /// SSL_PE_ConnectionTerminatedByServer = 1078,
        /// Error Code:  1078
        /// </summary>
        [EnumMember]
        SSL_PE_ConnectionTerminatedByServer = 1078,
        
        /// <summary>
        /// SSL_PE_ConnectionTerminatedByClient = 1079,
        /// Error Code:  1079
        /// </summary>
        [EnumMember]
        SSL_PE_ConnectionTerminatedByClient = 1079,
        
        /// <summary>
        /// SSL_CE_CertificateExpired = 1080,
        /// Error Code:  1080
        /// </summary>
        [EnumMember]
        SSL_CE_CertificateExpired = 1080,
        
        /// <summary>
        /// SSL_CE_CertificateNotYetActive = 1081,
        /// Error Code:  1081
        /// </summary>
        [EnumMember]
        SSL_CE_CertificateNotYetActive = 1081,
        
        /// <summary>
        /// SSL_CE_CertificateRevoked = 1082,
        /// Error Code:  1082
        /// </summary>
        [EnumMember]
        SSL_CE_CertificateRevoked = 1082,
        
        /// <summary>
        /// SSL_CE_EncryptionFailed = 1083,
        /// Error Code:  1083
        /// </summary>
        [EnumMember]
        SSL_CE_EncryptionFailed = 1083,
        
        /// <summary>
        /// SSL_CE_ClientCertificateRequestDenied = 1084,
        /// Error Code:  1084
        /// </summary>
        [EnumMember]
        SSL_CE_ClientCertificateRequestDenied = 1084,
        
        /// <summary>
        /// SSL_CE_InvalidPhrase = 1085,
        /// Error Code:  1085
        /// </summary>
        [EnumMember]
        SSL_CE_InvalidPhrase = 1085,
        
        /// <summary>
        /// SSL_CE_PublicKeyError = 1086,
        /// Error Code:  1086
        /// </summary>
        [EnumMember]
        SSL_CE_PublicKeyError = 1086,
        
        /// <summary>
        /// SSL_CE_CertificateNotSigned = 1087,
        /// Error Code:  1087
        /// </summary>
        [EnumMember]
        SSL_CE_CertificateNotSigned = 1087,
        
        /// <summary>
        /// SSL_CE_DHNotFound = 1088,
        /// Error Code:  1088
        /// </summary>
        [EnumMember]
        SSL_CE_DHNotFound = 1088,
        
        /// <summary>
        /// SSL_CE_PrivateKeyGenError = 1089,
        /// Error Code:  1089
        /// </summary>
        [EnumMember]
        SSL_CE_PrivateKeyGenError = 1089,
        
        /// <summary>
        /// SSL_NoCertificate = 1090,
        /// Error Code:  1090
        /// </summary>
        [EnumMember]
        SSL_NoCertificate = 1090,
        
        // Codes raised by the classes of SSLMangrComp, numbered in order after SSL_NoCertificate.
        [EnumMember]
        PN_NOT_YET_VALID_CERTIFICATE = 1091,
        [EnumMember]
        PN_CERTIFICATE_EXPIRED = 1092,
        [EnumMember]
        PN_CERTIFICATE_NOT_AVAILABLE = 1093,
        [EnumMember]
        PN_FAILURE_TO_PREPARE_PN_DATA_STRUCTURES = 1094,
        [EnumMember]
        PN_CONNECTION_TIMEOUT = 1095,
        [EnumMember]
        PN_ERR_STATE_WITHOUT_CALLBACK = 1096,
        [EnumMember]
        LinkManagerInvalidSubMode = 1097,
        [EnumMember]
        LinkManagerInvalidArgument = 1098,
        [EnumMember]
        LinkManagerSocketException = 1099,
        [EnumMember]
        LinkManagerOtherException = 1100,
        [EnumMember]
        CONNECTION_NOT_ESTABLISHED = 1101,
        [EnumMember]
        IsNotMutuallyAuthenticated = 1102,
        [EnumMember]
        STREAM_IS_NOT_ENCRYPTED = 1103,
        [EnumMember]
        LOW_CIPHER_STRENGTH = 1104,
        [EnumMember]
        LOW_CIPHER_ALGORITHM_STRENGTH = 1105,
        [EnumMember]
        SOCKET_WRITE_FAILURE = 1106,
        [EnumMember]
        SERVER_ERROR_CERTIFICATE_UNSUPPORTED = 1107,
        [EnumMember]
        UNEXPECTED_SSL_CONN_ERROR = 1108,
        [EnumMember]
        SSL_HANDSHOKE_PROBLEM = 1109,
        [EnumMember]
        SERVER_COMM_ERROR = 1110,
        [EnumMember]
        SSLError_LinkValidation_NotMutuallyAuthenticatedError = 1111,
        [EnumMember]
        SSLDebug_TLSW_SocketNotEncrypted = 1112,
        [EnumMember]
        SSLError_LinkValidation_LowDataEncryptionError = 1113,
        [EnumMember]
        SSLError_LinkValidation_NotAES256EncryptionError = 1114,
        [EnumMember]
        SSLDebug_TLSClientWatcher_WriteError = 1115,
        [EnumMember]
        SSLDebug_TLSW_ErrorStartingListener = 1116,
        [EnumMember]
        SSLDebug_TCPWkr_ProtocolError = 1117,
        [EnumMember]
        SSLDebug_TCPWkr_SocketReadTimeOut = 1118,
        [EnumMember]
        SSLError_InternalError_UnknownLibraryException = 1119,
        [EnumMember]
        SSLDebug_UDPConnector_ExceptionCreatingSocket = 1120,
        [EnumMember]
        SSLDebug_UDPConnector_SocketConnectionError = 1121,
        [EnumMember]
        SSLDebug_UDPClientConnector_WriteError = 1122,
        [EnumMember]
        SSLError_LinkEstablishment_OutOfResourceExceptionError = 1123,
        [EnumMember]
        SSLError_LinkEstablishment_OutOfResourceSocketError = 1124,
        
        /// <summary>
        /// SSL_GenericError = 1149,
        /// Error Code:  1149
        /// </summary>
        [EnumMember]
        SSL_GenericError = 1149
    }
}
